/*
 * Draws one setpoint as a node in a Lassalle.Flow diagram. The node stores only the setpoint's
 * command suffix and looks the setpoint up through the shared collection whenever TheSetpoint is
 * read. After setpoints are moved or swapped, it therefore resolves to whichever setpoint now
 * holds that suffix. The label and shape are set once in the constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Lassalle.Flow;

namespace EVTADOR.Revolution.revcounterpart.v204.Setpoints
{
    public class SetpointNode : Node
    {
        #region Declarations
        private const int NODEWIDTH = 60;
        private const int NODEHEIGHT = 35;
        private bool m_selected = false;
        private SetpointCollection m_setpoints;
        private string m_setpointCommandSuffix = "";
        #endregion

        #region CTor
        public SetpointNode(string setpointCommandSuffix, SetpointCollection setpoints)
        {
            m_setpointCommandSuffix = setpointCommandSuffix;
            m_setpoints = setpoints;
            // Throws if the suffix is malformed or outside #1 to #6, so a node cannot be built for
            // a missing slot.
            Setpoint sp = m_setpoints.GetSetpoint(setpointCommandSuffix);

            Size = new SizeF(NODEWIDTH, NODEHEIGHT);
            // Two-line label made of the suffix and the kind. It is not refreshed when the
            // setpoint later changes.
            Text = sp.CommandSuffix + "\r\n" + sp["SP.KIND"].ToString();
            FillColor = SystemColors.Control;
            DrawColor = SystemColors.ControlDarkDark;
            TextColor = SystemColors.ControlText;
            Shadow.Color = SystemColors.ControlDark;
            Shadow.Style = ShadowStyle.None;

            Font = new Font("Tahoma", 8);

            // Batch setpoints are drawn as ellipses and all others as rounded rectangles, so the
            // kind can be seen from the shape.
            if (Setpoint.IsBatchSetpoint(sp))
            {
                Shape.Style = ShapeStyle.Ellipse;
            }
            else
            {
                Shape.Style = ShapeStyle.RoundedRectangle;
            }
        }
        #endregion

        #region Properties
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use NodeSelected instead.")]
        public void SwitchCurrent (bool makeCurrent)
        {
            NodeSelected = makeCurrent;
        }

        /// <summary>
        /// Selection is shown only through the fill colour, and Refresh redraws the node at once.
        /// </summary>
        public bool NodeSelected
        {
            get { return m_selected; }
            set
            {
                if (value)
                {
                    m_selected = true;
                    FillColor = SystemColors.Info;
                }
                else
                {
                    m_selected = false;
                    FillColor = SystemColors.Control;
                }
                Refresh();
            }
        }

        public string SetpointCommandSuffix
        {
            get { return m_setpointCommandSuffix; }
            set { m_setpointCommandSuffix = value; }
        }
        
        public Setpoint TheSetpoint
        {
            get
            {
                return m_setpoints.GetSetpoint(m_setpointCommandSuffix);
            }
            // Stores only the suffix of the given setpoint, after checking it through the
            // collection, so an out-of-range suffix throws and the node keeps its old suffix.
            set
            {
                m_setpointCommandSuffix = m_setpoints.GetSetpoint(value.CommandSuffix).CommandSuffix;
            }
        }
        #endregion

        #region Obsolete items, don't use..
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use NodeSelected instead.")]
        public bool CurrentSetpointNode
        {
            get { return NodeSelected; }
            set { NodeSelected = value; }
        }
        #endregion
    }
}
