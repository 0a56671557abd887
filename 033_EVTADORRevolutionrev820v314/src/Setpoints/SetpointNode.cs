// From 067_EVTADORRevolutionrev480/src/Setpoints/SetpointNode.cs, namespace renamed.
using System;
using System.Drawing;

using Lassalle.Flow;

namespace EVTADOR.Revolution.rev820.v314.Setpoints
{
    /// <summary>
    /// Defines a specialized Lassalle.Flow.Node class that is used to show visual representations 
    /// of setpoints in the Setpoint Configuration form.
    /// </summary>
    public class SetpointNode : Node
    {
        /// <summary>
        /// Fixed node size in flow-diagram units, applied once in the constructor through Size.
        /// </summary>
        private const int NODEWIDTH = 60;
        private const int NODEHEIGHT = 35;

        /// <summary>
        /// Only the suffix and the collection are stored; the setpoint is looked up here just to
        /// build the label and choose the shape, and TheSetpoint looks it up again on every read.
        /// </summary>
        public SetpointNode( string setpointCommandSuffix, SetpointCollection setpoints )
        {
            m_setpointCommandSuffix = setpointCommandSuffix;
            m_setpoints = setpoints;
            // Throws unless the suffix is "#1" to "#100".
            Setpoint sp = m_setpoints.GetSetpoint( setpointCommandSuffix );
            Size = new SizeF( NODEWIDTH, NODEHEIGHT );
            // The label is two lines, the command suffix and then the SP.KIND value, taken at
            // construction time, so a later change to the setpoint's kind does not update Text.
            Text = sp.CommandSuffix + "\r\n" + 
                        sp[ "SP.KIND" ].ToString();
            // These colours match the unselected state: the NodeSelected setter switches FillColor
            // between Control and Info, so the starting fill must stay Control for the two states
            // to look consistent.
            FillColor = System.Drawing.SystemColors.Control;
            DrawColor = System.Drawing.SystemColors.ControlDarkDark;
            TextColor = System.Drawing.SystemColors.ControlText;
            Shadow.Color = System.Drawing.SystemColors.ControlDark;
            Shadow.Style = ShadowStyle.None;
            Font = new Font("Tahoma", 8);

            // The shape tells batch setpoints (thick up arrow) apart from all others (ellipse).
            if( Setpoint.IsBatchSetpoint( sp ) )
            {
                Shape.Style = ShapeStyle.UpThickArrow;
            }
            else
            {
                Shape.Style = ShapeStyle.Ellipse;
            }
        }

        [Obsolete( "Use NodeSelected instead.", false )]
        [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
        public void SwitchCurrent( bool makeCurrent )
        {
            // Forwards to NodeSelected, so the node is recoloured and redrawn as well.
            NodeSelected = makeCurrent;
        }

        /// <summary>
        /// Changed only by the NodeSelected setter, which keeps FillColor in step with it.
        /// </summary>
        private bool m_selected = false;
        /// <summary>
        /// Gets/Sets the selected state of the node.
        /// </summary>
        public bool NodeSelected
        {
            get
            {
                 return m_selected;   
            }
            set
            {
                if( value )
                {
                    m_selected = true;
                    FillColor = System.Drawing.SystemColors.Info;
                }
                else
                {
                    m_selected = false;
                    FillColor = System.Drawing.SystemColors.Control;
                }
                // Refresh redraws the node at once with the new fill, without waiting for the
                // diagram to repaint.
                Refresh();
            }
        }

        private SetpointCollection m_setpoints;
        /// <summary>
        /// Changing the suffix changes which setpoint TheSetpoint returns, but it does not update
        /// the label or the shape set in the constructor.
        /// </summary>
        private string m_setpointCommandSuffix =  "";

        public string SetpointCommandSuffix
        {
            get { return m_setpointCommandSuffix; }
            set { m_setpointCommandSuffix = value;}
        }

        public Setpoint TheSetpoint
        {
            // The lookup runs on every read, so the result reflects the collection's current
            // contents for the stored suffix.
            get { return m_setpoints.GetSetpoint( m_setpointCommandSuffix ); }
            set { Setpoint setpoint = m_setpoints.GetSetpoint( value.CommandSuffix ); }
        }

        #region CurrentSetpointNode Property (obsolete)
        [Obsolete( "Use NodeSelected instead.", false )]
        [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
        public bool CurrentSetpointNode
        {
            // Alias for NodeSelected; both accessors go through it, so the colour and refresh
            // behaviour are the same.
            get { return NodeSelected; }
            set { NodeSelected = value; }
        }
        #endregion
    }
}
