/*
 * Draws one setpoint as a flowchart node, taking its label, shape and starting highlight from the
 * shared SetpointsData at construction. Batch setpoints draw as right arrows and all others as
 * parallelograms. SwitchCurrent later toggles the highlight and repaints, and TheSetpoint looks
 * the setpoint up again by number on each get.
 */
using System.Drawing;
using Lassalle.Flow;


namespace EVTADOR.Revolution.rev520.v312
{
	public class SetpointNode : Node
	{
		private const int NODEWIDTH						= 60;
		private const int NODEHEIGHT					= 35;

		private int m_setpointNumber;
		private bool m_CurrentNode;

		SetpointsData m_Setpoints;

		public SetpointNode(int setpointNumber, SetpointsData setpoints)
		{
			m_setpointNumber = setpointNumber;
			
			m_Setpoints	= setpoints;

			Setpoint	spt	= m_Setpoints.GetSetpoint(m_setpointNumber);

			this.Size			= new SizeF(NODEWIDTH,NODEHEIGHT);
			// The label has two lines, "#" plus the setpoint number and then its type name.
			this.Text			= "#" + spt.SptNumber + "\r\n" + m_Setpoints.GetTypeName(spt.Kind);

			this.FillColor		= SystemColors.Control;
			this.DrawColor		= SystemColors.ControlDarkDark;
			this.TextColor		= SystemColors.ControlText;
			
			this.Shadow.Color	= SystemColors.ControlDark;
			this.Shadow.Style	= ShadowStyle.NoShadow;

			this.Font					= new Font("Tahoma",8);

			if (m_Setpoints.IsBatchSpt(m_setpointNumber))
			{
				this.Shape.Style = ShapeStyle.RightArrow;
			}
			else
			{
				this.Shape.Style = ShapeStyle.Parallelogram;
			}

			if (m_Setpoints.IsCurrentSetpoint(setpointNumber))
			{
				m_CurrentNode = true;
				this.FillColor = SystemColors.Info;
			}

		}

		/// <summary>
		/// Info fill marks the current node and Control fill the rest; Refresh repaints so the
		/// change shows at once.
		/// </summary>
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

			this.Refresh();
		}

		public int SetpointNumber
		{
			get 
			{ 
				return m_setpointNumber;	
			}
			set 
			{ 
				m_setpointNumber = value;	
			}
		}

		public Setpoint TheSetpoint
		{
			get 
			{ 
				// Looked up in m_Setpoints on every read, so no copy is held by the node.
				return m_Setpoints.GetSetpoint(m_setpointNumber);	
			}
			set 
			{ 
				m_Setpoints.GetSetpoint(value.SptNumber);	
			}
		}
		public bool CurrentSetpointNode
		{
			get 
			{ 
				return m_CurrentNode;	
			}
			// Sets only the flag; the fill colour changes only through SwitchCurrent.
			set 
			{ 
				m_CurrentNode = value;	
			}
		}
	}
}
