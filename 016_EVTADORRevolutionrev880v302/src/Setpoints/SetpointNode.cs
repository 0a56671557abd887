// From 030_EVTADORRevolutionrev680v1/src/Setpoints/SetpointNode.cs (taken there from 066 rev682.v114), namespace renamed to rev880.v302: the v3.02 SetpointsControl draws its flow chart with it and no rev880 part holds it.
namespace EVTADOR.Revolution.rev880.v302.Setpoints
{
	using System;
	using System.Drawing;

	using Lassalle.Flow;
	using EVTADOR.Revolution.rev880.v302.Base;

	/// <summary>
	/// A Lassalle.Flow node that draws one setpoint in the flow chart. It stores only the
	/// setpoint's command suffix and the SetpointCollection. The Setpoint itself is looked up in
	/// the collection again on each TheSetpoint read.
	/// </summary>
	public class SetpointNode : Node
	{
		private const int NODEWIDTH = 60;
		private const int NODEHEIGHT = 35;

		bool m_selected;

		private string m_setpointCommandSuffix = "";
		private SetpointCollection m_setpoints;

		public SetpointNode(string setpointCommandSuffix, SetpointCollection setpoints)
		{
			m_setpointCommandSuffix = setpointCommandSuffix;
			m_setpoints = setpoints;

			// The setpoint is looked up once here to build the label and choose the shape. The
			// label is two lines: the command suffix, then the setpoint's SP.KIND value.
			Setpoint setpoint = m_setpoints.GetSetpoint(setpointCommandSuffix);

			Size = new System.Drawing.SizeF(NODEWIDTH, NODEHEIGHT);

			Text = setpoint.CommandSuffix + "\r\n" + setpoint["SP.KIND"].ToString();

			FillColor = SystemColors.Control;
			DrawColor = SystemColors.ControlDarkDark;
			TextColor = SystemColors.ControlText;
			Shadow.Color = SystemColors.ControlDark;
			Shadow.Style = Lassalle.Flow.ShadowStyle.Off;

			Font = new Font("Tahoma", 8);

			// Setpoint.IsBatchSetpoint decides the shape: batch setpoints draw as circles and all
			// others as rectangles.
			if (Setpoint.IsBatchSetpoint(setpoint))
			{
				Shape.Style = Lassalle.Flow.ShapeStyle.Circle;
			}
			else
			{
				Shape.Style = Lassalle.Flow.ShapeStyle.Rectangle;
			}
		}

		[Obsolete("Use NodeSelected instead.")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void SwitchCurrent(bool makeCurrent)
		{
			this.NodeSelected = makeCurrent;
		}

		/// <summary>
		/// Selection shows only through the fill colour: Info when selected, Control otherwise,
		/// which matches the constructor's fill. Refresh redraws the node at once.
		/// </summary>
		public bool NodeSelected
		{
			get
			{
				return m_selected;
			}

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
			// A new suffix changes which setpoint TheSetpoint returns, but the label and shape set
			// in the constructor stay as they were.
			set { m_setpointCommandSuffix = value; }
		}

		public Setpoint TheSetpoint
		{
			get
			{
				return m_setpoints.GetSetpoint(m_setpointCommandSuffix);
			}
			set
			{
				m_setpoints.GetSetpoint(value.CommandSuffix);
			}
		}

		[Obsolete("Use NodeSelected instead.")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public bool CurrentSetpointNode
		{
			get
			{
				return NodeSelected;
			}

			set
			{
				NodeSelected = value;
			}
		}
	}
}
