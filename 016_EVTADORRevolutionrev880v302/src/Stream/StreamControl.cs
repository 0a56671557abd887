/*
 * Edits the stream output settings of an indicator: text boxes and two polarity combos are bound
 * to keyed STR.* parameters of a StreamData object, and one format string is bound either to the
 * selected comm port's EDP.SFMT or to an Ethernet client/server key, depending on the item picked
 * in lvwPorts. Tokens enter the format box from toolbar buttons, drop-down menus and a child
 * editor panel that is swapped in on TabPage3. Named user formats are held in a CustomStreams list
 * and saved as XML to the common application data folder. Reading also accepts an older binary
 * ArrayList file and can copy one found under Support.AppPath. While LoadData fills the controls,
 * _isLoading stops the change handlers from writing back, and each Leave handler resets its box to
 * the stored value.
 */
#pragma warning disable 0108

using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Xml.Serialization;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev880.v302.Base;
using EVTADOR.Revolution.rev880.v302.Communications;
using EVTADOR.Revolution.rev880.v302.Network;

namespace EVTADOR.Revolution.rev880.v302.Stream
{
	public partial class StreamControl : UserControl, IChildPrint, IChildView, IReloadDefaults, IClipboard, IChildSync
	{
		#region Member Data

		/// <summary>
		/// Picks which child panel ChildController builds on TabPage3; None builds nothing and
		/// instead tears down whichever panels currently exist.
		/// </summary>
		private enum ChildEditorStates
		{
			None,
			Help,
			Bits,
			Ascii,
			Weight
		}
		
		/// <summary>
		/// Joined to the common application data path by both LoadUserStreams and SaveUserStreams,
		/// and to Support.AppPath when looking for a file to migrate.
		/// </summary>
		private const string USER_STREAM_FILENAME = "streams880.dat";

		/// <summary>
		/// Receives the ArrayList read by the binary fallback in LoadUserStreams, which is then
		/// wrapped in a new CustomStreams.
		/// </summary>
		private ArrayList _loadedStreams;
		/// <summary>
		/// True only while LoadData is writing into controls, so the TextChanged and
		/// SelectedIndexChanged handlers skip pushing those same values back into the data objects.
		/// </summary>
		private bool _isLoading = false;
		private EVTADOR.Revolution.Library.AppSettings _settings = null;
		/// <summary>
		/// Source of every STR.* parameter shown here; taken from the indicator in the constructor,
		/// and LoadData does nothing while it is null.
		/// </summary>
		private StreamData _streamData;
		/// <summary>
		/// Null until a file loads or Save As creates an empty list. The load, save and delete
		/// handlers index it with lstFormats.SelectedIndex, so lstFormats must stay filled from its
		/// ToArray in the same order.
		/// </summary>
		private	CustomStreams _userStreams;
        private readonly CommPortCollection _commPorts;
        private readonly StreamFormatCollection _streamFormats;
        private readonly EthernetTCPData _ethernetTCPData;
        /// <summary>
        /// After lvwPorts_SelectedIndexChanged handles a known tag, only one of this field and
        /// _selectedStreamFormat is non-null. txtFormat_TextChanged uses that to decide where the
        /// format text is written.
        /// </summary>
        private CommPort _selectedPort;
        private StreamFormat _selectedStreamFormat;

		#endregion
		#region Forms Controls

		private System.Windows.Forms.RichTextBox m_rtfTextView;

		private System.Windows.Forms.ContextMenu m_PolarityMenu;
		private System.Windows.Forms.MenuItem activePolarity;
		private System.Windows.Forms.MenuItem grossPolarity;
		private System.Windows.Forms.MenuItem netPolarity;
		private System.Windows.Forms.MenuItem tarePolarity;
		private System.Windows.Forms.ContextMenu m_ModeMenu;
		private System.Windows.Forms.MenuItem activeMode;
		private System.Windows.Forms.MenuItem grossMode;
		private System.Windows.Forms.MenuItem netMode;
		private System.Windows.Forms.MenuItem tareMode;
		private System.Windows.Forms.ContextMenu m_UnitsMenu;
		private System.Windows.Forms.MenuItem activeUnits;
		private System.Windows.Forms.MenuItem primaryUnits;
		private System.Windows.Forms.MenuItem secondaryUnits;
		private System.Windows.Forms.MenuItem tertiaryUnits;
		private AsciiEditorControl asciiEditorControl;
		private StreamHelpControl streamHelp;
		private WeightEditorControl weightEditor;
		private BitEditorControl bitEditor;
		private System.Windows.Forms.Panel panel1;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		private System.Windows.Forms.Panel panel2;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage2;
		internal System.Windows.Forms.TabPage TabPage3;
		internal System.Windows.Forms.TabPage TabPage1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox lstFormats;
		private System.Windows.Forms.Button btnLoadFormat;
		private System.Windows.Forms.Button btnDeleteFormat;
		private System.Windows.Forms.Button btnSaveFormat;
		private System.Windows.Forms.Button btnSaveFormatAs;
		internal System.Windows.Forms.Label Label4;
		internal System.Windows.Forms.Label Label13;
		private System.Windows.Forms.ComboBox cboPositivePolarity;
		private System.Windows.Forms.ComboBox cboNegativePolarity;
		internal System.Windows.Forms.Label label2;
		internal System.Windows.Forms.Label label3;
		internal System.Windows.Forms.Label label5;
		internal System.Windows.Forms.Label label6;
		internal System.Windows.Forms.Label label7;
		internal System.Windows.Forms.Label label9;
		internal System.Windows.Forms.Label label10;
		internal System.Windows.Forms.Label label11;
		internal System.Windows.Forms.Label label12;
		private System.Windows.Forms.Panel editorToolbarPanel;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBarButton toolBarButton11;
		private System.Windows.Forms.ToolBarButton tbbPolarity;
		private System.Windows.Forms.ToolBarButton tbbUnits;
		private System.Windows.Forms.ToolBarButton tbbMode;
		private System.Windows.Forms.ToolBarButton tbbStatus;
		private System.Windows.Forms.ToolBarButton tbbBits;
		private System.Windows.Forms.ToolBarButton tbbWeight;
		private System.Windows.Forms.ToolBarButton tbbCR;
		private System.Windows.Forms.ToolBarButton tbbLF;
		private System.Windows.Forms.ToolBarButton tbbASCII;
		private System.Windows.Forms.ToolBarButton tbbHelp;
		private System.Windows.Forms.TextBox txtFormat;
		private System.Windows.Forms.TextBox txtRange;
		private System.Windows.Forms.TextBox txtOK;
		private System.Windows.Forms.TextBox txtMotion;
		private System.Windows.Forms.TextBox txtNet;
		private System.Windows.Forms.TextBox txtTare;
		private System.Windows.Forms.TextBox txtAlternate1Units;
		private System.Windows.Forms.TextBox txtGross;
		private System.Windows.Forms.TextBox txtPrimaryUnits;
		private System.Windows.Forms.TextBox txtInvalid;
		private EVTADOR.Revolution.Library.SeparatorLine seperatorLine1;
		private EVTADOR.Revolution.Library.SeparatorLine seperatorLine2;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.Panel panel4;
		private ImageList imageList2;
		private ToolBarButton tbbCheckweigh;
        internal Label label14;
        private TextBox txtCenterOfZero;
        private Panel panel3;
        internal System.Windows.Forms.Splitter splVSplitter;
        internal System.Windows.Forms.ListView lvwPorts;
		#endregion
		
