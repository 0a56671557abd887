// From 057_EVTADORRevolutionrev520v314/src/SetpointNode.cs, namespace renamed.
using Lassalle.Flow;
using System.Drawing;

namespace EVTADOR.Revolution.rev810
{
    /// <summary>
    /// A diagram node for one setpoint. It keeps only the setpoint number and the SetpointsData,
    /// and looks the Setpoint up again on every read of TheSetpoint.
    /// </summary>
    public class SetpointNode : Node
    {
        /// <summary>
        /// Every node is built at a fixed 60 by 35 size.
        /// </summary>
        private const int NODEWIDTH = 60;
        private const int NODEHEIGHT = 35;

        int m_setpointNumber;
        bool m_CurrentNode;
        SetpointsData m_Setpoints;

        public SetpointNode(int setpointNumber, SetpointsData setpoints)
        {
            m_setpointNumber = setpointNumber;
            m_Setpoints = setpoints;
            Setpoint aSetpoint = m_Setpoints.GetSetpoint(m_setpointNumber);
            Size = new SizeF(NODEWIDTH, NODEHEIGHT);
            // Two lines of text: for setpoint 3 this is "#3", a line break, then the kind's name
            // from GetTypeName.
            Text = "#" + aSetpoint.SptNumber.ToString() + "\r\n" +
                   m_Setpoints.GetTypeName(aSetpoint.Kind);
            FillColor = SystemColors.Control;
            DrawColor = SystemColors.ControlDarkDark;
            TextColor = SystemColors.ControlText;
            Shadow.Color = SystemColors.ControlDark;
            Shadow.Style = ShadowStyle.None;
            Font = new Font("Tahoma", 8f);

            // When IsBatchSpt reports true the node gets the Database shape, and otherwise an
            // Ellipse.
            if (m_Setpoints.IsBatchSpt(m_setpointNumber))
            {
                Shape.Style = ShapeStyle.Database;
            }
            else
            {
                Shape.Style = ShapeStyle.Ellipse;
            }

            // The current setpoint starts with the Info fill colour and its flag set;
            // SwitchCurrent changes both later.
            if (m_Setpoints.IsCurrentSetpoint(setpointNumber))
            {
                m_CurrentNode = true;
                FillColor = SystemColors.Info;
            }
        }

        /// <summary>
        /// Sets the flag and the fill colour together, then calls Refresh so the new colour is
        /// drawn.
        /// </summary>
        public void SwitchCurrent(bool MakeCurrent)
        {
            if (MakeCurrent)
            {
                m_CurrentNode = true;
                FillColor = SystemColors.Info;
            }
            else
            {
                m_CurrentNode = false;
                FillColor = SystemColors.Control;
            }
            base.Refresh();
        }

        public int SetpointNumber
        {
            get { return m_setpointNumber; }
            // Changing the number does not rebuild the text or the shape set in the constructor.
            set { m_setpointNumber = value; }
        }

        public Setpoint TheSetpoint
        {
            get { return m_Setpoints.GetSetpoint(m_setpointNumber); }
            // Only the setpoint's number is stored; later reads look it up again through
            // SetpointsData.
            set { m_setpointNumber = value.SptNumber; }
        }

        public bool CurrentSetpointNode
        {
            get { return m_CurrentNode; }
            // Changes only the flag; the fill colour stays as it was, unlike with SwitchCurrent.
            set { m_CurrentNode = value; }
        }
    }
}
