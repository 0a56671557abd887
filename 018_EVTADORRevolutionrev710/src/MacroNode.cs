/*
 * Shows one MacroKey as a card-shaped flow-diagram node whose text is the key's human-readable
 * macro type. The constructor subscribes to the key's TypeCommandChanged event; when it fires, the
 * node refreshes its text and passes the change on through MacroTypeChanged. Disposing through
 * IDisposable removes that subscription. Selection is kept in the fill colour itself rather than
 * in a separate field.
 */
using System;
using System.Drawing;
using Lassalle.Flow;

namespace EVTADOR.Revolution.rev710
{
	/// <summary>
	/// This class defines a node for the Macro Editor screen.  It
	/// Represents a key, and the text reflects what macro type
	/// it is.
	/// </summary>
	public class MacroNode : Node, IDisposable
	{
		#region Public Methods

		public MacroNode ( MacroKey macroKey )
		{
			m_macroKey = macroKey;
			m_macroKey.TypeCommandChanged += new EventHandler(m_macroKey_TypeCommandChanged);
			Init();
			LoadData();
		}

		#endregion //Public Methods

		#region Public Properties

		public MacroKey MacroKey { get { return m_macroKey;	} }

		public bool NodeSelected 
		{
			// Selected means the fill colour is SystemColors.Info; setting false restores
			// SystemColors.Control, the colour Init starts with.
			get { return FillColor == SystemColors.Info; }
			set 
			{
				FillColor = value ? SystemColors.Info : SystemColors.Control; 
				Refresh();
			}
		}

		#endregion //Public Properties

		#region Protected Methods

		protected void Dispose( bool disposing )
		{
			if( disposing && !m_disposed )
			{
				// A new delegate for the same method on the same instance compares equal, so this
				// removes the handler added in the constructor; m_disposed makes repeat calls do
				// nothing.
				m_macroKey.TypeCommandChanged -= new EventHandler(m_macroKey_TypeCommandChanged);
				m_disposed = true;
			}
		}

		protected void OnMacroTypeChanged( EventArgs e )
		{
			if ( MacroTypeChanged != null )
				MacroTypeChanged( this, e );
		}

		#endregion //Protected Methods

		#region Private Methods

		private void Init()
		{
			Size = new SizeF( NODEWIDTH, NODEHEIGHT );
			FillColor = SystemColors.Control;
			DrawColor = SystemColors.ControlDarkDark;
			TextColor = SystemColors.ControlText;
			Shadow.Color = SystemColors.ControlDark;
			Shadow.Style = ShadowStyle.None;
			// - Console seems to need this.
			Font = new Font( "Tahoma", 8 ); 
			Shape.Style = ShapeStyle.Card;
		}

		private void LoadData()
		{
			Text = m_macroKey.MacroType;
			Refresh();
		}

		#endregion //Private Methods 

		#region Events

		public event System.EventHandler MacroTypeChanged;

		#endregion //Events

		#region Event Handlers

		private void m_macroKey_TypeCommandChanged(object sender, EventArgs e)
		{
			LoadData();
			OnMacroTypeChanged( EventArgs.Empty );
		}
	
		#endregion //Event Handlers

		#region IDisposable Memebers
		
		void IDisposable.Dispose()
		{
			Dispose( true );
		}
		#endregion IDisposable Members

		#region Private Variables

		private MacroKey m_macroKey;
		private bool m_disposed;

		private const int NODEWIDTH = 60;
		private const int NODEHEIGHT = 35;

		#endregion //Private Variables
	}
}