		#region UserControl Standard Methods

		/// <summary>
		/// The data objects are taken from the indicator before the ports list and saved formats
		/// are loaded. LoadData at the end fills the controls only if a port or stream format has
		/// been chosen by then, and those two fields are set only in lvwPorts_SelectedIndexChanged.
		/// </summary>
		public StreamControl(Indicator indicator)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			_settings = EVTADOR.Revolution.Library.AppSettings.Create();
			// Keeps the title tile in step with later settings changes through SettingsChanged.
			_settings.SettingsChanged+=new AppSettings.SettingsChangedEventHandler(SettingsChanged);
			lblTitle.TileImage = _settings.TileBackgrounds;
			lblTitle.TileImageIndex = _settings.TileImageIndex;

			InitializeToolbar();
			// The help panel is the initial child editor; no None call is needed first because no
			// panel exists yet.
			ChildController(ChildEditorStates.Help);

            this._streamData = indicator.StreamData;
            this._commPorts = indicator.CommPorts;
            this._streamFormats = indicator.StreamFormats;
            this._ethernetTCPData = indicator.EthernetTCP;
            this.LoadPortsList();
            LoadUserStreams();
			LoadData();
		}

        #region Member Methods

	    /// <summary>
	    /// Fills lvwPorts with one item per stream format and per comm port, each tagged with its
	    /// CommandSuffix. The tag, not the display text, is what the selection handler,
	    /// SelectedPortTag and the format buttons switch on. BeginUpdate and EndUpdate sit in
	    /// try/finally, so drawing is turned back on even if an enumeration throws.
	    /// </summary>
	    private void LoadPortsList()
	    {
	        this.lvwPorts.BeginUpdate();
	        try
	        {
	            this.lvwPorts.Items.Clear();
	            foreach (StreamFormat sf in this._streamFormats)
	            {
	                // Every suffix gets "Serial Port {suffix}" unless it is SFMT1 or SFMT2, which
	                // get fixed Ethernet labels.
	                var name = string.Format("Serial Port {0}", sf.CommandSuffix);
	                if (sf.CommandSuffix == "SFMT1")
	                {
	                    name = string.Format("Ethernet Client", sf.CommandSuffix);
	                }
	                else if (sf.CommandSuffix == "SFMT2")
	                {
	                    name = string.Format("Ethernet Server", sf.CommandSuffix);
	                }
	                var listItem = new ListViewItem(name, 0) {Tag = sf.CommandSuffix}; 
	                this.lvwPorts.Items.Add(listItem);
	                if (sf.CommandSuffix == "#1")
	                {	// the first port is default so select it
	                    listItem.Selected = true;
	                }
	            }
	            foreach (CommPort cp in this._commPorts)
	            {
	                // Comm port "#1" is shown as COM and "#2" as USBCOM; any other suffix, for
	                // example "#3", keeps "Serial Port #3".
	                var name = string.Format("Serial Port {0}", cp.CommandSuffix);
                    if (cp.CommandSuffix == "#1")
                    {
                        name = string.Format("COM", cp.CommandSuffix);
                    }
                    else if (cp.CommandSuffix == "#2")
                    {
                        name = string.Format("USBCOM", cp.CommandSuffix);
                    }
	                var listItem = new ListViewItem(name, 0) {Tag = cp.CommandSuffix};
	                this.lvwPorts.Items.Add(listItem);
	                if (cp.CommandSuffix == "#1")
	                { // the first port is default so select it
	                    listItem.Selected = true;
	                }
	            }
	        }
	        finally
	        {
	            this.lvwPorts.EndUpdate();
	        }
	    }

		#region CustomStreams Manager

