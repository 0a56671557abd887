/*
 * Edits the stream output settings of the indicator passed to the constructor: one format string
 * for each output (serial ports from CommPorts, Ethernet client and server from EthernetTcp), plus
 * the shared STR.* values and the polarity choices held in StreamData. Picking an entry in
 * lvwPorts sets either m_selectedPort or m_selectedStreamFormat. LoadData then copies the stored
 * values into the controls while m_isLoading is set, and the TextChanged and SelectedIndexChanged
 * handlers write user edits back into the same objects. Toolbar buttons, drop-down menu items and
 * pop-up child editors insert tokens at the caret of txtFormat. Named user formats live in a
 * CustomStreams list, saved as XML under common application data, and can be applied to or
 * captured from the selected output.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev882d.v1.Stream
{
	public partial class StreamControl : System.Windows.Forms.UserControl, Interfaces.IChildPrint, Interfaces.IChildView, Interfaces.IReloadDefaults, Interfaces.IClipboard, Interfaces.IChildSync
	{
		/// <summary>
		/// Joined to Application.CommonAppDataPath (with a trailing slash added) for both loading
		/// and saving. LoadUserStreams also looks for it under Support.AppPath as a seed copy.
		/// </summary>
		private const string USER_STREAM_FILENAME = "streams880.dat";


		/// <summary>
		/// Receives the ArrayList produced by the binary fallback in LoadUserStreams, which then
		/// wraps it in a new CustomStreams.
		/// </summary>
		private System.Collections.ArrayList m_loadedStreams = null;

		private System.Windows.Forms.RichTextBox m_rtfTextView = null;

		/// <summary>
		/// Created in the constructor. Its SettingsChanged event refreshes the title tile image.
		/// </summary>
		private readonly AppSettings m_settings;
		private EVTADOR.Revolution.Library.AsciiEditorControl asciiEditorControl;
		private StreamHelpControl streamHelp;
		private WeightEditorControl weightEditor;
		private BitEditorControl bitEditor;

		private readonly Communications.CommPortCollection m_commPorts;
		private readonly Network.EthernetTcpData m_ethernetTcpData;
		/// <summary>
		/// Exactly one of m_selectedPort and m_selectedStreamFormat is set by
		/// lvwPorts_SelectedIndexChanged, which nulls the other. LoadData returns early while both
		/// are null.
		/// </summary>
		private Communications.CommPort m_selectedPort;

		private readonly StreamData m_streamData;
		private readonly Communications.StreamFormatCollection m_streamFormats;
		private Communications.StreamFormat m_selectedStreamFormat;

		/// <summary>
		/// True while LoadData pushes stored values into the controls, so their change handlers do
		/// not write those same values straight back into the data objects.
		/// </summary>
		private bool m_isLoading;
		/// <summary>
		/// Stays null until a file loads or Save As creates a list. Delete, Load and Save test for
		/// null before indexing it.
		/// </summary>
		private CustomStreams m_userStreams = null;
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
		internal System.Windows.Forms.Label label9;
		internal System.Windows.Forms.Label label10;
		internal System.Windows.Forms.Label label11;
		private System.Windows.Forms.Panel editorToolbarPanel;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBarButton tbbCR;
		private System.Windows.Forms.ToolBarButton tbbLF;
		private System.Windows.Forms.ToolBarButton tbbASCII;
		private System.Windows.Forms.TextBox txtFormat;
		private System.Windows.Forms.TextBox txtRange;
		private System.Windows.Forms.TextBox txtOK;
		private System.Windows.Forms.TextBox txtInvalid;
		private EVTADOR.Revolution.Library.SeparatorLine seperatorLine1;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.ImageList imageList2;
		internal System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox txtCenterOfZero;


		private System.Windows.Forms.Panel panel3;
		internal System.Windows.Forms.Splitter splVSplitter;
		internal System.Windows.Forms.ListView lvwPorts;
		private System.Windows.Forms.ToolBarButton tbbRate;
		private System.Windows.Forms.ToolBarButton tbbSpeed;
		private System.Windows.Forms.ToolBarButton tbbLoad;
		private System.Windows.Forms.ToolBarButton tbbMasterTotal;
		private System.Windows.Forms.ToolBarButton tbbDate;
		private System.Windows.Forms.ToolBarButton tbbSpace;
		private System.Windows.Forms.ToolBarButton tbbNewLine;
		private System.Windows.Forms.ToolBarButton tbbEvent;
		private System.Windows.Forms.ToolBarButton tbbFormFeed;


		/// <summary>
		/// The indicator supplies every data object this control edits; nothing is copied, so edits
		/// here change the indicator's own StreamData, CommPorts and EthernetTcp.
		/// </summary>
		public StreamControl(Indicator indicator)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Subscribe to changes in the application settings.
		    m_settings = AppSettings.Create();
		    // InitializeComponent must run first, because this handler and the next two lines
		    // touch lblTitle.
		    m_settings.SettingsChanged += SettingsChanged;

		    lblTitle.TileImage = m_settings.TileBackgrounds;
		    lblTitle.TileImageIndex = m_settings.TileImageIndex;

			// Attaches the drop-down token menus to toolbar buttons created by
			// InitializeComponent. ChildController(None) finds no editors yet, so it removes
			// nothing.
			InitializeToolbar();
			ChildController(ChildEditorStates.None);

			// Initialize member variables.
			m_streamData = indicator.StreamData;

			// These readonly references must be set before LoadPortsList, which walks
			// m_streamFormats and m_commPorts.
			m_commPorts = indicator.CommPorts;
			m_streamFormats = indicator.StreamFormats;
			m_ethernetTcpData = indicator.EthernetTcp;

			// Order matters. The port list must exist and have a selection before LoadData reads
			// lvwPorts.SelectedItems, and LoadUserStreams fills lstFormats independently.
			LoadPortsList();
			LoadUserStreams();
			LoadData();
		}

		string Interfaces.IChildPrint.GetPrintData(Interfaces.IPrintController pc)
		{
			// Printing is delegated to StreamData through its own IChildPrint implementation.
			return ((Interfaces.IChildPrint)m_streamData).GetPrintData(pc);
		}

		bool Interfaces.IChildSync.GetFromIndicator(Interfaces.IIndicatorComm indicatorComm)
		{
			// Pulls the values from the indicator, then refreshes the controls whatever the
			// result, and returns the result after the refresh.
			bool result = m_streamData.GetFromIndicator(indicatorComm);
			LoadData();
			return result;
		}

		bool Interfaces.IChildSync.SendToIndicator(Interfaces.IIndicatorComm indicatorComm)
		{
			// DownloadScreenErrHandler is passed as the per-command error callback; it returns
			// false for any command.
			return m_streamData.SendToIndicator(indicatorComm, DownloadScreenErrHandler);
		}

		/// <summary>
		/// Switches between the tabbed editor and a plain text dump. The RichTextBox is created
		/// lazily and disposed on the way back.
		/// </summary>
		void Interfaces.IChildView.SetView(Interfaces.ChildViewType newView)
		{
			// Layout is suspended so removing or adding the docked text box and toggling the tabs
			// happen in one layout pass. ResumeLayout(true) then performs that pass.
			SuspendLayout();

			// Any value other than ControllerGraphics is treated as the text view.
			if (newView == Interfaces.ChildViewType.ControllerGraphics)
			{
				if (m_rtfTextView != null)
				{
					m_rtfTextView.Visible = false;
					panel3.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}
				tabSections.Visible = true;
			}
			else // Interfaces.ChildViewType.TextView == newView
			{
				// The text is read from StreamData only when the box is created. Asking for the
				// text view again while it is already shown keeps the first snapshot rather than
				// re-reading.
				if (m_rtfTextView == null)
				{
					tabSections.Visible = false;
					m_rtfTextView = new System.Windows.Forms.RichTextBox();
					// 
					// m_rtfTextView
					// 
					m_rtfTextView.Dock = System.Windows.Forms.DockStyle.Fill;
					m_rtfTextView.BorderStyle = System.Windows.Forms.BorderStyle.None;
					panel3.Controls.Add(m_rtfTextView);

					string text = m_streamData.GetTextViewData();
					m_rtfTextView.Text = text;

					m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}

			ResumeLayout(true);
		}

		#region IClipboard Members

		void Interfaces.IClipboard.Copy()
		{
			// Clipboard commands act only on the focused control, and only when it is a
			// TextBoxBase. On any other control they do nothing.
			System.Windows.Forms.TextBoxBase box = this.ActiveControl as System.Windows.Forms.TextBoxBase;
			if (box != null && box.SelectionLength > 0)
			{
				box.Copy();
			}
		}

		void Interfaces.IClipboard.Cut()
		{
			System.Windows.Forms.TextBoxBase box = this.ActiveControl as System.Windows.Forms.TextBoxBase;
			if (box != null && box.SelectionLength > 0)
			{
				box.Cut();
			}
		}

		void Interfaces.IClipboard.Paste()
		{
			System.Windows.Forms.TextBoxBase box = this.ActiveControl as System.Windows.Forms.TextBoxBase;
			if (box != null)
			{
				// Paste proceeds only when the clipboard holds text, so non-text clipboard
				// contents are ignored.
				IDataObject iData = System.Windows.Forms.Clipboard.GetDataObject();
				if (iData != null && iData.GetDataPresent(DataFormats.Text))
				{
					box.Paste();
				}
			}
		}

		void Interfaces.IClipboard.Undo()
		{
			System.Windows.Forms.TextBoxBase box = this.ActiveControl as System.Windows.Forms.TextBoxBase;
			if (box != null && box.CanUndo)
			{
				box.Undo();
			}
		}

		bool Interfaces.IClipboard.CanCopy
		{
			get
			{
				System.Windows.Forms.TextBoxBase box = this.ActiveControl as System.Windows.Forms.TextBoxBase;
				return (box != null && box.SelectionLength > 0);
			}
		}

		bool Interfaces.IClipboard.CanCut
		{
			get
			{
				System.Windows.Forms.TextBoxBase box = this.ActiveControl as System.Windows.Forms.TextBoxBase;
				return (box != null && box.SelectionLength > 0);
			}
		}

		bool Interfaces.IClipboard.CanPaste
		{
			get
			{
				// Depends on the clipboard contents alone, not on which control has focus.
				IDataObject iData = System.Windows.Forms.Clipboard.GetDataObject();
				return (iData != null && iData.GetDataPresent(DataFormats.Text));
			}
		}

		bool Interfaces.IClipboard.CanUndo
		{
			get
			{
				System.Windows.Forms.TextBoxBase box = this.ActiveControl as System.Windows.Forms.TextBoxBase;
				return (box != null && box.CanUndo);
			}
		}
		#endregion

		/// <summary>
		/// StreamData resets itself to defaults, then LoadData reloads the controls so they show
		/// the reset values.
		/// </summary>
		void Interfaces.IReloadDefaults.ReloadDefaults()
		{
			((Interfaces.IReloadDefaults)m_streamData).ReloadDefaults();
			LoadData();
		}

		/// <summary>Respond to the event triggered by the asciiEditorControl when it wishes to have its contents 
		///  added to the text being edited in the txtFormat control.</summary>
		private void asciiEditorControl_InsertValue(object sender, EVTADOR.Revolution.Library.AsciiEditorControl.InsertValueEventArgs args)
		{
			// Maps a code from the ASCII editor to a token. 13 becomes "<CR>" and 10 becomes
			// "<LF>"; anything else becomes a three-digit zero-padded value, so 9 gives "<009>"
			// and 65 gives "<065>".
			if (args.asciiValue == 13)
			{
				InsertToken("<CR>");
			}
			else if (args.asciiValue == 10)
			{
				InsertToken("<LF>");
			}
			else
			{
				
				InsertToken(string.Format("<{0:000}>",args.asciiValue));
			}
			
			// Focus goes back to txtFormat so the caret stays where the token went and the next
			// insertion follows it.
			txtFormat.Focus();
		}

		private void bitEditorControl_InsertToken(object sender, BitEditorControl.InsertTokenEventArgs args)
		{
			// The bit editor supplies a ready-made token string, which is inserted as is.
			InsertToken(args.bitToken);
			txtFormat.Focus();
		}

		private void btnDeleteFormat_Click(object sender, EventArgs e)
		{
			if (m_userStreams != null)
			{
				if (lstFormats.SelectedIndex != -1)
				{
					// lstFormats is filled from m_userStreams.ToArray(), so a list index is also
					// the index into m_userStreams. This holds only while both are rebuilt
					// together.
					int index = lstFormats.SelectedIndex;
					if (index >= 0)
					{
						// The name is captured before RemoveAt so the confirmation can still show
						// it.
						string deletedName = m_userStreams[index].ToString();

						m_userStreams.RemoveAt(index);

						// Saves the shortened list to file, then reloads it from that file, which
						// also rebuilds lstFormats.
						SaveUserStreams();
						LoadUserStreams();

						MessageBox.Show(this, "'" + deletedName + "' stream format deleted.");
					}
					else
					{
						MessageBox.Show(this, "Unable to locate the correct stored format");
					}
				}
				else
				{
					MessageBox.Show(this, "Please select a format from the list and try again.");
				}
			}
		}

		private void btnLoadFormat_Click(object sender, EventArgs e)
		{
			if (m_userStreams != null)
			{
				if (lstFormats.SelectedIndex != -1)
				{
					int index = lstFormats.SelectedIndex;

					if (index >= 0)
					{
						if (lvwPorts.SelectedItems.Count == 0)
						{
							MessageBox.Show(this, "Please select a port from the list and try again.");
							return;
						}
						// The selected port's Tag (its CommandSuffix) picks the target. "#1" and
						// "#2" apply the stored format to the selected serial port; "SFMT1" and
						// "SFMT2" apply it to the Ethernet client or server key. Other tags apply
						// nothing, but the refresh and message still follow.
						switch (lvwPorts.SelectedItems[0].Tag as string)
						{
							case "#1":
							case "#2":
								m_userStreams[index].SetStreamData(m_streamData, m_selectedPort);
								break;
							case "SFMT1":
								m_userStreams[index].SetStreamData(m_streamData, m_ethernetTcpData, "ETH.CLIENT.SFMT");
								break;
							case "SFMT2":
								m_userStreams[index].SetStreamData(m_streamData, m_ethernetTcpData, "ETH.SERVER.SFMT");
								break;
						}
						// Refreshes the controls so they show the values just applied from the
						// stored format.
						LoadData();

						MessageBox.Show(this, string.Format("'{0}' stream format loaded.", lstFormats.SelectedItem));
					}
					else
					{
						MessageBox.Show(this, "Unable to locate the correct stored format");
					}
				}
				else
				{
					MessageBox.Show(this, "Please select a format from the list and try again.");
				}
			}
		}

		private void btnSaveFormat_Click(object sender, EventArgs e)
		{
			if (m_userStreams != null)
			{
				if (lstFormats.SelectedIndex != -1)
				{
					int index = lstFormats.SelectedIndex;
					if (index >= 0)
					{
						if (lvwPorts.SelectedItems.Count == 0)
						{
							MessageBox.Show(this, "Please select a port from the list and try again.");
							return;
						}
						// Same Tag dispatch as Load, but in the other direction: it captures the
						// current settings into the existing named entry.
						switch (lvwPorts.SelectedItems[0].Tag as string)
						{
							case "#1":
							case "#2":
								m_userStreams[index].Update(m_streamData, m_selectedPort);
								break;
							case "SFMT1":
								m_userStreams[index].Update(m_streamData, m_ethernetTcpData, "ETH.CLIENT.SFMT");
								break;
							case "SFMT2":
								m_userStreams[index].Update(m_streamData, m_ethernetTcpData, "ETH.SERVER.SFMT");
								break;
						}

                        // The list is rebuilt from m_userStreams so the displayed items stay in
                        // step with the collection before it is written to file.
                        lstFormats.Items.Clear();
						lstFormats.Items.AddRange(m_userStreams.ToArray());

						SaveUserStreams();
					}
					else
					{
						MessageBox.Show(this, "Unable to locate the correct stored format");
					}
				}
				else
				{
					MessageBox.Show(this, "Please select a format from the list and try again.");
				}
			}
			else
			{
				// With no user list at all there is nothing to overwrite, so the click is handled
				// as Save As with a null sender.
				btnSaveFormatAs_Click(null, new EventArgs());
			}
		}

		private void btnSaveFormatAs_Click(object sender, EventArgs e)
		{
			// Creates an empty collection on first use, so the first named format can be saved
			// even when no file was ever loaded.
			if (m_userStreams == null)
			{
				m_userStreams = new CustomStreams();
			}

			if (lvwPorts.SelectedItems.Count == 0)
			{
				MessageBox.Show(this, "Please select a port from the list and try again.");
				return;
			}

			string newName = InputBox.Show(this, "Save Stream Format As", "Enter a name for the new format.", string.Empty);

			// A cancelled or empty name from InputBox.Show saves nothing.
			if (!string.IsNullOrEmpty(newName))
			{
				UserStream newStream;
				switch (lvwPorts.SelectedItems[0].Tag as string)
				{
					case "#1":
					case "#2":
						newStream = new UserStream(newName, m_streamData, m_selectedPort);
						break;
					case "SFMT1":
						newStream = new UserStream(newName, m_streamData, m_ethernetTcpData, "ETH.CLIENT.SFMT");
						break;
					case "SFMT2":
						newStream = new UserStream(newName, m_streamData, m_ethernetTcpData, "ETH.SERVER.SFMT");
						break;
					// An unrecognised Tag is captured as a serial-port format using
					// m_selectedPort.
					default:
						newStream = new UserStream(newName, m_streamData, m_selectedPort);
						break;
				}
				// Appended at the end, so the new entry's index in m_userStreams matches its
				// position in the rebuilt lstFormats.
				m_userStreams.Add(newStream);

                lstFormats.Items.Clear();
				lstFormats.Items.AddRange(m_userStreams.ToArray());

				SaveUserStreams();
			}
		}

		private void cboNegativePolarity_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!m_isLoading)
			{
				// The combo's display text is written as the parameter value; the list holds the
				// human-readable names loaded by LoadListControl.
				m_streamData["STR.NEG"].Value = cboNegativePolarity.Text;
			}
		}

		private void cboPositivePolarity_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!m_isLoading)
			{
				m_streamData["STR.POS"].Value = cboPositivePolarity.Text;
			}
		}

		/// <summary>
		/// Which pop-up editor ChildController creates; None removes every editor that exists.
		/// </summary>
		private enum ChildEditorStates { None, Help, Bits, Ascii, Weight }

		/// <summary>Manages the display of the child controls that make use of document
		///  panel3 -- e.g. the Stream Help control, the ASCII Editor control and the Bit
		///  Editor control.</summary>
		/// <param name="state">The desired state of the document panel3.</param>
		private void ChildController(ChildEditorStates state)
		{
			//Ascii
			if (state == ChildEditorStates.Ascii)
			{
                // Every editor is placed at the same spot on TabPage3. Callers pass None first, as
                // the ASCII toolbar case does, so a new editor never stacks on an old one.
                asciiEditorControl = new AsciiEditorControl()
				{
					Location = new Point(18, 120),
					Size = new Size(440, 264),
					BackColor = Color.Transparent,
					Parent = TabPage3
				};
				TabPage3.Controls.Add(asciiEditorControl);
				asciiEditorControl.InsertValue += new AsciiEditorControl.InsertValueEventHandler(asciiEditorControl_InsertValue);
			}
				//bits
			else if (state == ChildEditorStates.Bits)
			{
				// The help file path comes from the indicator that owns StreamData and is passed
				// to the editor's constructor.
				String helpPath = m_streamData.Indicator.HelpFilePath;
				bitEditor = new BitEditorControl(helpPath)
				{
					Location = new Point(18, 120),
					Size = new Size(440, 264), BackColor = Color.Transparent,
					Parent = TabPage3
				};
                TabPage3.Controls.Add(bitEditor);
			    bitEditor.InsertToken += new BitEditorControl.InsertTokenEventHandler(bitEditorControl_InsertToken);
			}
				//Help
			else if (state == ChildEditorStates.Help)
			{
                streamHelp = new StreamHelpControl
				{
					Location = new Point(18, 120),
					Size = new Size(440, 264),
					BackColor = Color.Transparent,
					Parent = TabPage3
				};
                TabPage3.Controls.Add(streamHelp);
			}
				//Weights
			else if (state == ChildEditorStates.Weight)
			{
				String helpPath = m_streamData.Indicator.HelpFilePath;
				weightEditor = new WeightEditorControl(helpPath)
				{
					Location = new Point(18, 120),
					Size = new Size(440, 264),
					BackColor = Color.Transparent,
					Parent = TabPage3
				};
                TabPage3.Controls.Add(weightEditor);
				weightEditor.InsertToken += new WeightEditorControl.InsertTokenEventHandler(weightEditorControl_InsertToken);
			}
				//none
			else
			{
				// Remove all editors
				if (asciiEditorControl != null)
				{
					// Detaching with a fresh delegate instance works because delegate equality
					// compares target and method. Without it the disposed editor would keep a
					// reference to this control.
					asciiEditorControl.InsertValue -= new AsciiEditorControl.InsertValueEventHandler(asciiEditorControl_InsertValue);
					asciiEditorControl.Hide();
					asciiEditorControl.Dispose();
					asciiEditorControl = null;
				}
				if (streamHelp != null)
				{
					streamHelp.Hide();
					streamHelp.Dispose();
					streamHelp = null;
				}
				if (weightEditor != null)
				{
					weightEditor.InsertToken -= new WeightEditorControl.InsertTokenEventHandler(weightEditorControl_InsertToken);
					weightEditor.Hide();
					weightEditor.Dispose();
					weightEditor = null;
				}
				if (bitEditor != null)
				{
					bitEditor.InsertToken -= new BitEditorControl.InsertTokenEventHandler(bitEditorControl_InsertToken);
					bitEditor.Hide();
					bitEditor.Dispose();
					bitEditor = null;
				}
			}
		}

		private void ChildMenuItem_Click(object sender, System.EventArgs e)
		{
			MenuItem ChildMenuItem = ((MenuItem)sender);
			// Menu texts start with their token, for example "<DT1> Date of Last Totalizer One
			// Clear". Here ">" is found at index 4, so Substring(0, 5) inserts "<DT1>". Text
			// without ">" inserts nothing.
			int nPos = ChildMenuItem.Text.IndexOf(">", 0, StringComparison.Ordinal);
			if (nPos >= 0)
			{
				InsertToken(ChildMenuItem.Text.Substring(0, nPos + 1));
			}
			txtFormat.Focus();
		}


		/// <summary>
		/// Callback for SendToIndicator; it returns false for any command string.
		/// </summary>
		private bool DownloadScreenErrHandler(string command)
		{
			return false;
		}


		private void InitializeToolbar()
		{
			// Each menu caption must begin with the full token in angle brackets, because
			// ChildMenuItem_Click inserts the text up to and including the first ">".
			MenuItem MasterTotalMenu = new MenuItem("<MT> Master Totalizer");
			MasterTotalMenu.Click += new EventHandler(this.ChildMenuItem_Click);
			MenuItem Tot1Menu = new MenuItem("<T1> Totalizer One");
			Tot1Menu.Click += new EventHandler(this.ChildMenuItem_Click);
			MenuItem Tot2Menu = new MenuItem("<T2> Totalizer Two");
			Tot2Menu.Click += new EventHandler(this.ChildMenuItem_Click);
			MenuItem TotUnitsMenu = new MenuItem("<TU> Totalizer Units");
			TotUnitsMenu.Click += new EventHandler(this.ChildMenuItem_Click);
			ContextMenu MasterTotalContextMenu = new ContextMenu(new MenuItem[] { MasterTotalMenu, Tot1Menu, Tot2Menu, TotUnitsMenu });
			tbbMasterTotal.DropDownMenu = MasterTotalContextMenu;

			MenuItem DT1Menu = new MenuItem("<DT1> Date of Last Totalizer One Clear");
			DT1Menu.Click += new EventHandler(this.ChildMenuItem_Click);
			MenuItem TT1Menu = new MenuItem("<TT1> Time of Last Totalizer One Clear");
			TT1Menu.Click += new EventHandler(this.ChildMenuItem_Click);
			MenuItem DT2Menu = new MenuItem("<DT2> Date of Last Totalizer Two Clear");
			DT2Menu.Click += new EventHandler(this.ChildMenuItem_Click);
			MenuItem TT2Menu = new MenuItem("<TT2> Time of Last Totalizer Two Clear");
			TT2Menu.Click += new EventHandler(this.ChildMenuItem_Click);
			ContextMenu DateContextMenu = new ContextMenu(new MenuItem[] { DT1Menu, TT1Menu, DT2Menu, TT2Menu });
			tbbDate.DropDownMenu = DateContextMenu;

			MenuItem SP1 = new MenuItem("<SP1> Multiple Spaces (1-99)");
			SP1.Click += new EventHandler(this.ChildMenuItem_Click);
			ContextMenu SP1ContextMenu = new ContextMenu(new MenuItem[] { SP1 });
			tbbSpace.DropDownMenu = SP1ContextMenu;

			MenuItem NL1 = new MenuItem("<NL1> Multiple New Lines (1-99)");
			NL1.Click += new EventHandler(this.ChildMenuItem_Click);
			ContextMenu NL1ContextMenu = new ContextMenu(new MenuItem[] { NL1 });
			tbbNewLine.DropDownMenu = NL1ContextMenu;

			MenuItem US01 = new MenuItem("<US01> iRite User String (01-99)");
			US01.Click += new EventHandler(this.ChildMenuItem_Click);
			ContextMenu US01mContextMenu = new ContextMenu(new MenuItem[] { US01 });
			tbbEvent.DropDownMenu = US01mContextMenu;

		}

		private void InsertToken(string token)
		{
			// Assigning SelectedText replaces any selected text, or inserts at the caret when
			// nothing is selected. This fires txtFormat_TextChanged, which stores the new format.
			txtFormat.SelectedText = token;
		}

		private void LoadData()
		{
			if (m_streamData == null)
			{
				return;
			}
			// With no port or Ethernet format chosen there is no format string to show, so the
			// controls are left as they are.
			if (m_selectedPort == null && m_selectedStreamFormat == null)
			{
				return;
			}
			m_isLoading = true;

			txtOK.Text = m_streamData["STR.OK"].ToString();
			txtInvalid.Text = m_streamData["STR.INVALID"].ToString();
			txtRange.Text = m_streamData["STR.RANGE"].ToString();
			txtCenterOfZero.Text = m_streamData["STR.ZERO"].ToString();

			// Relies on lvwPorts having a selected item, which is how m_selectedPort or
			// m_selectedStreamFormat got set. The Tag picks whether the format comes from the
			// serial port's EDP.SFMT or one of the Ethernet keys.
			switch (lvwPorts.SelectedItems[0].Tag as string)
			{
				case "#1":
					txtFormat.Text = m_selectedPort["EDP.SFMT"].ToString();
					break;
				case "#2":
					txtFormat.Text = m_selectedPort["EDP.SFMT"].ToString();
					break;
				case "SFMT1":
					txtFormat.Text = m_ethernetTcpData["ETH.CLIENT.SFMT"].ToString();
					break;
				case "SFMT2":
					txtFormat.Text = m_ethernetTcpData["ETH.SERVER.SFMT"].ToString();
					break;
			}
			// Puts the caret at the end so tokens inserted next are appended.
			txtFormat.SelectionStart = txtFormat.Text.Length;

			// The combo is refilled from the parameter's human-readable list, then selected by
			// exact text. FindStringExact returns -1 when the stored text is not in the list,
			// which leaves nothing selected.
			LoadListControl(cboPositivePolarity, (Base.SerialCommandList)m_streamData["STR.POS"]);
			cboPositivePolarity.SelectedIndex = cboPositivePolarity.FindStringExact(m_streamData["STR.POS"].ToString());

			LoadListControl(cboNegativePolarity, (Base.SerialCommandList)m_streamData["STR.NEG"]);
			cboNegativePolarity.SelectedIndex = cboNegativePolarity.FindStringExact(m_streamData["STR.NEG"].ToString());

			// Cleared only after every control is filled, so none of the assignments above were
			// written back by the change handlers.
			m_isLoading = false;
		}

		private void LoadListControl(ListControl listControl, Base.SerialCommandList command)
		{
			// Only a ListBox or a ComboBox can be filled; any other ListControl throws
			// ApplicationException.
			ListBox listbox = listControl as ListBox;
			if (listbox != null)
			{
				// It's a listbox
				listbox.BeginUpdate();
				listbox.Items.Clear();
				listbox.Items.AddRange(command.ParameterList.HumanReadableArray);
				listbox.EndUpdate();
				return;
			}
			ComboBox combobox = listControl as ComboBox;
			if (combobox != null)
			{
				// It's a combobox
				combobox.BeginUpdate();
				combobox.Items.Clear();
				combobox.Items.AddRange(command.ParameterList.HumanReadableArray);
				combobox.EndUpdate();
				return;
			}
			throw new System.ApplicationException("Control type must be a listbox or combobox");
		}

		private void LoadPortsList()
		{
			lvwPorts.BeginUpdate();
			try
			{
				lvwPorts.Items.Clear();
				// Stream formats are listed first, then comm ports. Each item's Tag holds the
				// CommandSuffix that every Tag switch in this control keys on, and the display
				// text is "Serial Port " plus the suffix unless a fixed name below replaces it.
				foreach (Communications.StreamFormat streamFormat in m_streamFormats)
				{
					string displayString = "Serial Port " + streamFormat.CommandSuffix;
					if (streamFormat.CommandSuffix == "SFMT1")
					{
						displayString = "Ethernet Client";
					}
					else if (streamFormat.CommandSuffix == "SFMT2")
					{
						displayString = "Ethernet Server";
					}

					ListViewItem lvwItem = new ListViewItem(displayString, 0);
					lvwItem.Tag = streamFormat.CommandSuffix;

					lvwPorts.Items.Add(lvwItem);
					// An item with suffix "#1" is selected in either loop, giving the control an
					// initial output to show.
					if (streamFormat.CommandSuffix == "#1")
					{
						lvwItem.Selected = true;
					}
				}
				foreach (Communications.CommPort commPort in m_commPorts)
				{
					string displayString = "Serial Port " + commPort.CommandSuffix;
					if (commPort.CommandSuffix == "#1")
					{
						displayString = "COM";
					}
					else if (commPort.CommandSuffix == "#2")
					{
						displayString = "USBCOM";
					}
					ListViewItem lvwItem = new ListViewItem(displayString, 0);
					lvwItem.Tag = commPort.CommandSuffix;

					lvwPorts.Items.Add(lvwItem);
					if (commPort.CommandSuffix == "#1")
					{
						lvwItem.Selected = true;
					}
				}
			}
			finally
			{
				// EndUpdate sits in finally so the list view resumes drawing even if enumerating a
				// collection throws.
				lvwPorts.EndUpdate();
			}
		}


		private void LoadUserStreams()
		{
			#region Local Method: ShowErrorMessageBox
			void ShowErrorMessageBox()
			{
				MessageBox.Show("Unable to load the list of custom stream formats.");
			}
			#endregion

			// Looks in common application data first. If the file is only in the application
			// folder, it is copied across and read from the new location.
			if (System.IO.File.Exists(Support.AddFinalSlash(Application.CommonAppDataPath) + USER_STREAM_FILENAME))
			{
				//Load OK
				try
				{
					using (System.IO.FileStream s = new System.IO.FileStream(Support.AddFinalSlash(Application.CommonAppDataPath) + USER_STREAM_FILENAME, System.IO.FileMode.Open))
					{
						// Try deserializing as XML.
						try
						{
							var serializer = new System.Xml.Serialization.XmlSerializer(typeof(CustomStreams));
							// XML is tried first. If it fails for any reason, the same stream is
							// retried as binary.
							m_userStreams = (CustomStreams)serializer.Deserialize(s);
							s.Close();
						}
						catch // ignore all exceptions and try again with another format.
						{
							// Try deserializing as binary.
							try
							{
								var bformatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
								try
								{
									// Rewinds because the failed XML attempt has already consumed
									// part of the stream.
									s.Seek(0, System.IO.SeekOrigin.Begin);
									bformatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
									// The binder and simple assembly format let the binary data
									// map onto UserStream in this assembly. The result is an
									// ArrayList, wrapped in CustomStreams.
									bformatter.Binder = new StreamFormatFileBinder(typeof(UserStream));
									m_loadedStreams = (System.Collections.ArrayList)bformatter.Deserialize(s);
									s.Close();
									m_userStreams = new CustomStreams(m_loadedStreams);
								}
								catch (Exception ex)
								{
									// A failed binary read is written to Trace only; no message is
									// shown and m_userStreams keeps its previous value.
									Trace.WriteLine(ex.ToString());
								}
							}
							catch (Exception ex)
							{
								Trace.WriteLine(ex.ToString());
								ShowErrorMessageBox();
							}
						}
					}
				}
				catch (Exception ex)
				{
					Trace.WriteLine(ex.ToString());
					ShowErrorMessageBox();
				}
			}
			else if (System.IO.File.Exists(Support.AppPath + USER_STREAM_FILENAME))
			{
				try
				{
					System.IO.File.Copy(Support.AppPath + USER_STREAM_FILENAME, Support.AddFinalSlash(Application.CommonAppDataPath) + USER_STREAM_FILENAME);
					// The recursive call now takes the first branch because the copied file
					// exists. The return skips the list refresh below, which that call has already
					// done.
					LoadUserStreams();
					return;
				}
				catch (Exception ex)
				{
					Trace.WriteLine(ex.ToString());
					ShowErrorMessageBox();
				}
			}

			// lstFormats is touched only when a list exists, so a missing or unreadable file
			// leaves it as it was.
			if (m_userStreams != null)
			{
				lstFormats.Items.Clear();
				lstFormats.Items.AddRange(m_userStreams.ToArray());
			}
		}

		private void lvwPorts_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lvwPorts.SelectedItems.Count > 0)
			{
				string selectedPortName = (lvwPorts.SelectedItems[0].Tag as string);
				if (selectedPortName != null)
				{
					// Serial suffixes select a CommPort and clear the stream format; Ethernet
					// suffixes do the reverse. LoadData then shows the chosen output's format.
					if (selectedPortName == "#1" || selectedPortName == "#2")
					{
						m_selectedPort = m_commPorts.GetCommPort(selectedPortName);
						m_selectedStreamFormat = null;
					}
					else if (selectedPortName == "SFMT1" || selectedPortName == "SFMT2")
					{
						m_selectedStreamFormat = m_streamFormats.GetStreamFormat(selectedPortName);
						m_selectedPort = null;
					}
					LoadData();
				}
			}
		}

		private void SaveUserStreams()
		{
			try
			{
				var serializer = new System.Xml.Serialization.XmlSerializer(typeof(CustomStreams));

				// FileMode.Create overwrites the whole file and always writes XML, so a file first
				// read as binary is rewritten as XML on the next save.
				using (System.IO.FileStream s = new System.IO.FileStream(Support.AddFinalSlash(Application.CommonAppDataPath) + USER_STREAM_FILENAME, System.IO.FileMode.Create))
				{
					serializer.Serialize(s, m_userStreams);
					s.Close();
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString());
				MessageBox.Show("Unable to save the list of custom stream formats.");
			}
		}

        void SettingsChanged(object sender, EventArgs e)
        {
            // Re-applies the same two tile settings the constructor set, so the title follows
            // later changes.
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }

		private void tabSections_SelectedIndexChanged(object sender, EventArgs e)
		{
			//Activate txt format when Format Editor shown
			if (tabSections.SelectedIndex == 2)
			{
				txtFormat.Focus();
			}
		}


		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Dispatches on the button's Name. Every listed case closes any open child editor
			// first, then either inserts its token or, for ASCII, opens the ASCII editor. Buttons
			// not listed do nothing.
			switch (e.Button.Name)
			{
				case "tbbRate":
					ChildController(ChildEditorStates.None);
					InsertToken("<R>");
					break;

				case "tbbLoad":
					ChildController(ChildEditorStates.None);
					InsertToken("<L>");
					break;

				case "tbbSpeed":
					ChildController(ChildEditorStates.None);
					InsertToken("<S>");
					break;

				case "tbbMasterTotal":
					ChildController(ChildEditorStates.None);
					InsertToken("<MT>");
					break;
				case "tbbCR":
					ChildController(ChildEditorStates.None);
					InsertToken("<CR>");
					break;

				case "tbbLF":
					ChildController(ChildEditorStates.None);
					InsertToken("<LF>");
					break;

				case "tbbFormFeed":
					ChildController(ChildEditorStates.None);
					InsertToken("<FF>");
					break;

				case "tbbDate":
					ChildController(ChildEditorStates.None);
					InsertToken("<DT1>");
					break;

				case "tbbSpace":
					ChildController(ChildEditorStates.None);
					InsertToken("<SP>");
					break;

				case "tbbEvent":
					ChildController(ChildEditorStates.None);
					InsertToken("<US01>");
					break;

				case "tbbASCII":
					ChildController(ChildEditorStates.None);
					ChildController(ChildEditorStates.Ascii);
					break;
			}
		}

		private void txtCenterOfZero_Leave(object sender, EventArgs e)
		{
			// Leaving the box replaces its text with the value actually stored. This re-runs the
			// TextChanged handler with that stored value, so rejected input reverts.
			txtCenterOfZero.Text = m_streamData["STR.ZERO"].ToString();
		}

		private void txtCenterOfZero_TextChanged(object sender, EventArgs e)
		{
			if (!m_isLoading)
			{
				try
				{
					// The Value setter throws on input it rejects. The error icon is set on
					// failure and cleared on success, while the last accepted value stays stored.
					m_streamData["STR.ZERO"].Value = txtCenterOfZero.Text;
					errorProvider1.SetError(txtCenterOfZero, string.Empty);
				}
				catch
				{
					errorProvider1.SetError(txtCenterOfZero, "Invalid Entry");
				}
			}
		}

		private void txtFormat_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Return is marked handled at key down, key press and key up, so typing Enter adds no
			// line break to the format. Line breaks are entered as <CR> and <LF> tokens instead.
			if (e.KeyCode == System.Windows.Forms.Keys.Return || e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				e.Handled = true;
			}
		}

		private void txtFormat_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				e.Handled = true;
			}
		}

		private void txtFormat_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Return || e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				e.Handled = true;
			}
		}

		private void txtFormat_TextChanged(object sender, EventArgs e)
		{
			if (!m_isLoading)
			{
				try
				{
					// An Ethernet format selection is checked before the serial port, and the text
					// goes to the matching ETH key or to the port's EDP.SFMT.
					if (m_selectedStreamFormat != null && m_selectedStreamFormat.CommandSuffix == "SFMT2")
					{
						m_ethernetTcpData["ETH.SERVER.SFMT"].Value = txtFormat.Text;
					}
					else if (m_selectedStreamFormat != null && m_selectedStreamFormat.CommandSuffix == "SFMT1")
					{
						m_ethernetTcpData["ETH.CLIENT.SFMT"].Value = txtFormat.Text;
					}
					else if (m_selectedPort.CommandSuffix == "#1" || m_selectedPort.CommandSuffix == "#2")
					{
						m_selectedPort["EDP.SFMT"].Value = txtFormat.Text;
					}
				}
				catch
				{
					// On a rejected format, the text is restored from the stored value and
					// selected. Restoring re-runs this handler with that value.
					if (m_selectedStreamFormat != null && m_selectedStreamFormat.CommandSuffix == "SFMT2")
					{
						txtFormat.Text = m_ethernetTcpData["ETH.SERVER.SFMT"].ToString();
					}
					else if (m_selectedStreamFormat != null && m_selectedStreamFormat.CommandSuffix == "SFMT1")
					{
						txtFormat.Text = m_ethernetTcpData["ETH.CLIENT.SFMT"].ToString();
					}
					else if (m_selectedPort != null)
					{
						txtFormat.Text = m_selectedPort["EDP.SFMT"].ToString();
					}
					txtFormat.SelectAll();
				}
			}
		}

		private void txtInvalid_Leave(object sender, EventArgs e)
		{
			// Same revert-on-leave pattern as the other STR.* boxes, here for STR.INVALID.
			txtInvalid.Text = m_streamData["STR.INVALID"].ToString();
		}

		private void txtInvalid_TextChanged(object sender, EventArgs e)
		{
			if (!m_isLoading)
			{
				try
				{
					// Invalid text stays visible with an error icon until a valid edit or leaving
					// the box restores the stored value.
					m_streamData["STR.INVALID"].Value = txtInvalid.Text;
					errorProvider1.SetError(txtInvalid, string.Empty);
				}
				catch
				{
					errorProvider1.SetError(txtInvalid, "Invalid Entry");
				}
			}
		}

		private void txtOK_Leave(object sender, EventArgs e)
		{
			// Reverts txtOK to the stored STR.OK value when focus leaves.
			txtOK.Text = m_streamData["STR.OK"].ToString();
		}

		private void txtOK_TextChanged(object sender, EventArgs e)
		{
			if (!m_isLoading)
			{
				try
				{
					// Writes STR.OK through the Value setter; a throw marks the box with an error
					// instead of storing.
					m_streamData["STR.OK"].Value = txtOK.Text;
					errorProvider1.SetError(txtOK, string.Empty);
				}
				catch
				{
					errorProvider1.SetError(txtOK, "Invalid Entry");
				}
			}
		}

		private void txtRange_Leave(object sender, EventArgs e)
		{
			// Reverts txtRange to the stored STR.RANGE value when focus leaves.
			txtRange.Text = m_streamData["STR.RANGE"].ToString();
		}

		private void txtRange_TextChanged(object sender, EventArgs e)
		{
			if (!m_isLoading)
			{
				try
				{
					// Writes STR.RANGE through the Value setter; a throw marks the box with an
					// error instead of storing.
					m_streamData["STR.RANGE"].Value = txtRange.Text;
					errorProvider1.SetError(txtRange, string.Empty);
				}
				catch
				{
					errorProvider1.SetError(txtRange, "Invalid Entry");
				}
			}
		}

		private void weightEditorControl_InsertToken(object sender, WeightEditorControl.InsertTokenEventArgs args)
		{
			// The weight editor supplies a ready-made token; focus returns to txtFormat so the
			// caret is kept for further tokens.
			InsertToken(args.weightToken);
			txtFormat.Focus();
		}
	}
}
