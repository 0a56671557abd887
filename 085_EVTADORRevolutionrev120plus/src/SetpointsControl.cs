/*
 * Builds the Setpoints screen in code and keeps its controls and a SetpointData object in step in
 * both directions. LoadData copies the data into the list boxes and value boxes while m_isLoading
 * is raised, so the change handlers wired by AddList and AddValue stay silent. Once the flag is
 * lowered, each user choice goes straight to the matching SetpointData property. Reload of
 * defaults and Get Section change the data underneath, so each ends with LoadData again; printing
 * and Send Section only pass the data on.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev120plus
{
	/// <summary>
	/// The Setpoints screen: a tab for each of the two setpoints (kind, contact, condition, weight
	/// value, hysteresis, timer and delay) and one for the remote switch definition. Like the other
	/// screens it shows a title tile over the tabs, swaps them for the section's text in the text
	/// view, and passes printing, reload of defaults and Get/Send Section on to the setpoint data.
	/// </summary>
	public class SetpointsControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		/// <summary>
		/// The data shown and edited. The caller passes it in, and every handler writes into it
		/// directly, so the control holds no copy of its own.
		/// </summary>
		private SetpointData m_Setpoints;
		private AppSettings m_Settings;
		private RichTextBox m_rtfTextView;
		/// <summary>
		/// True only while LoadData fills the controls. The list and value handlers check it so
		/// that filling them does not write the same values back into m_Setpoints.
		/// </summary>
		private bool m_isLoading;

		internal Panel Panel1;
		internal Panel Panel2;
		internal TileLabel lblTitle;
		internal TabControl tabSections;
		private ErrorProvider ErrorProvider1;

		internal ListBox lstS1Kind, lstS1Contact, lstS1Condition, lstS1Hysteresis, lstS1Timer, lstS1Delay;
		internal ListBox lstS2Kind, lstS2Contact, lstS2Condition, lstS2Hysteresis, lstS2Timer, lstS2Delay;
		internal TextBox txtS1Value, txtS2Value;
		internal ListBox lstSwitchDefinition;

		public SetpointsControl( SetpointData SetpointObj )
		{
			InitializeComponent();

			// This screen's own settings instance. It is told of saves made through any instance,
			// and the title tile follows them through SettingsChanged.
			m_Settings = AppSettings.Create();
			m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler( SettingsChanged );
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;

			m_Setpoints = SetpointObj;
			// InitializeComponent has to run first, since it creates the controls LoadData fills.
			// m_Setpoints must be set before LoadData reads it.
			LoadData();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler( SettingsChanged );
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			Panel1 = new Panel();
			Panel2 = new Panel();
			lblTitle = new TileLabel();
			tabSections = new TabControl();
			ErrorProvider1 = new ErrorProvider();
			SuspendLayout();

			lblTitle.Dock = DockStyle.Fill;
			lblTitle.Font = new Font( "Tahoma", 12F, FontStyle.Bold );
			lblTitle.Text = "Setpoints";
			lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			Panel1.Controls.Add( lblTitle );
			Panel1.Dock = DockStyle.Top;
			Panel1.Height = 40;

			TabPage page = AddPage( "Setpoint 1" );
			lstS1Kind = AddList( page, "lstS1Kind", "Kind:", 16, 12, value => m_Setpoints.S1Kind = value );
			lstS1Contact = AddList( page, "lstS1Contact", "Contact:", 16, 100, value => m_Setpoints.S1Contact = value );
			lstS1Condition = AddList( page, "lstS1Condition", "Condition:", 16, 188, value => m_Setpoints.S1Condition = value );
			txtS1Value = AddValue( page, "txtS1Value", value => m_Setpoints.S1Value = value, () => m_Setpoints.S1Value );
			lstS1Hysteresis = AddList( page, "lstS1Hysteresis", "Hysteresis:", 260, 56, value => m_Setpoints.S1Hysteresis = value );
			lstS1Timer = AddList( page, "lstS1Timer", "Timer:", 260, 144, value => m_Setpoints.S1Timer = value );
			lstS1Delay = AddList( page, "lstS1Delay", "Delay:", 260, 232, value => m_Setpoints.S1Delay = value );

			page = AddPage( "Setpoint 2" );
			lstS2Kind = AddList( page, "lstS2Kind", "Kind:", 16, 12, value => m_Setpoints.S2Kind = value );
			lstS2Contact = AddList( page, "lstS2Contact", "Contact:", 16, 100, value => m_Setpoints.S2Contact = value );
			lstS2Condition = AddList( page, "lstS2Condition", "Condition:", 16, 188, value => m_Setpoints.S2Condition = value );
			txtS2Value = AddValue( page, "txtS2Value", value => m_Setpoints.S2Value = value, () => m_Setpoints.S2Value );
			lstS2Hysteresis = AddList( page, "lstS2Hysteresis", "Hysteresis:", 260, 56, value => m_Setpoints.S2Hysteresis = value );
			lstS2Timer = AddList( page, "lstS2Timer", "Timer:", 260, 144, value => m_Setpoints.S2Timer = value );
			lstS2Delay = AddList( page, "lstS2Delay", "Delay:", 260, 232, value => m_Setpoints.S2Delay = value );

			page = AddPage( "Remote Switch" );
			lstSwitchDefinition = AddList( page, "lstSwitchDefinition", "Switch Definition:", 16, 12, value => m_Setpoints.SwitchDefinition = value );

			tabSections.Dock = DockStyle.Fill;
			Panel2.Controls.Add( tabSections );
			Panel2.Dock = DockStyle.Fill;
			Controls.Add( Panel2 );
			Controls.Add( Panel1 );
			Font = new Font( "Tahoma", 8.25F );
			Name = "SetpointsControl";
			Size = new Size( 560, 480 );
			ResumeLayout( false );
		}

		private TabPage AddPage( string text )
		{
			TabPage page = new TabPage( text );
			tabSections.Controls.Add( page );
			return page;
		}

		/// <summary>
		/// A caption over a list box whose choice, once the user makes it, goes to the setter.
		/// </summary>
		private ListBox AddList( TabPage page, string name, string caption, int left, int top, Action<string> setter )
		{
			ListBox list = new ListBox();
			list.Name = name;
			// The list sits 18 pixels below its caption: for top 12 the caption is at 12 and the
			// list at 30.
			list.Location = new Point( left, top + 18 );
			list.Size = new Size( 200, 64 );
			AddCaption( page, caption, left, top );
			page.Controls.Add( list );
			list.SelectedIndexChanged += delegate
			{
				// Skips the events LoadData causes. Also skips the event with no selection, which
				// Fill causes on Clear and when the current value is not in the list.
				if( !m_isLoading && list.SelectedItem != null )
					setter( list.SelectedItem.ToString() );
			};
			return list;
		}

		/// <summary>
		/// The setpoint's weight value: a number the setter refuses out of range is marked with the
		/// error icon, and on leaving the box it shows the value held again.
		/// </summary>
		private TextBox AddValue( TabPage page, string name, Action<float> setter, Func<float> getter )
		{
			TextBox text = new TextBox();
			text.Name = name;
			text.Location = new Point( 260, 30 );
			text.Size = new Size( 180, 21 );
			AddCaption( page, "Value:", 260, 12 );
			page.Controls.Add( text );
			text.TextChanged += delegate
			{
				if( m_isLoading )
					return;
				try
				{
					// Parses with the user's culture, the same one LoadData and Leave use to show
					// the value. Any exception, whether from a bad number or from the setter,
					// lands in the catch and marks the box. When parsing fails the setter is never
					// called.
					setter( Single.Parse( text.Text, CultureInfo.CurrentCulture ) );
					ErrorProvider1.SetError( text, "" );
				}
				catch
				{
					ErrorProvider1.SetError( text, "Value out of range" );
				}
			};
			// Leaving the box replaces whatever was typed with the value m_Setpoints holds, so
			// text that was never accepted goes back to the last accepted number.
			text.Leave += delegate { text.Text = getter().ToString( CultureInfo.CurrentCulture ); };
			return text;
		}

		private static void AddCaption( TabPage page, string caption, int left, int top )
		{
			Label label = new Label();
			label.Text = caption;
			label.Location = new Point( left, top );
			label.Size = new Size( 200, 16 );
			page.Controls.Add( label );
		}

		private void LoadData()
		{
			m_isLoading = true;

			Fill( lstS1Kind, m_Setpoints.KindList, m_Setpoints.S1Kind );
			Fill( lstS1Contact, m_Setpoints.ContactList, m_Setpoints.S1Contact );
			Fill( lstS1Condition, m_Setpoints.ConditionList, m_Setpoints.S1Condition );
			txtS1Value.Text = m_Setpoints.S1Value.ToString( CultureInfo.CurrentCulture );
			Fill( lstS1Hysteresis, m_Setpoints.HysteresisList, m_Setpoints.S1Hysteresis );
			Fill( lstS1Timer, m_Setpoints.TimerList, m_Setpoints.S1Timer );
			Fill( lstS1Delay, m_Setpoints.DelayList, m_Setpoints.S1Delay );

			Fill( lstS2Kind, m_Setpoints.KindList, m_Setpoints.S2Kind );
			Fill( lstS2Contact, m_Setpoints.ContactList, m_Setpoints.S2Contact );
			Fill( lstS2Condition, m_Setpoints.ConditionList, m_Setpoints.S2Condition );
			txtS2Value.Text = m_Setpoints.S2Value.ToString( CultureInfo.CurrentCulture );
			Fill( lstS2Hysteresis, m_Setpoints.HysteresisList, m_Setpoints.S2Hysteresis );
			Fill( lstS2Timer, m_Setpoints.TimerList, m_Setpoints.S2Timer );
			Fill( lstS2Delay, m_Setpoints.DelayList, m_Setpoints.S2Delay );

			Fill( lstSwitchDefinition, m_Setpoints.SwitchDefinitionList, m_Setpoints.SwitchDefinition );

			m_isLoading = false;
		}

		private static void Fill( ListBox list, TextList values, string current )
		{
			list.Items.Clear();
			// The lists show HumanReadableArray, and the chosen text goes back to the setter
			// unchanged, so the setpoint properties receive those readable strings.
			list.Items.AddRange( values.HumanReadableArray );
			// FindStringExact matches the whole text, ignoring case. With no match the index is -1
			// and nothing is selected.
			list.SelectedIndex = list.FindStringExact( current );
		}

		private void SettingsChanged( object sender, EventArgs e )
		{
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}

		private bool DownloadScreenErrHandler( string Command )
		{
			// Given to SendToIndicator as the download error callback; it answers false for every
			// command.
			return false;
		}

		#region IChildView
		void IChildView.SetView( ChildViewType newView )
		{
			SuspendLayout();
			// The graphics view removes and disposes the text box, so the next switch to text
			// rebuilds it from current data. Any other view shows the text. If the text box
			// already exists nothing is rebuilt, so it keeps the text from when it was first
			// shown.
			if( newView == ChildViewType.ControllerGraphics )
			{
				if( m_rtfTextView != null )
				{
					Panel2.Controls.Remove( m_rtfTextView );
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}
				tabSections.Visible = true;
			}
			else if( m_rtfTextView == null )
			{
				tabSections.Visible = false;
				m_rtfTextView = new RichTextBox();
				m_rtfTextView.Dock = DockStyle.Fill;
				m_rtfTextView.BorderStyle = BorderStyle.None;
				m_rtfTextView.Text = m_Setpoints.GetTextViewData();
				Panel2.Controls.Add( m_rtfTextView );
			}
			ResumeLayout( true );
		}
		#endregion

		#region IReloadDefaults, IChildPrint, IChildSync
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_Setpoints).ReloadDefaults();
			// The defaults go into m_Setpoints first and are then copied to the controls.
			LoadData();
		}

		string IChildPrint.GetPrintData( IPrintController pc )
		{
			return ((IChildPrint)m_Setpoints).GetPrintData( pc );
		}

		bool IChildSync.SendToIndicator( IIndicatorComm indicatorComm )
		{
			return m_Setpoints.SendToIndicator( indicatorComm, new DownloadErrorHandlerCallback( DownloadScreenErrHandler ) );
		}

		bool IChildSync.GetFromIndicator( IIndicatorComm indicatorComm )
		{
			bool result = m_Setpoints.GetFromIndicator( indicatorComm );
			// LoadData runs whatever the result, so the screen shows what GetFromIndicator left in
			// the data even when it reports failure.
			LoadData();
			return result;
		}
		#endregion

		#region IClipboard
		private TextBoxBase ActiveText
		{
			// Clipboard commands act only when the active control is a text box, such as a value
			// box or the text view. With a list active they do nothing, and every Can property but
			// CanPaste is false.
			get { return ActiveControl as TextBoxBase; }
		}

		void IClipboard.Cut()
		{
			if( ActiveText != null && ActiveText.SelectionLength > 0 )
				ActiveText.Cut();
		}

		void IClipboard.Copy()
		{
			if( ActiveText != null && ActiveText.SelectionLength > 0 )
				ActiveText.Copy();
		}

		void IClipboard.Paste()
		{
			if( ActiveText != null && Clipboard.ContainsText() )
				ActiveText.Paste();
		}

		void IClipboard.Undo()
		{
			if( ActiveText != null && ActiveText.CanUndo )
				ActiveText.Undo();
		}

		bool IClipboard.CanCut { get { return ActiveText != null && ActiveText.SelectionLength > 0; } }
		bool IClipboard.CanCopy { get { return ActiveText != null && ActiveText.SelectionLength > 0; } }
		bool IClipboard.CanPaste { get { return Clipboard.ContainsText(); } }
		bool IClipboard.CanUndo { get { return ActiveText != null && ActiveText.CanUndo; } }
		#endregion
	}
}