		/// <summary>
		/// Reads the saved formats from the common application data folder, first as XML
		/// CustomStreams and then, on any failure, as a binary ArrayList of UserStream. If the file
		/// exists only under Support.AppPath, it is copied across and this method calls itself once
		/// to load the copy. If every read fails, _userStreams keeps its previous value. Whenever
		/// _userStreams is non-null at the end, lstFormats is refilled from it.
		/// </summary>
		private void LoadUserStreams()
		{
			if (File.Exists(Support.AddFinalSlash(Application.CommonAppDataPath) + StreamControl.USER_STREAM_FILENAME)) 
			{
				try
				{
					using (var strmFile = new FileStream(Support.AddFinalSlash(Application.CommonAppDataPath) + StreamControl.USER_STREAM_FILENAME, FileMode.Open))
					{
						try
						{
							var ser = new XmlSerializer(typeof(CustomStreams));
							this._userStreams = (CustomStreams)ser.Deserialize(strmFile);
							strmFile.Close();
						}
						catch
						{
							// Any exception from the XML read, including a file that is not XML at
							// all, drops into this binary attempt on the same open stream.
							var binFormatter = new BinaryFormatter();
							try
							{
								// The XML reader has already consumed part of the stream, so it
								// must be rewound before the binary formatter starts.
								strmFile.Seek(0,SeekOrigin.Begin);
								// Simple assembly style lets the serialized type names resolve
								// without requiring an exact match of the assembly used when the
								// file was written; the binder is handed the UserStream type for
								// resolving them.
								binFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
								binFormatter.Binder = new StreamFormatFileBinder(typeof(UserStream));
								this._loadedStreams = (ArrayList)binFormatter.Deserialize(strmFile);								
								binFormatter = null; // release resources
								strmFile.Close();
								this._userStreams = new CustomStreams(this._loadedStreams);
							}
							catch(Exception exception)
							{
								// A failed binary read is only traced, with no message box. Any
								// list already in memory is then shown unchanged.
								Trace.WriteLine(exception.ToString());
							}
						}
					}
				}
				catch(Exception exception)
				{
					Trace.WriteLine(exception.ToString());
					MessageBox.Show("Unable to load the list of custom stream formats.");
				}			
			} 
			else if (File.Exists(Support.AppPath + StreamControl.USER_STREAM_FILENAME)) 
			{
				// Migration control - migrate file to new location if user has an existing file in %FOLDER%\880
				try
				{
					// The first branch found no file at the destination, so this copy does not
					// overwrite anything. The recursive call then takes the first branch and loads
					// the copy.
					File.Copy(Support.AppPath + StreamControl.USER_STREAM_FILENAME, Support.AddFinalSlash(Application.CommonAppDataPath) + StreamControl.USER_STREAM_FILENAME);
					LoadUserStreams();
					return;
				}
				catch(Exception exception)
				{
					Trace.WriteLine(exception.ToString());
					MessageBox.Show("Unable to load the list of custom stream formats.");
				}	
			}

			// If we got some streams pupulate the list
			if (this._userStreams != null)
			{
			    this.lstFormats.Items.Clear();
			    this.lstFormats.Items.AddRange(this._userStreams.ToArray());
			}
		}

		/// <summary>
		/// Writes the whole _userStreams list as XML, and FileMode.Create truncates any existing
		/// file. A file that was read through the binary fallback is therefore stored as XML after
		/// the next save. Failures are traced and reported with a message box.
		/// </summary>
		private void SaveUserStreams()
		{
			try
			{
				var ser = new XmlSerializer(typeof(CustomStreams));
				var strmFile = new FileStream(Support.AddFinalSlash(Application.CommonAppDataPath)+USER_STREAM_FILENAME,FileMode.Create);
				ser.Serialize(strmFile,this._userStreams);
				strmFile.Close();
			}
			catch(Exception exception)
			{
				Trace.WriteLine(exception.ToString());
				MessageBox.Show("Unable to save the list of custom stream formats.");
			}
		}

		#endregion

		/// <summary>
		/// Each build state creates its panel at 18,120, sized 440 by 264 on TabPage3, and hooks
		/// its insert event to token insertion. None unhooks, hides, disposes and nulls every panel
		/// that exists. The toolbar handler passes None before each build, so only one panel sits
		/// on the tab at a time.
		/// </summary>
		private void ChildController(ChildEditorStates state)
		{
			if (state == ChildEditorStates.Ascii)
			{
				this.asciiEditorControl = new AsciiEditorControl();
				this.asciiEditorControl.Location = new Point(18,120);
				this.asciiEditorControl.Size = new Size(440,264);
				this.asciiEditorControl.BackColor = Color.Transparent;
				this.TabPage3.Controls.Add(this.asciiEditorControl);
				this.asciiEditorControl.Parent = this.TabPage3;
				this.asciiEditorControl.InsertValue += new AsciiEditorControl.InsertValueEventHandler(asciiEditorControl_InsertValue);
			} 
			else if (state == ChildEditorStates.Bits)
			{
				// The bit and weight editors are both constructed with the indicator's help file
				// path.
				var filePath = this._streamData.Indicator.HelpFilePath;
				this.bitEditor = new BitEditorControl(filePath);
				this.bitEditor.Location = new Point(18,120);
				this.bitEditor.Size = new Size(440,264);
				this.bitEditor.BackColor = Color.Transparent;
				this.TabPage3.Controls.Add(this.bitEditor);
				this.bitEditor.Parent = this.TabPage3;
				this.bitEditor.InsertToken += new BitEditorControl.InsertTokenEventHandler(bitEditorControl_InsertToken);
			} 
			else if (state == ChildEditorStates.Help)
			{
				this.streamHelp = new StreamHelpControl();
				this.streamHelp.Location = new Point(18,120);
				this.streamHelp.Size = new Size(440,264);
				this.streamHelp.BackColor = Color.Transparent;
				this.TabPage3.Controls.Add(this.streamHelp);
				this.streamHelp.Parent = this.TabPage3;
			}
			else if (state == ChildEditorStates.Weight)
			{
				var filePath = this._streamData.Indicator.HelpFilePath;
				this.weightEditor = new WeightEditorControl(filePath);
				this.weightEditor.Location = new Point(18,120);
				this.weightEditor.Size = new Size(440,264);
				this.weightEditor.BackColor = Color.Transparent;
				this.TabPage3.Controls.Add(this.weightEditor);
				this.weightEditor.Parent = this.TabPage3;
				this.weightEditor.InsertToken += new WeightEditorControl.InsertTokenEventHandler(weightEditorControl_InsertToken);
			}
			else
			{
				// Each editor's handler is unhooked before disposal, so a disposed panel no longer
				// holds a reference back to this control. The help panel raises no event, so it is
				// only hidden and disposed.
				if (this.asciiEditorControl != null) 
				{
					this.asciiEditorControl.InsertValue -= new AsciiEditorControl.InsertValueEventHandler(asciiEditorControl_InsertValue);
					this.asciiEditorControl.Hide();
					this.asciiEditorControl.Dispose();
					this.asciiEditorControl = null;
				}
				if (this.streamHelp != null) 
				{
					this.streamHelp.Hide();
					this.streamHelp.Dispose();
					this.streamHelp = null;
				}
				if (this.weightEditor != null) 
				{
					this.weightEditor.InsertToken -= new WeightEditorControl.InsertTokenEventHandler(weightEditorControl_InsertToken);
					this.weightEditor.Hide();
					this.weightEditor.Dispose();
					this.weightEditor = null;
				}
				if (this.bitEditor != null) 
				{
					this.bitEditor.InsertToken -= new BitEditorControl.InsertTokenEventHandler(bitEditorControl_InsertToken);
					this.bitEditor.Hide();
					this.bitEditor.Dispose();
					this.bitEditor = null;
				}
			}
		}

