/*
 * Draws one setpoint as a 60 by 35 node in a Lassalle.Flow diagram, labelled with its suffix and
 * kind and shaped by whether it is a batch setpoint. The node keeps only the suffix and the
 * collection, and TheSetpoint looks the setpoint up again on every read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Lassalle.Flow;
using EVTADOR.Revolution.rev1280.v305.Base;

namespace EVTADOR.Revolution.rev1280.v305.Setpoints
{
    public class SetpointNode : Node
    {
        private const int NODEWIDTH = 60;
        private const int NODEHEIGHT = 35;
        private bool m_selected;
        private SetpointCollection m_setpoints;
        private string m_setpointCommandSuffix = "";

        /// <summary>
        /// Label and shape are computed once, from the setpoint found here; changing
        /// SetpointCommandSuffix later does not redraw them. An improper or out-of-range suffix
        /// throws from GetSetpoint.
        /// </summary>
        public SetpointNode(string setpointCommandSuffix,
                            SetpointCollection setpoints)
        {
            m_setpointCommandSuffix = setpointCommandSuffix;
            m_setpoints = setpoints;
            Setpoint setpoint =
                m_setpoints.GetSetpoint(setpointCommandSuffix);
            Size = new SizeF(NODEWIDTH, NODEHEIGHT);
            Text = setpoint.CommandSuffix + "\r\n" +
                   setpoint["SP.KIND"].ToString();
            FillColor = SystemColors.Control;
            DrawColor = SystemColors.ControlDarkDark;
            TextColor = SystemColors.ControlText;
            Shadow.Color = SystemColors.ControlDark;
            Shadow.Style = ShadowStyle.None;
            Font = new Font("Tahoma", 8);
            if (Setpoint.IsBatchSetpoint(setpoint))
            {
                Shape.Style = ShapeStyle.Trapezoid3;
            }
            else
            {
                Shape.Style = ShapeStyle.Hexagon2;
            }
        }

        /// <summary>
        /// Forwards to NodeSelected, as CurrentSetpointNode does.
        /// </summary>
        [Obsolete("Use NodeSelected instead.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SwitchCurrent(bool makeCurrent)
        {
            NodeSelected = makeCurrent;
        }

        public bool NodeSelected
        {
            get { return m_selected; }
            // Selected nodes fill with the Info colour and unselected ones with Control. Refresh
            // runs on every set, even when the value does not change.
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
            // Not validated here; a bad suffix only throws when TheSetpoint is read.
            set { m_setpointCommandSuffix = value; }
        }

        public Setpoint TheSetpoint
        {
            get
            {
                return
                    m_setpoints.GetSetpoint(m_setpointCommandSuffix);
            }
            set
            {
                // Stores the suffix, not the object, after checking it through GetSetpoint, which
                // throws for a malformed or out-of-range suffix. Later reads return whichever
                // setpoint then holds that slot.
                m_setpointCommandSuffix =
                    m_setpoints.GetSetpoint(value.CommandSuffix).CommandSuffix;
            }
        }

        [Obsolete("Use NodeSelected instead.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool CurrentSetpointNode
        {
            get { return NodeSelected; }
            set { NodeSelected = value; }
        }
    }
}
