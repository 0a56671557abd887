/*
 * Draws one setpoint as a flow-diagram node, using the shared SetpointsData to look up its
 * definition, label and shape. The constructor builds the text from the setpoint's number and type
 * name, uses a rounded box for batch setpoints and a plain box otherwise, and fills the node with
 * the info color when it is the current setpoint. SwitchCurrent later turns that highlight on or
 * off and repaints, keeping the m_CurrentNode flag and the fill color in step.
 */
using System.Drawing;
using Lassalle.Flow;

namespace EVTADOR.Revolution.rev520.v311
{
    public class SetpointNode : Node
    {
        private const int NODEWIDTH = 60;
        private const int NODEHEIGHT = 35;
        private int m_setpointNumber;
        private bool m_CurrentNode = false;
        private SetpointsData m_Setpoints;

        public SetpointNode(int setpointNumber, SetpointsData setpoints)
        {
            m_setpointNumber = setpointNumber;
            m_Setpoints = setpoints;
            // The definition is read once here; Text is built from it and is not rebuilt later.
            Setpoint SptDef = m_Setpoints.GetSetpoint(m_setpointNumber);

            // Appearance
            this.Size = new SizeF(NODEWIDTH, NODEHEIGHT);
            // For setpoint 5 this gives "#5" on the first line and its type name on the second.
            this.Text = "#" + SptDef.SptNumber.ToString() + "\r\n" + m_Setpoints.GetTypeName(SptDef.Kind);
            this.FillColor = SystemColors.Control;
            this.DrawColor = SystemColors.ControlDarkDark;
            this.TextColor = SystemColors.ControlText;
            this.Shadow.Color = SystemColors.ControlDark;
            this.Shadow.Style = ShadowStyle.NoShadow;
            this.Font = new System.Drawing.Font("Tahoma", 8F);

            if (m_Setpoints.IsBatchSpt(m_setpointNumber))
                this.Shape.Style = ShapeStyle.RoundedBox;
            else
                this.Shape.Style = ShapeStyle.Box;

            // If this setpoint is the current SPT, make it highlighted
            if (m_Setpoints.IsCurrentSetpoint((int)setpointNumber))
            {
                m_CurrentNode = true;
                this.FillColor = SystemColors.Info;
            }
        }

        // This routine called to update the look of a node when the current SPT is changed
        public void SwitchCurrent(bool MakeCurrent)
        {
            if (MakeCurrent)
            {
                m_CurrentNode = true;
                this.FillColor = SystemColors.Info;
            }
            else
            {
                m_CurrentNode = false;
                this.FillColor = SystemColors.Control;
            }
            // Repaints at once so the new fill color shows without waiting for another redraw.
            this.Refresh();
        }

        #region Properties

        /// <summary>
        /// Gets or sets the setpoint number.
        /// </summary>
        /// <value>The setpoint number.</value>
        public int SetpointNumber
        {
            get
            {
                return m_setpointNumber;
            }
            set
            {
                // Only the number changes; Text, shape and highlight keep the values set in the
                // constructor.
                m_setpointNumber = value;
            }
        }

        /// <summary>
        /// Gets the setpoint definition.
        /// </summary>
        /// <value>The setpoint definition.</value>
        public Setpoint TheSetpoint
        {
            get
            {
                // Looked up on every get, so it follows the current contents of SetpointsData.
                return m_Setpoints.GetSetpoint(m_setpointNumber);
            }
            set
            {
                m_Setpoints.GetSetpoint((int)value.SptNumber);
            }
        }

        public bool CurrentSetpointNode
        {
            get
            {
                return m_CurrentNode;
            }
            set
            {
                // Only the flag changes here; the fill color stays as it was, unlike
                // SwitchCurrent.
                m_CurrentNode = value;
            }
        }

        #endregion
    }
}