		/// <summary>
		/// Uses the caption up to and including the first '&gt;' as the token, so "&lt;PG&gt; Gross
		/// Polarity" inserts "&lt;PG&gt;". A caption without '&gt;' inserts nothing, but focus
		/// still returns to txtFormat.
		/// </summary>
		private void ChildMenuItem_Click(object sender, EventArgs e)
		{
			var mItem = (MenuItem)sender;
			var index = mItem.Text.IndexOf(">", 0);
			if(index >= 0)
			{
				this.InsertToken(mItem.Text.Substring(0,index+1));
			}
			this.txtFormat.Focus();
		}

		/// <summary>
		/// Codes 13 and 10 become the named &lt;CR&gt; and &lt;LF&gt; tokens. Any other code
		/// becomes a three-digit decimal token, so 9 gives "&lt;009&gt;" and 200 gives
		/// "&lt;200&gt;".
		/// </summary>
		private void asciiEditorControl_InsertValue(object sender, AsciiEditorControl.InsertValueEventArgs args)
		{
			if(args.asciiValue == 13)
				this.InsertToken("<CR>");
			else if(args.asciiValue == 10)
				this.InsertToken("<LF>");
			else
				this.InsertToken(string.Format("<{0:000}>",args.asciiValue));

			this.txtFormat.Focus();
		}

		private void weightEditorControl_InsertToken(object sender, WeightEditorControl.InsertTokenEventArgs args)
		{
			this.InsertToken(args.weightToken);
			this.txtFormat.Focus();
		}

		private void bitEditorControl_InsertToken(object sender, BitEditorControl.InsertTokenEventArgs args)
		{
			this.InsertToken(args.bitToken);
			this.txtFormat.Focus();
		}

