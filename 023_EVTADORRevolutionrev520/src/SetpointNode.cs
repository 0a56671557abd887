/*
 * Draws one setpoint as a node in a Lassalle.Flow diagram, labelled with its number and type name
 * from the shared SetpointsData. The constructor uses a trapezoid for batch setpoints and a
 * rectangle otherwise, and gives the current setpoint the Info fill colour. SwitchCurrent later
 * toggles that highlight and redraws the node.
 */
using System.Drawing;
using Lassalle.Flow;

namespace EVTADOR.Revolution.rev520
{
    public class SetpointNode : Node
    {
        /// <summary>
        /// Fixed node size in diagram units, applied once in the constructor.
        /// </summary>
        private const int NODEWIDTH = 60;
        private const int NODEHEIGHT = 35;

        private int m_setpointNumber;
        private bool m_CurrentNode;
        private SetpointsData m_Setpoints;

        public SetpointNode( int setpointNumber, SetpointsData setpoints )
        {
            m_setpointNumber = setpointNumber;
            m_Setpoints = setpoints;

            Setpoint sp = m_Setpoints.GetSetpoint( m_setpointNumber );

            this.Size = new SizeF(NODEWIDTH, NODEHEIGHT);
            // Two-line label: setpoint 3 reads "#3", then its type name on the next line.
            Text = "#" + sp.SptNumber.ToString() +
                "\r\n" + m_Setpoints.GetTypeName( sp.Kind );

            FillColor = SystemColors.Control;
            DrawColor = SystemColors.ControlDarkDark;
            TextColor = SystemColors.ControlText;
            Shadow.Color = SystemColors.ControlDark;
            Shadow.Style = ShadowStyle.None;
            Font = new Font("Tahoma", 8);

            if (m_Setpoints.IsBatchSpt(m_setpointNumber))
            {
                Shape.Style = ShapeStyle.Trapezoid;
            }
            else
            {
                Shape.Style = ShapeStyle.Rectangle;
            }

            // Runs after the Control fill is set above, so the Info highlight wins for the current
            // setpoint.
            if (m_Setpoints.IsCurrentSetpoint(setpointNumber))
            {
                m_CurrentNode = true;
                FillColor = SystemColors.Info;
            }
        }

        public void SwitchCurrent( bool MakeCurrent )
        {
            if ( MakeCurrent )
            {
                m_CurrentNode = true;
                FillColor = SystemColors.Info;
            }
            else
            {
                m_CurrentNode = false;
                FillColor = SystemColors.Control;
            }

            // Change is not visible until next refresh.
            this.Refresh();
        }

        #region "Properties"

        public int SetpointNumber
        {
            get
            {
                return m_setpointNumber;
            }
            // Changing the number leaves the Text and shape that the constructor built.
            set
            {
                m_setpointNumber = value;
            }
        }

        /// <summary>
        /// Each get looks the setpoint up again in the shared data rather than holding a Setpoint.
        /// </summary>
        public Setpoint TheSetpoint
        {
            get
            {
               return m_Setpoints.GetSetpoint(m_setpointNumber);
            }
            set
            {
                m_setpointNumber = m_Setpoints.GetSetpoint(value.SptNumber).SptNumber;
            }
        }

        public bool CurrentSetpointNode
        {
            get
            {
                return m_CurrentNode;
            }

            // Sets only the flag and leaves FillColor as it is, unlike SwitchCurrent.
            set
            {
                m_CurrentNode = value;
            }
        }
        #endregion
    }
}
