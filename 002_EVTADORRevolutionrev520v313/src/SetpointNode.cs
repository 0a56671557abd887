/*
 * Builds a flow-chart node for one setpoint, looking it up by number in the shared SetpointsData
 * to set its label, shape and highlight. A flag marks the current node and is kept in step with
 * the fill color, which SwitchCurrent changes together before redrawing the node.
 */
using System.Drawing;
using Lassalle.Flow;

namespace EVTADOR.Revolution.rev520.v313
{
    public class SetpointNode : Node
    {
        private const int NODEWIDTH = 60;
        private const int NODEHEIGHT = 35;
        private int m_setpointNumber;
        private bool m_CurrentNode;
        private SetpointsData m_Setpoints;

        /// <summary>
        /// An SpointNode shows a setpoint number (setpointNumber) and parameters contained
        /// in a setpoint object. The parameter is the setpoints data. The setpointNumber is a local
        /// setpoint counter within the script.
        /// </summary>
        public SetpointNode(int setpointNumber, SetpointsData setpoints)
        { 
            m_setpointNumber = setpointNumber;
            m_Setpoints = setpoints;

            // The setpoint is fetched here only to build the label; later reads go through
            // TheSetpoint.
            Setpoint setpoint = m_Setpoints.GetSetpoint(m_setpointNumber);

            this.Size = new SizeF(NODEWIDTH,NODEHEIGHT);
            // The label has two lines: "#" with the setpoint's own SptNumber, then the type name
            // for its Kind. For example, SptNumber 12 gives "#12" on the first line.
            this.Text = "#" + setpoint.SptNumber.ToString() + "\r\n" + m_Setpoints.GetTypeName(setpoint.Kind) ;
 
            //set default coloring for flow chart
            this.FillColor = SystemColors.Control;
            this.DrawColor = SystemColors.ControlDarkDark;
            this.TextColor = SystemColors.ControlText;
            this.Shadow.Color = SystemColors.ControlDark;
            this.Shadow.Style = ShadowStyle.None;
            this.Font = new Font("Tahoma", 8);
    
            // Batch setpoints are drawn as rounded squares, and all others as ellipses.
            if(m_Setpoints.IsBatchSpt(m_setpointNumber))
                this.Shape.Style = ShapeStyle.RoundSquare;
            else
                this.Shape.Style = ShapeStyle.Ellipse;


            // The current setpoint starts highlighted with the Info fill, the same fill that
            // SwitchCurrent(true) sets.
            if(m_Setpoints.IsCurrentSetpoint(setpointNumber))
            { 
                this.m_CurrentNode = true;
                this.FillColor = SystemColors.Info;
            }

        }

        #region Public Methods

        public void SwitchCurrent(bool MakeCurrent)
        {
            if(MakeCurrent)
            {
                m_CurrentNode = true;
                this.FillColor = SystemColors.Info;
            }
            else
            { 
                m_CurrentNode = false;
                this.FillColor = SystemColors.Control;
            }

            // Refresh redraws the node so the new fill shows at once.
            this.Refresh();
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// The SetpointNumber property is the number in the node.
        /// </summary>
        public int SetpointNumber
        {
            get{ return m_setpointNumber;}
            set{ m_setpointNumber = value;}
        }

        
        public Setpoint TheSetpoint
        {
            // The setpoint is looked up on each read, so it follows any change to SetpointNumber.
            get{ return m_Setpoints.GetSetpoint(m_setpointNumber);}
            set
            {
                m_Setpoints.GetSetpoint(value.SptNumber);
            }
        }

       public bool CurrentSetpointNode
        {
            get{ return m_CurrentNode;}
            // This sets only the flag and leaves the fill color as it is, unlike SwitchCurrent.
            set{ m_CurrentNode = value;}
        }

        #endregion
    }
}