		private void tabSections_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.tabSections.SelectedIndex == 2)
			{
				this.txtFormat.Focus();
			}
		}

		#endregion

		#region IChildPrint Member Methods

		/// <summary>
		/// The printout comes entirely from _streamData; nothing shown in the controls is added to
		/// it.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			return ((IChildPrint)this._streamData).GetPrintData(pc);
		}

		#endregion

		#region IChildSync Member Methods

		/// <summary>
		/// Pulls the values into _streamData, then refreshes the controls. The pull's own result is
		/// returned, whatever LoadData shows.
		/// </summary>
		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			var result = this._streamData.GetFromIndicator(indicatorComm);
			LoadData();
			return result;
		}

        /// <summary>
        /// Passed to SendToIndicator as the error callback; the command text is ignored and false
        /// is returned for every command.
        /// </summary>
        private bool DownloadScreenErrHandler(string Command)
        {
            return false; // Don't handle any Errors
        }

        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            return this._streamData.SendToIndicator(indicatorComm, DownloadScreenErrHandler);
        }

		#endregion
		
		#region IChildView Member Methods

		/// <summary>
		/// ControllerGraphics removes and disposes the text view and shows the tabs again. Any
		/// other view builds a RichTextBox filled from GetTextViewData, but only when none exists,
		/// so its text is not refreshed until the view has gone back to graphics. Layout is
		/// suspended for the swap and resumed with a full layout pass.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{			
			this.SuspendLayout();

			if (newView == ChildViewType.ControllerGraphics)
			{	// Switch to Normal Screen
				if (this.m_rtfTextView != null)
				{
					this.m_rtfTextView.Visible = false;
					this.panel2.Controls.Remove(this.m_rtfTextView);
					this.m_rtfTextView.Dispose();
					this.m_rtfTextView = null;
				}
				this.tabSections.Visible = true;
			}
			else if (this.m_rtfTextView == null)
			{	// Switch to Text Screen
				this.tabSections.Visible = false;
		
				// Create new TextBox and add to Panel
				this.m_rtfTextView = new System.Windows.Forms.RichTextBox();
				this.m_rtfTextView.Dock = System.Windows.Forms.DockStyle.Fill;
				this.m_rtfTextView.BorderStyle = System.Windows.Forms.BorderStyle.None;
				this.panel2.Controls.Add(this.m_rtfTextView);

				var data = this._streamData.GetTextViewData();
				
				this.m_rtfTextView.Text = data;
				
				// Set the textbox based on the Current Colours
				this.m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
	
				this.m_rtfTextView.Visible = true;
			}
	
			this.ResumeLayout(true);
		}

		#endregion

		#region IReloadDefaults Member Methods
		/// <summary>
		/// Resets _streamData to its defaults, then reloads the controls so they show the reset
		/// values.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)this._streamData).ReloadDefaults();
			LoadData();
		}
		#endregion
		
		#region IClipboard Member Methods

		/// <summary>
		/// Copy and Cut act only when the focused control is a TextBoxBase with a non-empty
		/// selection; otherwise they do nothing.
		/// </summary>
		void IClipboard.Copy()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				var tBox = (TextBoxBase)this.ActiveControl;
				if (tBox.SelectionLength > 0)
					tBox.Copy();
			}
		}

		void IClipboard.Cut()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				var tBox = (TextBoxBase)this.ActiveControl;
				if (tBox.SelectionLength > 0)
					tBox.Cut();
			}
		}

		/// <summary>
		/// Pasting needs both a focused TextBoxBase and text on the clipboard.
		/// </summary>
		void IClipboard.Paste()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				if (Clipboard.ContainsText())
					((TextBoxBase)this.ActiveControl).Paste();
			}
		}

		void IClipboard.Undo()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				var tBox = (TextBoxBase)this.ActiveControl;
				if (tBox.CanUndo)
					tBox.Undo();
			}
		}

		bool IClipboard.CanCopy
		{
			get 
			{
				return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength>0);
			}
		}

		bool IClipboard.CanCut
		{
			get 
			{				
				return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength>0);
			}
		}

		/// <summary>
		/// Reports only whether the clipboard holds text; Paste additionally needs the active
		/// control to be a TextBoxBase.
		/// </summary>
		bool IClipboard.CanPaste
		{
			get 
			{
				return Clipboard.ContainsText();				
			}
		}

		bool IClipboard.CanUndo
		{
			get 
			{
				return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).CanUndo);
			}
		}
		#endregion

		/// <summary>
		/// Maps the selected item's tag to a comm port (#1, #2) or a stream format (SFMT1, SFMT2)
		/// and clears the other field, so later code can tell which target is in force. Any other
		/// non-null tag leaves both fields as they were but still reloads. A change that leaves
		/// nothing selected is ignored.
		/// </summary>
		private void lvwPorts_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.lvwPorts.SelectedItems.Count > 0) 
            {
				var tag = this.lvwPorts.SelectedItems[0].Tag as string;
				if (tag != null)
				{
					if (tag == "#1" || tag == "#2")
					{
						this._selectedPort = this._commPorts.GetCommPort(tag);
                        this._selectedStreamFormat = null;
					}
					else if (tag == "SFMT1" || tag == "SFMT2")
					{
						this._selectedStreamFormat = this._streamFormats.GetStreamFormat(tag);
                        this._selectedPort = null;
					}
					this.LoadData();
				}
            }
		}
        #endregion

		#region Toolbar Methods

		/// <summary>
		/// Builds the polarity, mode and units drop-down menus. Every item goes through
		/// ChildMenuItem_Click, which relies on each caption starting with its token closed by
		/// '&gt;'.
		/// </summary>
		private void InitializeToolbar()
		{
            this.activePolarity = new MenuItem("<P> Active Polarity");
            this.activePolarity.Click += new EventHandler(this.ChildMenuItem_Click);

            this.grossPolarity = new MenuItem("<PG> Gross Polarity");
            this.grossPolarity.Click += new EventHandler(this.ChildMenuItem_Click);

            this.netPolarity = new MenuItem("<PN> Net Polarity");
            this.netPolarity.Click += new EventHandler(this.ChildMenuItem_Click);

            this.tarePolarity = new MenuItem("<PT> Tare Polarity");
            this.tarePolarity.Click += new EventHandler(this.ChildMenuItem_Click);

            this.m_PolarityMenu = new ContextMenu(new MenuItem[]{activePolarity,
																	 grossPolarity,
																	 netPolarity,
																	 tarePolarity});

            this.tbbPolarity.DropDownMenu = this.m_PolarityMenu;

			this.activeMode = new MenuItem("<M> Active Mode");
			this.activeMode.Click += new EventHandler(this.ChildMenuItem_Click);

			this.grossMode = new MenuItem("<MG> Gross Mode");
			this.grossMode.Click += new EventHandler(this.ChildMenuItem_Click);

			this.netMode = new MenuItem("<MN> Net Mode");
			this.netMode.Click += new EventHandler(this.ChildMenuItem_Click);

			this.tareMode = new MenuItem("<MT> Tare Mode");
			this.tareMode.Click += new EventHandler(this.ChildMenuItem_Click);

			this.m_ModeMenu = new ContextMenu(new MenuItem[]{this.activeMode,
																this.grossMode,
																this.netMode,
																this.tareMode});

			this.tbbMode.DropDownMenu = this.m_ModeMenu;

			this.activeUnits = new MenuItem("<U> Active Units");
			this.activeUnits.Click += new EventHandler(this.ChildMenuItem_Click);

			this.primaryUnits = new MenuItem("<UP> Primary Units");
			this.primaryUnits.Click += new EventHandler(this.ChildMenuItem_Click);

			this.secondaryUnits = new MenuItem("<US> Secondary Units");
			this.secondaryUnits.Click += new EventHandler(this.ChildMenuItem_Click);

			this.tertiaryUnits = new MenuItem("<UT> Tertiary Units");
			this.tertiaryUnits.Click += new EventHandler(this.ChildMenuItem_Click);

			this.m_UnitsMenu = new ContextMenu(new MenuItem[]{this.activeUnits,
																this.primaryUnits,
																this.secondaryUnits,
																this.tertiaryUnits});

			this.tbbUnits.DropDownMenu = this.m_UnitsMenu;
		}

		/// <summary>
		/// Dispatches on the button's position in toolBar1.Buttons, not its identity, so reordering
		/// the buttons changes what each one does; any index without a case does nothing. The
		/// editor buttons pass None first so that the previous panel is disposed before the new one
		/// is built.
		/// </summary>
		private void toolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			switch(this.toolBar1.Buttons.IndexOf(e.Button))
			{
				case 0:			// Polarity
					this.InsertToken("<P>");
					break;
				case 1:	// Units
					this.InsertToken("<U>");
					break;
				case 2:	// Mode
					this.InsertToken("<M>");
					break;
				case 3:			// Status
					this.InsertToken("<S>");
					break;
				case 4:			// Bits
					this.ChildController(ChildEditorStates.None);
					this.ChildController(ChildEditorStates.Bits);
					break;
				case 5:			// Weight
					this.ChildController(ChildEditorStates.None);
					this.ChildController(ChildEditorStates.Weight);
					break;
				case 6:			// Checkweigh
					this.InsertToken("<CW>");
					break;
				case 7:			// CR
					this.InsertToken("<CR>");
					break;
				case 8:			// LF
					this.InsertToken("<LF>");
					break;
				case 9:			// ASCII
					this.ChildController(ChildEditorStates.None);
					this.ChildController(ChildEditorStates.Ascii);
					break;
				case 11:		// Help
					this.ChildController(ChildEditorStates.None);
					this.ChildController(ChildEditorStates.Help);
					break;
			}
		}

		/// <summary>
		/// Replaces the current selection in txtFormat, or inserts at the caret when nothing is
		/// selected. The resulting TextChanged writes the new format back to its target.
		/// </summary>
		private void InsertToken(string token)
		{
			this.txtFormat.SelectedText = token;						
		}

		#endregion

        #region Other Events
        /// <summary>
        /// Copies the selected saved format into _streamData and into the target named by
        /// SelectedPortTag: the selected comm port, or the client or server key on
        /// _ethernetTCPData. It then reloads the controls. Nothing happens while no saved list
        /// exists. A null or unknown tag skips the copy but still reloads and shows the loaded
        /// message.
        /// </summary>
        private void btnLoadFormat_Click(object sender, System.EventArgs e)
		{
			if (this._userStreams != null)
			{
				if (this.lstFormats.SelectedIndex != -1)
				{
					var index = this.lstFormats.SelectedIndex;
					if (index >=0)
					{
                        switch (this.SelectedPortTag())
                        {
                            case "#1":
                            case "#2":
                                this._userStreams[index].SetStreamData(this._streamData, this._selectedPort);
                                break;
                            case "SFMT1":
                                this._userStreams[index].SetStreamData(this._streamData, this._ethernetTCPData, "ETH.CLIENT.SFMT");
                                break;
                            case "SFMT2":
                                this._userStreams[index].SetStreamData(this._streamData, this._ethernetTCPData, "ETH.SERVER.SFMT");
                                break;
                        }
						LoadData();
						MessageBox.Show(this, "'" + this.lstFormats.SelectedItem.ToString() + "' stream format loaded.");
					}
					else
						MessageBox.Show(this, "Unable to locate the correct stored format");
				}
				else
					MessageBox.Show(this, "Please select a format from the list and try again.");
			}
		}

		/// <summary>
		/// The name is taken before removal for the message. After saving, the list is re-read from
		/// the file, so lstFormats shows what was actually stored.
		/// </summary>
		private void btnDeleteFormat_Click(object sender, System.EventArgs e)
		{
			if (this._userStreams != null)
			{
				if (this.lstFormats.SelectedIndex != -1)
				{
					var index = this.lstFormats.SelectedIndex;
					if (index >=0)
					{
						var name = this._userStreams[index].ToString();
						this._userStreams.RemoveAt(index);
						SaveUserStreams();
						LoadUserStreams();
						MessageBox.Show(this, "'" + name + "' stream format deleted.");
					}
					else
						MessageBox.Show(this, "Unable to locate the correct stored format");
				}
				else
					MessageBox.Show(this, "Please select a format from the list and try again.");
			}
		}

		/// <summary>
		/// Overwrites the selected saved entry with the current values and target, refreshes the
		/// list so a changed ToString appears, and saves. With no list at all, it falls through to
		/// Save As.
		/// </summary>
		private void btnSaveFormat_Click(object sender, System.EventArgs e)
		{
			if (this._userStreams != null)
			{
				if (this.lstFormats.SelectedIndex != -1)
				{
					var index = this.lstFormats.SelectedIndex;
					if (index >=0)
					{
                        switch (this.SelectedPortTag())
                        {
                            case "#1":
                            case "#2":
                                this._userStreams[index].Update(this._streamData, _selectedPort);
                                break;
                            case "SFMT1":
                                this._userStreams[index].Update(this._streamData, _ethernetTCPData, "ETH.CLIENT.SFMT");
                                break;
                            case "SFMT2":
                                this._userStreams[index].Update(this._streamData, _ethernetTCPData, "ETH.SERVER.SFMT");
                                break;
                        }
					    this.lstFormats.Items.Clear();
                        this.lstFormats.Items.AddRange(this._userStreams.ToArray());
						SaveUserStreams();
					}
					else
						MessageBox.Show(this, "Unable to locate the correct stored format");
				}
				else
					MessageBox.Show(this, "Please select a format from the list and try again.");
			}
			else
				btnSaveFormatAs_Click(null, new EventArgs());
		}

		/// <summary>
		/// Creates the list on first use, then asks for a name; an empty string aborts without
		/// changes. Names are not compared, so an existing name is added again as a second entry.
		/// An unknown tag falls back to the comm port constructor with whatever _selectedPort
		/// holds.
		/// </summary>
		private void btnSaveFormatAs_Click(object sender, System.EventArgs e)
		{
			if (this._userStreams == null)
				this._userStreams = new CustomStreams();

            var instanceName = EVTADOR.Revolution.Library.InputBox.Show(this, "Save Stream Format As", "Enter a name for the new format.", string.Empty);
            if (instanceName != string.Empty)
            {
                UserStream newStream;
                switch (this.SelectedPortTag())
                {
                    case "#1":
                    case "#2":
                        newStream = new UserStream(instanceName, this._streamData, this._selectedPort);
                        break;
                    case "SFMT1":
                        newStream = new UserStream(instanceName, this._streamData, this._ethernetTCPData, "ETH.CLIENT.SFMT");
                        break;
                    case "SFMT2":
                        newStream = new UserStream(instanceName, this._streamData, this._ethernetTCPData, "ETH.SERVER.SFMT");
                        break;
                    default:
                        newStream = new UserStream(instanceName, this._streamData, this._selectedPort);
                        break;
                }
                this._userStreams.Add(newStream);			
			    this.lstFormats.Items.Clear();
                this.lstFormats.Items.AddRange(this._userStreams.ToArray());
			    this.SaveUserStreams();
            }
		}

		/// <summary>
		/// Raised by AppSettings; copies the tile image settings onto the title label again.
		/// </summary>
		private void SettingsChanged(object sender, System.EventArgs e)
		{
			this.lblTitle.TileImage = this._settings.TileBackgrounds;
			this.lblTitle.TileImageIndex = this._settings.TileImageIndex;
		}		
		#endregion

		#region Text Handling Methods

		/// <summary>
		/// Refills a ListBox or ComboBox with the parameter list's human-readable values, inside
		/// BeginUpdate and EndUpdate. Any other control type throws an ApplicationException.
		/// </summary>
		private void LoadListControl(ListControl listControl, SerialCommandList command)
		{
			if(listControl is ListBox)
			{
				var listBox = listControl as ListBox;
				listBox.BeginUpdate();
				listBox.Items.Clear();
				listBox.Items.AddRange(command.ParameterList.HumanReadableArray);
				listBox.EndUpdate();
			}
			else if(listControl is ComboBox)
			{
				var comboBox = listControl as ComboBox;
				comboBox.BeginUpdate();
				comboBox.Items.Clear();
				comboBox.Items.AddRange(command.ParameterList.HumanReadableArray);
				comboBox.EndUpdate();
			}
			else
				throw new ApplicationException("Control type must be a listbox or combobox");
		}
		
		/// <summary>
		/// Prefers the live selection in lvwPorts. With nothing selected, it falls back to the
		/// remembered stream format's suffix, then the remembered port's, and finally null. Callers
		/// switch on the result, so null matches none of their cases.
		/// </summary>
		private string SelectedPortTag()
		{
			if (this.lvwPorts.SelectedItems.Count > 0)
				return this.lvwPorts.SelectedItems[0].Tag as string;
			if (this._selectedStreamFormat != null)
				return this._selectedStreamFormat.CommandSuffix;
			return this._selectedPort != null ? this._selectedPort.CommandSuffix : null;
		}

		/// <summary>
		/// Returns at once until _streamData exists and a port or stream format has been chosen. It
		/// fills the STR.* boxes, then the format text from EDP.SFMT or the matching Ethernet key,
		/// then the polarity combos. _isLoading is set around all of this so the handlers ignore
		/// these programmatic changes.
		/// </summary>
		private void LoadData()
		{
			if (this._streamData == null || (this._selectedPort == null && this._selectedStreamFormat == null)) return;
				
			this._isLoading = true;

			this.txtPrimaryUnits.Text = this._streamData["STR.PRI"].ToString();

			this.txtAlternate1Units.Text = this._streamData["STR.SEC"].ToString();
			
			this.txtGross.Text = this._streamData["STR.GROSS"].ToString();

			this.txtNet.Text = this._streamData["STR.NET"].ToString();

			this.txtTare.Text = this._streamData["STR.TARE"].ToString();
			
			this.txtOK.Text = this._streamData["STR.OK"].ToString();

			this.txtInvalid.Text = this._streamData["STR.INVALID"].ToString();
			
			this.txtMotion.Text = this._streamData["STR.MOTION"].ToString();

			this.txtRange.Text = this._streamData["STR.RANGE"].ToString();

            this.txtCenterOfZero.Text = this._streamData["STR.ZERO"].ToString();

		    var tag = this.SelectedPortTag();
		    switch (tag)
		    {
                case "#1":
                case "#2":
                    this.txtFormat.Text = this._selectedPort["EDP.SFMT"].ToString();
                    break;
                case "SFMT1":
		            this.txtFormat.Text = this._ethernetTCPData["ETH.CLIENT.SFMT"].ToString();
		            break;
                case "SFMT2":
                    this.txtFormat.Text = this._ethernetTCPData["ETH.SERVER.SFMT"].ToString();
		        break;
		    }
            // If the format string is too long to see we want to scroll to the right
		    this.txtFormat.SelectionStart = this.txtFormat.Text.Length;

			// Each combo is refilled from its parameter's list and then matched by exact text.
			// FindStringExact returns -1 when the stored value's text is missing from the list,
			// which leaves nothing selected.
			this.LoadListControl(cboPositivePolarity, (SerialCommandList)this._streamData["STR.POS"]);
			cboPositivePolarity.SelectedIndex = cboPositivePolarity.FindStringExact(this._streamData["STR.POS"].ToString());
			
			this.LoadListControl(cboNegativePolarity, (SerialCommandList)this._streamData["STR.NEG"]);			
			cboNegativePolarity.SelectedIndex = cboNegativePolarity.FindStringExact(this._streamData["STR.NEG"].ToString());

			this._isLoading = false;
		}

		#endregion

		#region Custom Stream Control Events

		/// <summary>
		/// With a stream format selected, the text goes to the Ethernet server (SFMT2) or client
		/// key; otherwise it goes to the selected comm port's EDP.SFMT. A throwing setter means the
		/// text was rejected, so the box is reset to the stored value and fully selected. That
		/// reset fires this handler again, which writes the stored value back.
		/// </summary>
		private void txtFormat_TextChanged(object sender, System.EventArgs e)
		{
			if(!this._isLoading)
			{
				try
				{
                    if (this._selectedStreamFormat != null && this._selectedStreamFormat.CommandSuffix == "SFMT2")
                        this._ethernetTCPData["ETH.SERVER.SFMT"].Value = this.txtFormat.Text;
                    else if (this._selectedStreamFormat != null && this._selectedStreamFormat.CommandSuffix == "SFMT1")
                        this._ethernetTCPData["ETH.CLIENT.SFMT"].Value = this.txtFormat.Text;
                    else if (this._selectedPort.CommandSuffix == "#1" || this._selectedPort.CommandSuffix == "#2")
                        this._selectedPort["EDP.SFMT"].Value = this.txtFormat.Text;
				}
				catch
				{
                    // If the format is invalid revert to previous value
                    if (this._selectedStreamFormat != null)
                        this.txtFormat.Text = this._ethernetTCPData[this._selectedStreamFormat.CommandSuffix == "SFMT2" ? "ETH.SERVER.SFMT" : "ETH.CLIENT.SFMT"].ToString();
                    else
                        this.txtFormat.Text = this._selectedPort["EDP.SFMT"].ToString();
                    this.txtFormat.SelectAll();
				}
			}
		}

		/// <summary>
		/// Writes the text straight to its STR parameter on every keystroke. A throwing setter
		/// shows "Invalid Entry" through errorProvider1 and leaves the last accepted value stored;
		/// a success clears the mark.
		/// </summary>
		private void txtPrimaryUnits_TextChanged(object sender, System.EventArgs e)
		{
			if(!this._isLoading)
			{
				try
				{
					this._streamData["STR.PRI"].Value = this.txtPrimaryUnits.Text;
					this.errorProvider1.SetError(this.txtPrimaryUnits, string.Empty);
				}
				catch
				{
					this.errorProvider1.SetError(this.txtPrimaryUnits, "Invalid Entry");
				}
			}
		}

		/// <summary>
		/// Same write-or-flag pattern as the primary units box, applied to STR.SEC.
		/// </summary>
		private void txtAlternate1Units_TextChanged(object sender, System.EventArgs e)
		{
			if(!this._isLoading)
			{
				try
				{
					this._streamData["STR.SEC"].Value = this.txtAlternate1Units.Text;
					this.errorProvider1.SetError(this.txtAlternate1Units, string.Empty);
				}
				catch
				{
					this.errorProvider1.SetError(this.txtAlternate1Units, "Invalid Entry");
				}
			}
		}

		/// <summary>
		/// Same pattern for STR.GROSS; a rejected value keeps the previous one and only flags the
		/// box.
		/// </summary>
		private void txtGross_TextChanged(object sender, System.EventArgs e)
		{
			if(!this._isLoading)
			{
				try
				{
					this._streamData["STR.GROSS"].Value = this.txtGross.Text;
					this.errorProvider1.SetError(this.txtGross, string.Empty);
				}
				catch
				{
					this.errorProvider1.SetError(this.txtGross, "Invalid Entry");
				}
			}
		}

		private void txtNet_TextChanged(object sender, System.EventArgs e)
		{
			if(!this._isLoading)
			{
				try
				{
					this._streamData["STR.NET"].Value = this.txtNet.Text;
					this.errorProvider1.SetError(this.txtNet, string.Empty);
				}
				catch
				{
					this.errorProvider1.SetError(this.txtNet, "Invalid Entry");
				}
			}
		}

		private void txtTare_TextChanged(object sender, System.EventArgs e)
		{
			if(!this._isLoading)
			{
				try
				{
					this._streamData["STR.TARE"].Value = this.txtTare.Text;
					this.errorProvider1.SetError(this.txtTare, string.Empty);
				}
				catch
				{
					this.errorProvider1.SetError(this.txtTare, "Invalid Entry");
				}
			}
		}

		/// <summary>
		/// Same pattern for STR.INVALID; the flag stays until a later keystroke is accepted or the
		/// box is left.
		/// </summary>
		private void txtInvalid_TextChanged(object sender, System.EventArgs e)
		{
			if(!this._isLoading)
			{
				try
				{
					this._streamData["STR.INVALID"].Value = this.txtInvalid.Text;
					this.errorProvider1.SetError(this.txtInvalid, string.Empty);
				}
				catch
				{
					this.errorProvider1.SetError(this.txtInvalid, "Invalid Entry");
				}
			}
		}

		private void txtMotion_TextChanged(object sender, System.EventArgs e)
		{
			if(!this._isLoading)
			{
				try
				{
					this._streamData["STR.MOTION"].Value = this.txtMotion.Text;
					this.errorProvider1.SetError(this.txtMotion, string.Empty);
				}
				catch
				{
					this.errorProvider1.SetError(this.txtMotion, "Invalid Entry");
				}
			}
		}

		private void txtOK_TextChanged(object sender, System.EventArgs e)
		{
			if(!this._isLoading)
			{
				try
				{
					this._streamData["STR.OK"].Value = this.txtOK.Text;
					this.errorProvider1.SetError(this.txtOK, string.Empty);
				}
				catch
				{
					this.errorProvider1.SetError(this.txtOK, "Invalid Entry");
				}
			}
		}

		private void txtRange_TextChanged(object sender, System.EventArgs e)
		{
			if(!this._isLoading)
			{
				try
				{
					this._streamData["STR.RANGE"].Value = this.txtRange.Text;
					this.errorProvider1.SetError(this.txtRange, string.Empty);
				}
				catch
				{
					this.errorProvider1.SetError(this.txtRange, "Invalid Entry");
				}
			}
		}

		/// <summary>
		/// The polarity combos write the selected text with no error handling, unlike the text
		/// boxes, because their choices come from the parameter's own list.
		/// </summary>
		private void cboPositivePolarity_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!this._isLoading)
				this._streamData["STR.POS"].Value = this.cboPositivePolarity.Text;
		}

		private void cboNegativePolarity_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!this._isLoading)
				this._streamData["STR.NEG"].Value = this.cboNegativePolarity.Text;
		}

        /// <summary>
        /// Same write-or-flag pattern as the other text boxes, applied to STR.ZERO.
        /// </summary>
        private void txtCenterOfZero_TextChanged(object sender, EventArgs e)
        {
          if (!_isLoading)
          {
            try
            {
              _streamData["STR.ZERO"].Value = txtCenterOfZero.Text;
              errorProvider1.SetError(txtCenterOfZero, String.Empty);
            }
            catch
            {
              errorProvider1.SetError(txtCenterOfZero, "Invalid Entry");
            }
          }
        }

		#endregion

		#region Undo, Cut, Copy, Paste Handling

		/// <summary>
		/// Enter is marked handled in KeyDown, KeyPress and KeyUp, so it adds no character to the
		/// format text; line ends must be entered as &lt;CR&gt; or &lt;LF&gt; tokens.
		/// </summary>
		private void txtFormat_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar=='\r') e.Handled=true;
		}

		private void txtFormat_KeyUp(object sender, KeyEventArgs e)
		{
			if ((e.KeyCode == Keys.Enter)||(e.KeyCode == Keys.Return)) e.Handled=true;
		}

		private void txtFormat_KeyDown(object sender, KeyEventArgs e)
		{
			if ((e.KeyCode == Keys.Enter)||(e.KeyCode == Keys.Return)) e.Handled=true;
		}

		/// <summary>
		/// On leaving, the box is reset to the stored value. Setting Text fires TextChanged, which
		/// writes that accepted value back and clears any "Invalid Entry" mark.
		/// </summary>
		private void txtAlternate1Units_Leave(object sender, System.EventArgs e)
		{
			txtAlternate1Units.Text = this._streamData["STR.SEC"].ToString();
		}

		/// <summary>
		/// Same reset on leave for STR.PRI, so a rejected edit never stays visible after focus
		/// moves on.
		/// </summary>
		private void txtPrimaryUnits_Leave(object sender, System.EventArgs e)
		{
			txtPrimaryUnits.Text = this._streamData["STR.PRI"].ToString();
		}

		private void txtGross_Leave(object sender, System.EventArgs e)
		{
			txtGross.Text = this._streamData["STR.GROSS"].ToString();
		}

		private void txtNet_Leave(object sender, System.EventArgs e)
		{
			txtNet.Text =  this._streamData["STR.NET"].ToString();
		}

		private void txtTare_Leave(object sender, System.EventArgs e)
		{
			txtTare.Text = this._streamData["STR.TARE"].ToString();
		}

		private void txtInvalid_Leave(object sender, System.EventArgs e)
		{
			txtInvalid.Text = this._streamData["STR.INVALID"].ToString();
		}

		private void txtMotion_Leave(object sender, System.EventArgs e)
		{
			txtMotion.Text = this._streamData["STR.MOTION"].ToString();
		}

		private void txtOK_Leave(object sender, System.EventArgs e)
		{
			txtOK.Text = this._streamData["STR.OK"].ToString();
		}

        private void txtRange_Leave(object sender, System.EventArgs e)
        {
          txtRange.Text = this._streamData["STR.RANGE"].ToString();
        }

        /// <summary>
        /// Same reset on leave for STR.ZERO.
        /// </summary>
        private void txtCenterOfZero_Leave(object sender, EventArgs e)
        {
          txtCenterOfZero.Text = _streamData["STR.ZERO"].ToString();
        }

		#endregion
	}
}
#pragma warning restore 0108
