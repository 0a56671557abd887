// From 018_EVTADORRevolutionrev710/src/ChildControlBase.cs, namespace renamed: the base of the written Scale screen.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev320.v204
{
	/// <summary>
	/// Base of the 710 screens that edit one section's settings as a column of labelled fields
	/// (Digital I/O, Analog Output, Prompts, Calibration, Ticket Information, Setpoints). Like the
	/// Comm and Program screens it shows a title tile over the fields, swaps them for the section's
	/// text in the text view, and passes printing, reload of defaults and Get/Send Section on to
	/// the section's data. Each field reads its value through a getter when the screen loads and
	/// writes an edit through a setter; a setter that throws marks the field with the error icon.
	/// </summary>
	public class ChildControlBase : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		private const int LABEL_LEFT = 24;
		private const int FIELD_LEFT = 240;
		private const int FIELD_WIDTH = 220;
		private const int ROW_HEIGHT = 28;

		private IndicatorChildBase m_Data;
		private AppSettings m_Settings;
		private RichTextBox m_rtfTextView;
		private readonly List<Action> m_loaders = new List<Action>();
		private int m_nextTop = 12;

		/// <summary>
		/// True while LoadData fills the fields, so their change events do not write back.
		/// </summary>
		protected bool m_isLoading;

		internal Panel Panel1;
		internal Panel Panel2;
		internal TileLabel lblTitle;
		internal ErrorProvider ErrorProvider1;

		/// <summary>
		/// The fields are added by the derived screen's constructor, which then calls LoadData.
		/// </summary>
		protected ChildControlBase( IndicatorChildBase data, string title )
		{
			m_Data = data;

			Panel1 = new Panel();
			Panel2 = new Panel();
			lblTitle = new TileLabel();
			ErrorProvider1 = new ErrorProvider();

			SuspendLayout();
			lblTitle.Dock = DockStyle.Fill;
			lblTitle.Font = new Font( "Tahoma", 12F, FontStyle.Bold );
			lblTitle.Text = title;
			lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			Panel1.Controls.Add( lblTitle );
			Panel1.Dock = DockStyle.Top;
			Panel1.Height = 40;
			Panel2.AutoScroll = true;
			Panel2.Dock = DockStyle.Fill;
			Controls.Add( Panel2 );
			Controls.Add( Panel1 );
			Font = new Font( "Tahoma", 8.25F );
			Name = GetType().Name;
			Size = new Size( 560, 480 );
			ResumeLayout( false );

			m_Settings = AppSettings.Create();
			m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler( SettingsChanged );
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler( SettingsChanged );
				ErrorProvider1.Dispose();
			}
			base.Dispose( disposing );
		}

		private void SettingsChanged( object sender, EventArgs e )
		{
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}

		#region Fields

		/// <summary>
		/// A bold line that opens a group of fields.
		/// </summary>
		protected void AddHeading( string text )
		{
			Label heading = new Label();
			heading.Text = text;
			heading.Font = new Font( Font, FontStyle.Bold );
			heading.Location = new Point( LABEL_LEFT - 12, m_nextTop + 4 );
			heading.AutoSize = true;
			Panel2.Controls.Add( heading );
			m_nextTop += ROW_HEIGHT;
		}

		private Label AddCaption( string caption )
		{
			Label label = new Label();
			label.Text = caption;
			label.Location = new Point( LABEL_LEFT, m_nextTop + 4 );
			label.Size = new Size( FIELD_LEFT - LABEL_LEFT - 8, 16 );
			Panel2.Controls.Add( label );
			return label;
		}

		private void Place( Control field, Label label, Func<bool> enabled )
		{
			field.Location = new Point( FIELD_LEFT, m_nextTop );
			field.Width = FIELD_WIDTH;
			Panel2.Controls.Add( field );
			m_nextTop += ROW_HEIGHT;
			if( enabled != null )
			{
				m_loaders.Add( delegate { field.Enabled = label.Enabled = enabled(); } );
			}
		}

		/// <summary>
		/// A drop-down of a list's texts; the getter gives the text to select.
		/// </summary>
		protected ComboBox AddList( string caption, Func<TextList> list, Func<string> get, Action<string> set, Func<bool> enabled = null )
		{
			Label label = AddCaption( caption );
			ComboBox combo = new ComboBox();
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			combo.Name = "cbo" + caption.Replace( " ", "" ).Replace( "#", "" );
			m_loaders.Add( delegate
			{
				combo.Items.Clear();
				combo.Items.AddRange( list().HumanReadableArray );
				combo.SelectedIndex = combo.FindStringExact( get() );
			} );
			combo.SelectedIndexChanged += delegate
			{
				if( !m_isLoading && combo.SelectedIndex >= 0 )
					Store( combo, set, combo.SelectedItem.ToString() );
			};
			Place( combo, label, enabled );
			return combo;
		}

		/// <summary>
		/// A text box; each edit goes to the setter, which may throw for a value out of range.
		/// On leaving the box it shows the value held again.
		/// </summary>
		protected TextBox AddText( string caption, Func<string> get, Action<string> set, Func<bool> enabled = null )
		{
			Label label = AddCaption( caption );
			TextBox text = new TextBox();
			text.Name = "txt" + caption.Replace( " ", "" ).Replace( "#", "" );
			m_loaders.Add( delegate { text.Text = get(); } );
			text.TextChanged += delegate
			{
				if( !m_isLoading )
					Store( text, set, text.Text );
			};
			text.Leave += delegate
			{
				m_isLoading = true;
				text.Text = get();
				m_isLoading = false;
				ErrorProvider1.SetError( text, "" );
			};
			Place( text, label, enabled );
			return text;
		}

		/// <summary>
		/// A value that is shown and not edited.
		/// </summary>
		protected Label AddInfo( string caption, Func<string> get )
		{
			Label label = AddCaption( caption );
			Label value = new Label();
			value.BorderStyle = BorderStyle.Fixed3D;
			value.Height = 20;
			m_loaders.Add( delegate { value.Text = get(); } );
			Place( value, label, null );
			return value;
		}

		/// <summary>
		/// Runs when a loader must run again after an edit (fields that depend on another field).
		/// </summary>
		protected void AddLoader( Action loader )
		{
			m_loaders.Add( loader );
		}

		/// <summary>
		/// The next free row, for a screen that places a control of its own below the fields.
		/// </summary>
		protected int NextTop
		{
			get { return m_nextTop; }
			set { m_nextTop = value; }
		}

		private void Store( Control field, Action<string> set, string value )
		{
			try
			{
				set( value );
				ErrorProvider1.SetError( field, "" );
			}
			catch( Exception )
			{
				ErrorProvider1.SetIconAlignment( field, ErrorIconAlignment.MiddleLeft );
				ErrorProvider1.SetError( field, "Value out of range" );
			}
		}

		/// <summary>
		/// Fills every field from the data.
		/// </summary>
		public virtual void LoadData()
		{
			m_isLoading = true;
			try
			{
				foreach( Action loader in m_loaders )
					loader();
			}
			finally
			{
				m_isLoading = false;
			}
		}

		#endregion

		#region IChildView, IReloadDefaults, IChildPrint, IChildSync

		void IChildView.SetView( ChildViewType newView )
		{
			SuspendLayout();
			if( newView == ChildViewType.ControllerGraphics )
			{
				if( m_rtfTextView != null )
				{
					Panel2.Controls.Remove( m_rtfTextView );
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}
				foreach( Control c in Panel2.Controls )
					c.Visible = true;
			}
			else if( m_rtfTextView == null )
			{
				foreach( Control c in Panel2.Controls )
					c.Visible = false;
				m_rtfTextView = new RichTextBox();
				m_rtfTextView.Dock = DockStyle.Fill;
				m_rtfTextView.BorderStyle = BorderStyle.None;
				m_rtfTextView.Text = GetTextViewData();
				Panel2.Controls.Add( m_rtfTextView );
			}
			ResumeLayout( true );
		}

		protected virtual string GetTextViewData()
		{
			return m_Data.GetTextViewData();
		}

		public virtual void ReloadDefaults()
		{
			((IReloadDefaults)m_Data).ReloadDefaults();
			LoadData();
		}

		public virtual string GetPrintData( IPrintController pc )
		{
			return ((IChildPrint)m_Data).GetPrintData( pc );
		}

		/// <summary>
		/// Sends the section; a refused command does not stop the others.
		/// </summary>
		public virtual bool SendToIndicator( IIndicatorComm indicatorComm )
		{
			return m_Data.SendToIndicator( indicatorComm, new DownloadErrorHandlerCallback( DownloadScreenErrHandler ) );
		}

		public virtual bool GetFromIndicator( IIndicatorComm indicatorComm )
		{
			bool retVal = m_Data.GetFromIndicator( indicatorComm );
			LoadData();
			return retVal;
		}

		protected bool DownloadScreenErrHandler( string command )
		{
			return false;
		}

		#endregion

		#region IClipboard

		private TextBoxBase ActiveTextBox
		{
			get { return ActiveControl as TextBoxBase; }
		}

		void IClipboard.Cut()
		{
			if( ActiveTextBox != null && ActiveTextBox.SelectionLength > 0 )
				ActiveTextBox.Cut();
		}

		void IClipboard.Copy()
		{
			if( ActiveTextBox != null && ActiveTextBox.SelectionLength > 0 )
				ActiveTextBox.Copy();
		}

		void IClipboard.Paste()
		{
			if( ActiveTextBox != null && Clipboard.ContainsText() )
				ActiveTextBox.Paste();
		}

		void IClipboard.Undo()
		{
			if( ActiveTextBox != null && ActiveTextBox.CanUndo )
				ActiveTextBox.Undo();
		}

		bool IClipboard.CanCut
		{
			get { return ActiveTextBox != null && ActiveTextBox.SelectionLength > 0; }
		}

		bool IClipboard.CanCopy
		{
			get { return ActiveTextBox != null && ActiveTextBox.SelectionLength > 0; }
		}

		bool IClipboard.CanPaste
		{
			get { return ActiveTextBox != null && Clipboard.ContainsText(); }
		}

		bool IClipboard.CanUndo
		{
			get { return ActiveTextBox != null && ActiveTextBox.CanUndo; }
		}

		#endregion
	}
}
