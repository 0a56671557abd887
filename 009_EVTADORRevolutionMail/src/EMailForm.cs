/*
 * Builds one e-mail in a Windows Forms window from the From, To, Subject, body and attachment
 * controls, and sends it over SMTP to the host named in the application settings. The designer
 * code creates the controls, and each assignment goes through a property setter that moves the
 * matching event handler onto the new control, so menu, toolbar and text-box events all reach the
 * handlers near the end. Those handlers lead into shared helpers: SetSendState decides whether
 * sending is allowed, the edit helpers act on the focused text box, and SendMail builds and sends
 * the message. Setting IsBugReport rebuilds the message as a prefilled report with a log file
 * attached. The window position is restored when the form is built and saved when it closes.
 */
namespace EVTADOR.Revolution.Mail
{
	using System;
	using System.Windows.Forms;
	using Library;
	using FormPos = EVTADOR.Windows.Forms.FormPos;
	using System.Net.Mail;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.IO;
	using System.Text.RegularExpressions;
    using System.Runtime.CompilerServices;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using log4net;
    using System.Reflection;

	internal class EMailForm : Form
	{
        /// <summary>
        /// All instances share one logger. Every "Entering"/"Exiting" trace checks IsInfoEnabled
        /// first, so the call is skipped when the Info level is off.
        /// </summary>
        private static readonly ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Wires the closing handler, builds the controls, places the window and fills in a blank
		/// message. The order matters: FormPos is given the finished form, and CreateNewMessage
		/// writes into controls that exist only after InitializeComponent.
		/// </summary>
		public EMailForm()
		{
            Closing += new CancelEventHandler(MailForm_Closing);

            if( m_logger.IsInfoEnabled )
            {
                m_logger.Info("Entering New");
            }

            try
            {
                InitializeComponent();
                m_FormPos = new FormPos(this);
                // When RestoreForm returns false the window is centred instead. The designer sets
                // StartPosition to Manual, so whichever position is set here is the one shown.
                if( !m_FormPos.RestoreForm(false) )
                {
                    m_FormPos.CenterForm();
                }
                // m_isBugReport is still false here, so this always produces the plain, empty
                // message. A later IsBugReport assignment rebuilds it.
                CreateNewMessage();
                m_SendStatus = SendStatusEnum.Idle;
            }
            finally
            {
                if( m_logger.IsInfoEnabled )
                {
                    m_logger.Info("Exiting New");
                }
            }
		}

		#region  Windows Form Designer generated code 

		/// <summary>
		/// The components container holds the MainMenu and ImageList that InitializeComponent
		/// creates with it, so disposing the container releases those as well.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private IContainer components;
		/// <summary>
		/// Controls with no event to hook only store the value. As with every setter here, the
		/// setter is synchronized on the instance.
		/// </summary>
		internal virtual MainMenu MainMenu1
		{
			get { return _MainMenu1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _MainMenu1 = value; }
		}
		private MainMenu _MainMenu1;
		internal virtual MenuItem MenuItem3
		{
			get { return _MenuItem3; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _MenuItem3 = value; }
		}
		private MenuItem _MenuItem3;
		internal virtual MenuItem MenuItem7
		{
			get { return _MenuItem7; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _MenuItem7 = value; }
		}
		private MenuItem _MenuItem7;
		/// <summary>
		/// Each control that raises an event the form handles is wrapped this way. The setter
		/// unhooks the handler from the control being replaced and hooks it onto the new one, so
		/// the wiring follows whatever control is assigned. For this item, opening the File menu
		/// fires Click, which rechecks whether sending is allowed.
		/// </summary>
		internal virtual MenuItem mnuFile
		{
			get { return _mnuFile; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				// A new delegate is built on every set, yet removing it from the old control still
				// works. Delegates for the same method on the same instance compare equal.
				EventHandler handler = new EventHandler(SetFileMenuState);
				MenuItem menuItem = _mnuFile;
				if (!(menuItem == null))
				{
					menuItem.Click -= handler;
				}
				_mnuFile = value;
				menuItem = _mnuFile;
				if (!(menuItem == null))
				{
					menuItem.Click += handler;
				}
			}
		}
		private MenuItem _mnuFile;
		internal virtual MenuItem mnuFileSend
		{
			get { return _mnuFileSend; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = new EventHandler(mnuFileSend_Click);
				MenuItem menuItem = _mnuFileSend;
				if (!(menuItem == null))
				{
					menuItem.Click -= handler;
				}
				_mnuFileSend = value;
				menuItem = _mnuFileSend;
				if (!(menuItem == null))
				{
					menuItem.Click += handler;
				}
			}
		}
		private MenuItem _mnuFileSend;
		internal virtual MenuItem mnuFileClose
		{
			get { return _mnuFileClose; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = new EventHandler(mnuFileClose_Click);
				MenuItem menuItem = _mnuFileClose;
				if (!(menuItem == null))
				{
					menuItem.Click -= handler;
				}
				_mnuFileClose = value;
				menuItem = _mnuFileClose;
				if (!(menuItem == null))
				{
					menuItem.Click += handler;
				}
			}
		}
		private MenuItem _mnuFileClose;
		internal virtual MenuItem mnuEdit
		{
			get { return _mnuEdit; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				// Opening the Edit menu fires Click, which refreshes the Undo, Cut, Copy and Paste
				// items and the matching toolbar buttons from the focused control.
				EventHandler handler = new EventHandler(SetEditMenuState);
				MenuItem menuItem = _mnuEdit;
				if (!(menuItem == null))
				{
					menuItem.Click -= handler;
				}
				_mnuEdit = value;
				menuItem = _mnuEdit;
				if (!(menuItem == null))
				{
					menuItem.Click += handler;
				}
			}
		}
		private MenuItem _mnuEdit;
		internal virtual MenuItem mnuEditUndo
		{
			get { return _mnuEditUndo; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = new EventHandler(mnuEditUndo_Click);
				MenuItem menuItem = _mnuEditUndo;
				if (!(menuItem == null))
				{
					menuItem.Click -= handler;
				}
				_mnuEditUndo = value;
				menuItem = _mnuEditUndo;
				if (!(menuItem == null))
				{
					menuItem.Click += handler;
				}
			}
		}
		private MenuItem _mnuEditUndo;
		internal virtual MenuItem mnuEditCut
		{
			get { return _mnuEditCut; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = new EventHandler(mnuEditCut_Click);
				MenuItem menuItem = _mnuEditCut;
				if (!(menuItem == null))
				{
					menuItem.Click -= handler;
				}
				_mnuEditCut = value;
				menuItem = _mnuEditCut;
				if (!(menuItem == null))
				{
					menuItem.Click += handler;
				}
			}
		}
		private MenuItem _mnuEditCut;
		internal virtual MenuItem mnuEditCopy
		{
			get { return _mnuEditCopy; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = new EventHandler(mnuEditCopy_Click);
				MenuItem menuItem = _mnuEditCopy;
				if (!(menuItem == null))
				{
					menuItem.Click -= handler;
				}
				_mnuEditCopy = value;
				menuItem = _mnuEditCopy;
				if (!(menuItem == null))
				{
					menuItem.Click += handler;
				}
			}
		}
		private MenuItem _mnuEditCopy;
		internal virtual MenuItem mnuEditPaste
		{
			get { return _mnuEditPaste; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = new EventHandler(mnuEditPaste_Click);
				MenuItem menuItem = _mnuEditPaste;
				if (!(menuItem == null))
				{
					menuItem.Click -= handler;
				}
				_mnuEditPaste = value;
				menuItem = _mnuEditPaste;
				if (!(menuItem == null))
				{
					menuItem.Click += handler;
				}
			}
		}
		private MenuItem _mnuEditPaste;
		internal virtual MenuItem mnuInsert
		{
			get { return _mnuInsert; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _mnuInsert = value; }
		}
		private MenuItem _mnuInsert;
		internal virtual MenuItem mnuInsertFile
		{
			get { return _mnuInsertFile; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = new EventHandler(mnuInsertFile_Click);
				MenuItem menuItem = _mnuInsertFile;
				if (!(menuItem == null))
				{
					menuItem.Click -= handler;
				}
				_mnuInsertFile = value;
				menuItem = _mnuInsertFile;
				if (!(menuItem == null))
				{
					menuItem.Click += handler;
				}
			}
		}
		private MenuItem _mnuInsertFile;
		internal virtual MenuItem mnuHelp
		{
			get { return _mnuHelp; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _mnuHelp = value; }
		}
		private MenuItem _mnuHelp;
		internal virtual MenuItem mnuHelpContents
		{
			get { return _mnuHelpContents; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = new EventHandler(mnuHelpContents_Click);
				MenuItem menuItem = _mnuHelpContents;
				if (!(menuItem == null))
				{
					menuItem.Click -= handler;
				}
				_mnuHelpContents = value;
				menuItem = _mnuHelpContents;
				if (!(menuItem == null))
				{
					menuItem.Click += handler;
				}
			}
		}
		private MenuItem _mnuHelpContents;
		internal virtual MenuItem mnuHelpSearch
		{
			get { return _mnuHelpSearch; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = new EventHandler(mnuHelpSearch_Click);
				MenuItem menuItem = _mnuHelpSearch;
				if (!(menuItem == null))
				{
					menuItem.Click -= handler;
				}
				_mnuHelpSearch = value;
				menuItem = _mnuHelpSearch;
				if (!(menuItem == null))
				{
					menuItem.Click += handler;
				}
			}
		}
		private MenuItem _mnuHelpSearch;
		internal virtual StatusBar sbStatusbar
		{
			get { return _sbStatusbar; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _sbStatusbar = value; }
		}
		private StatusBar _sbStatusbar;
		internal virtual StatusBarPanel sbpStatus
		{
			get { return _sbpStatus; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _sbpStatus = value; }
		}
		private StatusBarPanel _sbpStatus;
		internal virtual ImageList ImageList1
		{
			get { return _ImageList1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _ImageList1 = value; }
		}
		private ImageList _ImageList1;
		internal virtual ToolBarButton tbbSend
		{
			get { return _tbbSend; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _tbbSend = value; }
		}
		private ToolBarButton _tbbSend;
		internal virtual ToolBarButton ToolBarButton1
		{
			get { return _ToolBarButton1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _ToolBarButton1 = value; }
		}
		private ToolBarButton _ToolBarButton1;
		internal virtual ToolBarButton tbbUndo
		{
			get { return _tbbUndo; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _tbbUndo = value; }
		}
		private ToolBarButton _tbbUndo;
		internal virtual ToolBarButton tbbCut
		{
			get { return _tbbCut; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _tbbCut = value; }
		}
		private ToolBarButton _tbbCut;
		internal virtual ToolBarButton tbbCopy
		{
			get { return _tbbCopy; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _tbbCopy = value; }
		}
		private ToolBarButton _tbbCopy;
		internal virtual ToolBarButton tbbPaste
		{
			get { return _tbbPaste; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _tbbPaste = value; }
		}
		private ToolBarButton _tbbPaste;
		internal virtual ToolBarButton ToolBarButton2
		{
			get { return _ToolBarButton2; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _ToolBarButton2 = value; }
		}
		private ToolBarButton _ToolBarButton2;
		internal virtual ToolBarButton tbbAttach
		{
			get { return _tbbAttach; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _tbbAttach = value; }
		}
		private ToolBarButton _tbbAttach;
		internal virtual Label Label1
		{
			get { return _Label1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _Label1 = value; }
		}
		private Label _Label1;
		internal virtual Label Label2
		{
			get { return _Label2; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _Label2 = value; }
		}
		private Label _Label2;
		internal virtual Label Label3
		{
			get { return _Label3; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _Label3 = value; }
		}
		private Label _Label3;
		internal virtual Label Label4
		{
			get { return _Label4; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _Label4 = value; }
		}
		private Label _Label4;
		/// <summary>
		/// Every change to the From text rechecks whether Send is enabled, including the change
		/// CreateNewMessage makes when it fills in the default address.
		/// </summary>
		internal virtual TextBox txtFrom
		{
			get { return _txtFrom; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = new EventHandler(txtFrom_TextChanged);
				TextBox textBox = _txtFrom;
				if (!(textBox == null))
				{
					textBox.TextChanged -= handler;
				}
				_txtFrom = value;
				textBox = _txtFrom;
				if (!(textBox == null))
				{
					textBox.TextChanged += handler;
				}
			}
		}
		private TextBox _txtFrom;
		/// <summary>
		/// To is wired the same way as From, so emptying To disables Send at once.
		/// </summary>
		internal virtual TextBox txtTo
		{
			get { return _txtTo; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = new EventHandler(txtTo_TextChanged);
				TextBox textBox = _txtTo;
				if (!(textBox == null))
				{
					textBox.TextChanged -= handler;
				}
				_txtTo = value;
				textBox = _txtTo;
				if (!(textBox == null))
				{
					textBox.TextChanged += handler;
				}
			}
		}
		private TextBox _txtTo;
		internal virtual TextBox txtSubject
		{
			get { return _txtSubject; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _txtSubject = value; }
		}
		private TextBox _txtSubject;
		/// <summary>
		/// Only KeyUp is handled on the list, so the user can remove an attachment with the Delete
		/// key.
		/// </summary>
		internal virtual ListView lvwAttachments
		{
			get { return _lvwAttachments; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				KeyEventHandler handler = new KeyEventHandler(lvwAttachments_KeyUp);
				ListView listView = _lvwAttachments;
				if (!(listView == null))
				{
					listView.KeyUp -= handler;
				}
				_lvwAttachments = value;
				listView = _lvwAttachments;
				if (!(listView == null))
				{
					listView.KeyUp += handler;
				}
			}
		}
		private ListView _lvwAttachments;
		internal virtual OpenFileDialog OpenFileDialog1
		{
			get { return _OpenFileDialog1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _OpenFileDialog1 = value; }
		}
		private OpenFileDialog _OpenFileDialog1;
		internal virtual TextBox txtMessage
		{
			get { return _txtMessage; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _txtMessage = value; }
		}
		private TextBox _txtMessage;
		/// <summary>
		/// All toolbar buttons share one ButtonClick handler, which tells them apart by their
		/// position in the Buttons collection.
		/// </summary>
		internal virtual ToolBar tbToolbar
		{
			get { return _tbToolbar; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				ToolBarButtonClickEventHandler handler = new ToolBarButtonClickEventHandler(tbToolbar_ButtonClick);
				ToolBar toolBar = _tbToolbar;
				if (!(toolBar == null))
				{
					toolBar.ButtonClick -= handler;
				}
				_tbToolbar = value;
				toolBar = _tbToolbar;
				if (!(toolBar == null))
				{
					toolBar.ButtonClick += handler;
				}
			}
		}

		private ToolBar _tbToolbar;
		/// <summary>
		/// Builds and lays out every control. Each assignment such as this.mnuFile = ... goes
		/// through the wrapper properties above, so this is also where the event handlers get
		/// attached. ImageList1 is shared: the toolbar uses images 0 to 5 and the attachment list
		/// shows image 5 for every file. The order of buttons passed to the toolbar's AddRange
		/// fixes the indexes that tbToolbar_ButtonClick switches on.
		/// </summary>
		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EMailForm));
			this.MainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuFileSend = new System.Windows.Forms.MenuItem();
			this.MenuItem3 = new System.Windows.Forms.MenuItem();
			this.mnuFileClose = new System.Windows.Forms.MenuItem();
			this.mnuEdit = new System.Windows.Forms.MenuItem();
			this.mnuEditUndo = new System.Windows.Forms.MenuItem();
			this.MenuItem7 = new System.Windows.Forms.MenuItem();
			this.mnuEditCut = new System.Windows.Forms.MenuItem();
			this.mnuEditCopy = new System.Windows.Forms.MenuItem();
			this.mnuEditPaste = new System.Windows.Forms.MenuItem();
			this.mnuInsert = new System.Windows.Forms.MenuItem();
			this.mnuInsertFile = new System.Windows.Forms.MenuItem();
			this.mnuHelp = new System.Windows.Forms.MenuItem();
			this.mnuHelpContents = new System.Windows.Forms.MenuItem();
			this.mnuHelpSearch = new System.Windows.Forms.MenuItem();
			this.sbStatusbar = new System.Windows.Forms.StatusBar();
			this.sbpStatus = new System.Windows.Forms.StatusBarPanel();
			this.tbToolbar = new System.Windows.Forms.ToolBar();
			this.tbbSend = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.tbbUndo = new System.Windows.Forms.ToolBarButton();
			this.tbbCut = new System.Windows.Forms.ToolBarButton();
			this.tbbCopy = new System.Windows.Forms.ToolBarButton();
			this.tbbPaste = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.tbbAttach = new System.Windows.Forms.ToolBarButton();
			this.ImageList1 = new System.Windows.Forms.ImageList(this.components);
			this.Label1 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.Label3 = new System.Windows.Forms.Label();
			this.Label4 = new System.Windows.Forms.Label();
			this.txtFrom = new System.Windows.Forms.TextBox();
			this.txtTo = new System.Windows.Forms.TextBox();
			this.txtSubject = new System.Windows.Forms.TextBox();
			this.lvwAttachments = new System.Windows.Forms.ListView();
			this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.txtMessage = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatus)).BeginInit();
			this.SuspendLayout();
			// 
			// MainMenu1
			// 
			this.MainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuFile,
            this.mnuEdit,
            this.mnuInsert,
            this.mnuHelp});
			// 
			// mnuFile
			// 
			this.mnuFile.Index = 0;
			this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuFileSend,
            this.MenuItem3,
            this.mnuFileClose});
			this.mnuFile.Text = "&File";
			// 
			// mnuFileSend
			// 
			this.mnuFileSend.Index = 0;
			this.mnuFileSend.Text = "&Send Mail";
			// 
			// MenuItem3
			// 
			this.MenuItem3.Index = 1;
			this.MenuItem3.Text = "-";
			// 
			// mnuFileClose
			// 
			this.mnuFileClose.Index = 2;
			this.mnuFileClose.Text = "&Close";
			// 
			// mnuEdit
			// 
			this.mnuEdit.Index = 1;
			this.mnuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuEditUndo,
            this.MenuItem7,
            this.mnuEditCut,
            this.mnuEditCopy,
            this.mnuEditPaste});
			this.mnuEdit.Text = "&Edit";
			// 
			// mnuEditUndo
			// 
			this.mnuEditUndo.Index = 0;
			this.mnuEditUndo.Text = "&Undo";
			// 
			// MenuItem7
			// 
			this.MenuItem7.Index = 1;
			this.MenuItem7.Text = "-";
			// 
			// mnuEditCut
			// 
			this.mnuEditCut.Index = 2;
			this.mnuEditCut.Text = "Cu&t";
			// 
			// mnuEditCopy
			// 
			this.mnuEditCopy.Index = 3;
			this.mnuEditCopy.Text = "&Copy";
			// 
			// mnuEditPaste
			// 
			this.mnuEditPaste.Index = 4;
			this.mnuEditPaste.Text = "&Paste";
			// 
			// mnuInsert
			// 
			this.mnuInsert.Index = 2;
			this.mnuInsert.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuInsertFile});
			this.mnuInsert.Text = "&Insert";
			// 
			// mnuInsertFile
			// 
			this.mnuInsertFile.Index = 0;
			this.mnuInsertFile.Text = "&File Attachment...";
			// 
			// mnuHelp
			// 
			this.mnuHelp.Index = 3;
			this.mnuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuHelpContents,
            this.mnuHelpSearch});
			this.mnuHelp.Text = "&Help";
			// 
			// mnuHelpContents
			// 
			this.mnuHelpContents.Index = 0;
			this.mnuHelpContents.Text = "&Contents...";
			// 
			// mnuHelpSearch
			// 
			this.mnuHelpSearch.Index = 1;
			this.mnuHelpSearch.Text = "&Search...";
			// 
			// sbStatusbar
			// 
			this.sbStatusbar.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.sbStatusbar.Location = new System.Drawing.Point(0, 347);
			this.sbStatusbar.Name = "sbStatusbar";
			this.sbStatusbar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.sbpStatus});
			this.sbStatusbar.ShowPanels = true;
			this.sbStatusbar.Size = new System.Drawing.Size(440, 22);
			this.sbStatusbar.TabIndex = 0;
			// 
			// sbpStatus
			// 
			this.sbpStatus.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.sbpStatus.Name = "sbpStatus";
			this.sbpStatus.Width = 423;
			// 
			// tbToolbar
			// 
			this.tbToolbar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.tbToolbar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tbbSend,
            this.ToolBarButton1,
            this.tbbUndo,
            this.tbbCut,
            this.tbbCopy,
            this.tbbPaste,
            this.ToolBarButton2,
            this.tbbAttach});
			this.tbToolbar.ButtonSize = new System.Drawing.Size(39, 36);
			this.tbToolbar.DropDownArrows = true;
			this.tbToolbar.ImageList = this.ImageList1;
			this.tbToolbar.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.tbToolbar.Location = new System.Drawing.Point(0, 0);
			this.tbToolbar.Name = "tbToolbar";
			this.tbToolbar.ShowToolTips = true;
			this.tbToolbar.Size = new System.Drawing.Size(440, 42);
			this.tbToolbar.TabIndex = 0;
			// 
			// tbbSend
			// 
			this.tbbSend.ImageIndex = 0;
			this.tbbSend.Name = "tbbSend";
			this.tbbSend.Text = "Send";
			this.tbbSend.ToolTipText = "Send";
			// 
			// ToolBarButton1
			// 
			this.ToolBarButton1.Name = "ToolBarButton1";
			this.ToolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbUndo
			// 
			this.tbbUndo.ImageIndex = 1;
			this.tbbUndo.Name = "tbbUndo";
			this.tbbUndo.Text = "Undo";
			this.tbbUndo.ToolTipText = "Undo";
			// 
			// tbbCut
			// 
			this.tbbCut.ImageIndex = 2;
			this.tbbCut.Name = "tbbCut";
			this.tbbCut.Text = "Cut";
			this.tbbCut.ToolTipText = "Cut";
			// 
			// tbbCopy
			// 
			this.tbbCopy.ImageIndex = 3;
			this.tbbCopy.Name = "tbbCopy";
			this.tbbCopy.Text = "Copy";
			this.tbbCopy.ToolTipText = "Copy";
			// 
			// tbbPaste
			// 
			this.tbbPaste.ImageIndex = 4;
			this.tbbPaste.Name = "tbbPaste";
			this.tbbPaste.Text = "Paste";
			this.tbbPaste.ToolTipText = "Paste";
			// 
			// ToolBarButton2
			// 
			this.ToolBarButton2.Name = "ToolBarButton2";
			this.ToolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbAttach
			// 
			this.tbbAttach.ImageIndex = 5;
			this.tbbAttach.Name = "tbbAttach";
			this.tbbAttach.Text = "Attach";
			this.tbbAttach.ToolTipText = "Attach";
			// 
			// ImageList1
			// 
			this.ImageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList1.ImageStream")));
			this.ImageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.ImageList1.Images.SetKeyName(0, "");
			this.ImageList1.Images.SetKeyName(1, "");
			this.ImageList1.Images.SetKeyName(2, "");
			this.ImageList1.Images.SetKeyName(3, "");
			this.ImageList1.Images.SetKeyName(4, "");
			this.ImageList1.Images.SetKeyName(5, "");
			// 
			// Label1
			// 
			this.Label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label1.Location = new System.Drawing.Point(8, 48);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(80, 16);
			this.Label1.TabIndex = 1;
			this.Label1.Text = "From:";
			// 
			// Label2
			// 
			this.Label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label2.Location = new System.Drawing.Point(8, 72);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(80, 16);
			this.Label2.TabIndex = 3;
			this.Label2.Text = "To:";
			// 
			// Label3
			// 
			this.Label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label3.Location = new System.Drawing.Point(8, 96);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(80, 16);
			this.Label3.TabIndex = 5;
			this.Label3.Text = "Subject:";
			// 
			// Label4
			// 
			this.Label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label4.Location = new System.Drawing.Point(8, 120);
			this.Label4.Name = "Label4";
			this.Label4.Size = new System.Drawing.Size(80, 16);
			this.Label4.TabIndex = 7;
			this.Label4.Text = "Attachments:";
			// 
			// txtFrom
			// 
			this.txtFrom.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.txtFrom.Location = new System.Drawing.Point(88, 46);
			this.txtFrom.Name = "txtFrom";
			this.txtFrom.Size = new System.Drawing.Size(344, 21);
			this.txtFrom.TabIndex = 2;
			// 
			// txtTo
			// 
			this.txtTo.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.txtTo.Location = new System.Drawing.Point(88, 70);
			this.txtTo.Name = "txtTo";
			this.txtTo.Size = new System.Drawing.Size(344, 21);
			this.txtTo.TabIndex = 4;
			// 
			// txtSubject
			// 
			this.txtSubject.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.txtSubject.Location = new System.Drawing.Point(88, 94);
			this.txtSubject.Name = "txtSubject";
			this.txtSubject.Size = new System.Drawing.Size(344, 21);
			this.txtSubject.TabIndex = 6;
			// 
			// lvwAttachments
			// 
			this.lvwAttachments.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.lvwAttachments.Location = new System.Drawing.Point(88, 118);
			this.lvwAttachments.Name = "lvwAttachments";
			this.lvwAttachments.Size = new System.Drawing.Size(344, 21);
			this.lvwAttachments.SmallImageList = this.ImageList1;
			this.lvwAttachments.TabIndex = 8;
			this.lvwAttachments.UseCompatibleStateImageBehavior = false;
			this.lvwAttachments.View = System.Windows.Forms.View.SmallIcon;
			// 
			// txtMessage
			// 
			this.txtMessage.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.txtMessage.Location = new System.Drawing.Point(8, 144);
			this.txtMessage.Multiline = true;
			this.txtMessage.Name = "txtMessage";
			this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtMessage.Size = new System.Drawing.Size(424, 200);
			this.txtMessage.TabIndex = 9;
			// 
			// EMailForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(440, 369);
			this.Controls.Add(this.txtMessage);
			this.Controls.Add(this.txtSubject);
			this.Controls.Add(this.txtTo);
			this.Controls.Add(this.txtFrom);
			this.Controls.Add(this.lvwAttachments);
			this.Controls.Add(this.Label4);
			this.Controls.Add(this.Label3);
			this.Controls.Add(this.Label2);
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.tbToolbar);
			this.Controls.Add(this.sbStatusbar);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Menu = this.MainMenu1;
			this.MinimizeBox = false;
			this.Name = "EMailForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Send Mail";
			((System.ComponentModel.ISupportInitialize)(this.sbpStatus)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion 

        #region  Helper Code 
		/// <summary>
		/// The four edit helpers act only when the focused control is a TextBoxBase. With focus on
		/// the attachment list, or nothing focused, they do nothing. Both the Edit menu and the
		/// toolbar call them.
		/// </summary>
		private void Cut()
		{
			if (ActiveControl != null && ActiveControl is TextBoxBase)
			{
				((TextBoxBase) ActiveControl).Cut();
			}
		}
		private void Copy()
		{
			if (ActiveControl != null && ActiveControl is TextBoxBase)
			{
				((TextBoxBase) ActiveControl).Copy();
			}
		}
		private void Paste()
		{
			if (ActiveControl != null && ActiveControl is TextBoxBase)
			{
				((TextBoxBase) ActiveControl).Paste();
			}
		}
		private void Undo()
		{
			if (ActiveControl != null && ActiveControl is TextBoxBase)
			{
				((TextBoxBase) ActiveControl).Undo();
			}
		}

		/// <summary>
		/// Reads the sender address through AppSettings.Create() each time it is called.
		/// CreateNewMessage is the only caller, so the address is fetched whenever a new message is
		/// built.
		/// </summary>
		private string GetDefaultFromAddress()
		{
            if( m_logger.IsInfoEnabled )
            {
                m_logger.Info("Entering GetDefaultFromAddress");
            }

            try
            {
                return AppSettings.Create().DefaultFromAddress;
            }
            finally
            {
                if( m_logger.IsInfoEnabled )
                {
                    m_logger.Info("Exiting GetDefaultFromAddress");
                }
            }
		}
		/// <summary>
		/// Returns the SMTP host name from the settings. SendMail treats an empty string as meaning
		/// no host is configured.
		/// </summary>
		private string GetHostSettings()
		{
            if( m_logger.IsInfoEnabled )
            {
                m_logger.Info("Entering GetHostSettings");
            }

            try
            {
                return AppSettings.Create().HostName;
            }
            finally
            {
                if( m_logger.IsInfoEnabled )
                {
                    m_logger.Info("Exiting GetHostSettings");
                }
            }
		}

		/// <summary>
		/// Reuses the designer's dialog but resets its filter, title and start folder (the user's
		/// Personal folder) on every call. It returns the full path on OK and an empty string on
		/// cancel. AddAttachment then ignores the empty string, because no file by that name
		/// exists.
		/// </summary>
		private string GetFilenameFromDialog()
		{
            if( m_logger.IsInfoEnabled )
            {
                m_logger.Info("Entering GetFilenameFromDialog");
            }

            try
            {
                OpenFileDialog dlg = OpenFileDialog1;
                dlg.CheckFileExists = true;
                dlg.Filter = My.Resources.Resources.AllFiles;
                dlg.Title = My.Resources.Resources.AttachFile;
                dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if( dlg.ShowDialog(this) == DialogResult.OK )
                {
                    return dlg.FileName;
                }
                else
                {
                    return "";
                }
            }
            finally
            {
                if( m_logger.IsInfoEnabled )
                {
                    m_logger.Info("Exiting GetFilenameFromDialog");
                }
            }
		}
		/// <summary>
		/// Resets the form to a new message. The constructor calls it, and so does every
		/// IsBugReport assignment, so text already typed and attachments already added are
		/// discarded.
		/// </summary>
		private void CreateNewMessage()
		{
            if( m_logger.IsInfoEnabled )
            {
                m_logger.Info("Entering NewMessage");
            }

            try
            {
                // The attachment list is cleared on both paths, before any field is filled.
                lvwAttachments.Items.Clear();

                if( !m_isBugReport )
                {
                    txtFrom.Text = GetDefaultFromAddress();
                    txtTo.Text = "";
                    txtSubject.Text = "";
                    txtMessage.Text = "";
                    // A normal message ends here. The remaining steps build the bug report.
                    return;
                }

                // It is a bug report.  Init all fields appropriately.

                txtFrom.Text = GetDefaultFromAddress();
                txtTo.Text = ERROR_TO;
                txtSubject.Text = ERROR_SUBJECT;

                var myAppData = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                // The log is looked up under the current user's roaming application-data folder
                // and attached only if it exists, so a report without a log still opens.
                var logPath = Path.Combine(myAppData, @"Example Vendor\Revolution\rolling-log.txt");
                if( File.Exists(logPath) )
                {
                    AddAttachment(logPath);
                }

                txtMessage.Text = "";
                // The resource strings are format patterns. The line break is passed in as an
                // argument so each pattern decides where it falls. The version pattern gets the
                // entry assembly's version as {0} and the line break as {1}.
                txtMessage.AppendText(string.Format(My.Resources.Resources.ProgramNameRevolutionX0, "\r\n"));
                txtMessage.AppendText(string.Format(My.Resources.Resources.VersionX0X1, ParentAppVersion(), "\r\n"));
                txtMessage.AppendText(string.Format(My.Resources.Resources.PleaseDescribeInDetailTheStepsRequiredToRe, "\r\n"));
            }
            finally
            {
                if( m_logger.IsInfoEnabled )
                {
                    m_logger.Info("Exiting NewMessage");
                }
            }
		}

		/// <summary>
		/// Returns the version of the process's entry assembly, the program that is running, rather
		/// than the version of the assembly holding this form.
		/// </summary>
		private string ParentAppVersion()
		{
            if( m_logger.IsInfoEnabled )
            {
                m_logger.Info("Entering ParentAppVersion");
            }

            try
            {
                return Assembly.GetEntryAssembly().GetName().Version.ToString();
            }
            finally
            {
                if( m_logger.IsInfoEnabled )
                {
                    m_logger.Info("Exiting ParentAppVersion");
                }
            }
		}

		/// <summary>
		/// Sends synchronously on the UI thread and reports the result through m_SendStatus and the
		/// status bar instead of throwing. With no host configured it only shows a warning.
		/// Otherwise it disables both Send controls, builds the message, sends it and re-enables
		/// the controls whatever the outcome.
		/// </summary>
		private void SendMail()
		{
            if( m_logger.IsInfoEnabled )
            {
                m_logger.Info("Entering SendMail");
            }

            try
            {
                string host = GetHostSettings();
                // An empty host name skips all of the sending code and goes to the warning box
                // below.
                if( 0 != host.Length )
                {
                    mnuFileSend.Enabled = false;
                    tbbSend.Enabled = false;

                    // Disposing the MailMessage at the end of this block also disposes the
                    // Attachment objects added to it, which releases the files they opened.
                    using( MailMessage message = new MailMessage() )
                    {
                        try
                        {
                            // MailAddress throws on a badly formed sender. That exception lands in
                            // the general catch below, which shows the "unable to send" text.
                            message.From = new MailAddress(txtFrom.Text.Trim());
                            // The recipient collection's Add takes a comma-separated list, so
                            // semicolons typed between recipients become commas first. A To text
                            // of "x;y" turns into "x,y", and both recipients are added.
                            message.To.Add(txtTo.Text.Replace(';', ',').Trim());
                            message.Subject = txtSubject.Text.Trim();
                            message.Body = txtMessage.Text;

                            // Each item's Tag holds the full path stored by AddAttachment. A
                            // listed file that no longer exists on disk is skipped without notice.
                            foreach( ListViewItem item in lvwAttachments.Items )
                            {
                                var file = Conversions.ToString(item.Tag);
                                if( File.Exists(file) )
                                {
                                    Attachment attachment = new Attachment(file);
                                    message.Attachments.Add(attachment);
                                }
                            }

                            var smtp = new SmtpClient(host);
                            smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                            // SmtpClient.Timeout is in milliseconds, so 150000 lets Send wait up
                            // to 150 seconds.
                            smtp.Timeout = 150000;
                            // The server is given the credentials of the signed-in Windows user. No
                            // name or password is taken from the options.
                            // Mono has no Windows logon credentials to hand the host (setting true throws there).
                            smtp.UseDefaultCredentials = Environment.OSVersion.Platform != PlatformID.Unix;

                            // The status text is set just before the blocking Send call, and on
                            // success it is replaced right after Send returns.
                            sbStatusbar.Panels[0].Text = My.Resources.Resources.Sending;
                            smtp.Send(message);

                            m_SendStatus = SendStatusEnum.Success;

                            sbStatusbar.Panels[0].Text = My.Resources.Resources.TheMessageWasSentSuccessfully;
                        }
                        catch( System.Net.Mail.SmtpException )
                        {
                            // Errors raised as SmtpException by the mail classes get the
                            // "connection failed" text. Any other exception, such as a bad address
                            // format, falls to the next catch.
                            sbStatusbar.Panels[0].Text = My.Resources.Resources.ConnectionFailed;
                            m_SendStatus = SendStatusEnum.Failure;
                        }
                        catch( System.Exception )
                        {
                            sbStatusbar.Panels[0].Text = My.Resources.Resources.UnableToSendTheMessage;
                            m_SendStatus = SendStatusEnum.Failure;
                        }
                    }

                    // Neither catch rethrows, so this point is reached after success and after
                    // failure alike.
                    mnuFileSend.Enabled = true;
                    tbbSend.Enabled = true;
                }
                else
                {
                    // Interaction.MsgBox shows a modal warning that asks for a host name, and the
                    // attempt is recorded as a failure.
                    Interaction.MsgBox(My.Resources.Resources.PleaseEnterYourSMTPHostNameInOptionsEMailC, MsgBoxStyle.Exclamation, null);
                    m_SendStatus = SendStatusEnum.Failure;
                }
            }
            finally
            {
                if( m_logger.IsInfoEnabled )
                {
                    m_logger.Info("Exiting SendMail");
                }
            }
		}

		/// <summary>
		/// Allows Send only when From passes IsValidEmail and To holds at least one non-space
		/// character. The toolbar button copies the menu item's state. The single &amp; evaluates
		/// both tests every time without changing the result. For example, a valid From with a To
		/// of only spaces gives false, so both controls are disabled.
		/// </summary>
		private void SetSendState()
		{
            if( m_logger.IsInfoEnabled )
            {
                m_logger.Info("Entering SetSendState");
            }

            try
            {
                mnuFileSend.Enabled = IsValidEmail(txtFrom.Text) & Strings.Len(Strings.Trim(txtTo.Text)) != 0;
                tbbSend.Enabled = mnuFileSend.Enabled;
            }
            finally
            {
                if( m_logger.IsInfoEnabled )
                {
                    m_logger.Info("Exiting SetSendState");
                }
            }
		}
        #endregion 

        #region  Event Handlers 
		/// <summary>
		/// Saves the window position on every close attempt, including one it cancels. It then lets
		/// the close go ahead unless the status is Sending.
		/// </summary>
		private void MailForm_Closing(object sender, CancelEventArgs e)
		{
            if( m_logger.IsInfoEnabled )
            {
                m_logger.Info("Entering MailForm_Closing");
            }

            try
            {
                m_FormPos.SaveForm();
                if( m_SendStatus == SendStatusEnum.Sending )
                {
                    e.Cancel = true;
                }
                else
                {
                    e.Cancel = false;
                }
            }
            finally
            {
                if( m_logger.IsInfoEnabled )
                {
                    m_logger.Info("Exiting MailForm_Closing");
                }
            }
		}

		// Enables or Disables the mnuFileSend program based on if the
		// "To" Addresses and "From" Address are filled in.
		private void SetFileMenuState(object sender, System.EventArgs e)
		{
            if( m_logger.IsInfoEnabled )
            {
                m_logger.Info("Entering SetFileMenuState");
            }

            try
            {
                SetSendState();
            }
            finally
            {
                if( m_logger.IsInfoEnabled )
                {
                    m_logger.Info("Exiting SetFileMenuState");
                }
            }
		}
		/// <summary>
		/// Takes the same path as the Send toolbar button (case 0 below).
		/// </summary>
		private void mnuFileSend_Click(object sender, System.EventArgs e)
		{
            if( m_logger.IsInfoEnabled )
            {
                m_logger.Info("Entering mnuFileSend_Click");
            }

            try
            {
                SendMail();
            }
            finally
            {
                if( m_logger.IsInfoEnabled )
                {
                    m_logger.Info("Exiting mnuFileSend_Click");
                }
            }
		}
		private void mnuFileClose_Click(object sender, System.EventArgs e)
		{
            if( m_logger.IsInfoEnabled )
            {
                m_logger.Info("Entering mnuFileClose_Click");
            }

            try
            {
                // Close raises Closing, so MailForm_Closing still saves the position and may
                // cancel.
                Close();
            }
            finally
            {
                if( m_logger.IsInfoEnabled )
                {
                    m_logger.Info("Exiting mnuFileClose_Click");
                }
            }
		}

		// Enables or Disables the Edit Menu items based on the characteristics of the
		// currently active control.
		private void SetEditMenuState(object sender, System.EventArgs e)
		{
            if( m_logger.IsInfoEnabled )
            {
                m_logger.Info("Entering SetEditMenuState");
            }

            try
            {
                // With no focused text box, all four edit items end up disabled.
                if( ActiveControl != null )
                {
                    if( ActiveControl is TextBoxBase )
                    {
                        var textBox = (TextBoxBase) ActiveControl;

                        // Cut and Copy need a selection of at least one character. Paste needs
                        // text on the clipboard at the moment the menu opens.
                        mnuEditUndo.Enabled = textBox.CanUndo;
                        mnuEditCut.Enabled = textBox.SelectionLength > 0;
                        mnuEditCopy.Enabled = textBox.SelectionLength > 0;
                        mnuEditPaste.Enabled = Clipboard.GetDataObject().GetDataPresent(DataFormats.Text);
                    }
                    else
                    {
                        mnuEditUndo.Enabled = false;
                        mnuEditCut.Enabled = false;
                        mnuEditCopy.Enabled = false;
                        mnuEditPaste.Enabled = false;
                    }
                }
                else
                {
                    mnuEditUndo.Enabled = false;
                    mnuEditCut.Enabled = false;
                    mnuEditCopy.Enabled = false;
                    mnuEditPaste.Enabled = false;
                }

                // The toolbar buttons only copy the menu items' state, so they change only when
                // this handler runs, that is, when the Edit menu is opened.
                tbbUndo.Enabled = mnuEditUndo.Enabled;
                tbbCut.Enabled = mnuEditCut.Enabled;
                tbbCopy.Enabled = mnuEditCopy.Enabled;
                tbbPaste.Enabled = mnuEditPaste.Enabled;
            }
            finally
            {
                if( m_logger.IsInfoEnabled )
                {
                    m_logger.Info("Exiting SetEditMenuState");
                }
            }
		}
		/// <summary>
		/// The four edit click handlers forward to the helpers, which check the focused control
		/// again, so a click with no text box focused does nothing.
		/// </summary>
		private void mnuEditUndo_Click(object sender, System.EventArgs e)
		{
            if( m_logger.IsInfoEnabled )
            {
                m_logger.Info("Entering mnuEditUndo_Click");
            }

            try
            {
                Undo();
            }
            finally
            {
                if( m_logger.IsInfoEnabled )
                {
                    m_logger.Info("Exiting mnuEditUndo_Click");
                }
            }
		}
		private void mnuEditCut_Click(object sender, System.EventArgs e)
		{
            if( m_logger.IsInfoEnabled )
            {
                m_logger.Info("Entering mnuEditCut_Click");
            }

            try
            {
                Cut();
            }
            finally
            {
                if( m_logger.IsInfoEnabled )
                {
                    m_logger.Info("Exiting mnuEditCut_Click");
                }
            }
		}
		private void mnuEditCopy_Click(object sender, System.EventArgs e)
		{
            if( m_logger.IsInfoEnabled )
            {
                m_logger.Info("Entering mnuEditCopy_Click");
            }

            try
            {
                Copy();
            }
            finally
            {
                if( m_logger.IsInfoEnabled )
                {
                    m_logger.Info("Exiting mnuEditCopy_Click");
                }
            }
		}
		private void mnuEditPaste_Click(object sender, System.EventArgs e)
		{
            if( m_logger.IsInfoEnabled )
            {
                m_logger.Info("Entering mnuEditPaste_Click");
            }

            try
            {
                Paste();
            }
            finally
            {
                if( m_logger.IsInfoEnabled )
                {
                    m_logger.Info("Exiting mnuEditPaste_Click");
                }
            }
		}

		// Call the File Open dialog to get the name of the file to attach
		// to the E-Mail message
		private void mnuInsertFile_Click(object sender, System.EventArgs e)
		{
            if( m_logger.IsInfoEnabled )
            {
                m_logger.Info("Entering mnuInsertFile_Click");
            }

            try
            {
                // A cancelled dialog returns an empty string, and AddAttachment ignores it.
                AddAttachment(GetFilenameFromDialog());
            }
            finally
            {
                if( m_logger.IsInfoEnabled )
                {
                    m_logger.Info("Exiting mnuInsertFile_Click");
                }
            }
		}

		// Show the Revolution help file contents
		private void mnuHelpContents_Click(object sender, System.EventArgs e)
		{
            if( m_logger.IsInfoEnabled )
            {
                m_logger.Info("Entering mnuHelpContents_Click");
            }

            try
            {
                // Library.Help.HelpFilePath supplies the help file. Any error while opening help
                // is logged and written to Trace, and the form stays open.
                System.Windows.Forms.Help.ShowHelp(this, Library.Help.HelpFilePath(), HelpNavigator.TableOfContents);
            }
            catch( System.Exception ex )
            {
                m_logger.Error(ex);
                Trace.WriteLine(ex.ToString());
            }
            finally
            {
                if( m_logger.IsInfoEnabled )
                {
                    m_logger.Info("Exiting mnuHelpContents_Click");
                }
            }
		}

		// Show Revolution Help File Search Utilities
		private void mnuHelpSearch_Click(object sender, System.EventArgs e)
		{
            if( m_logger.IsInfoEnabled )
            {
                m_logger.Info("Entering mnuHelpSearch_Click");
            }

            try
            {
                // Works like the Contents handler, but opens the help at its index.
                System.Windows.Forms.Help.ShowHelp(this, Library.Help.HelpFilePath(), HelpNavigator.Index);
            }
            catch( System.Exception ex )
            {
                m_logger.Error(ex);
                Trace.WriteLine(ex.ToString());
            }
            finally
            {
                if( m_logger.IsInfoEnabled )
                {
                    m_logger.Info("Exiting mnuHelpSearch_Click");
                }
            }
		}

		private void lvwAttachments_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            if( m_logger.IsInfoEnabled )
            {
                m_logger.Info("Entering lvwAttachments_KeyUp");
            }

            try
            {
                if( e.KeyCode == Keys.Delete )
                {
                    // Only the first selected item is removed per key press. With three items
                    // selected, three presses are needed to remove them all.
                    if( lvwAttachments.SelectedItems.Count > 0 )
                    {
                        lvwAttachments.Items.Remove(lvwAttachments.SelectedItems[0]);
                    }
                }
            }
            finally
            {
                if( m_logger.IsInfoEnabled )
                {
                    m_logger.Info("Exiting lvwAttachments_KeyUp");
                }
            }
		}

		/// <summary>
		/// Rechecks the Send state each time the sender text changes.
		/// </summary>
		private void txtFrom_TextChanged(object sender, System.EventArgs e)
		{
            if( m_logger.IsInfoEnabled )
            {
                m_logger.Info("Entering txtFrom_TextChanged");
            }

            try
            {
                SetSendState();
            }
            finally
            {
                if( m_logger.IsInfoEnabled )
                {
                    m_logger.Info("Exiting txtFrom_TextChanged");
                }
            }
		}

		private void txtTo_TextChanged(object sender, System.EventArgs e)
		{
            if( m_logger.IsInfoEnabled )
            {
                m_logger.Info("Entering txtTo_TextChanged");
            }

            try
            {
                SetSendState();
            }
            finally
            {
                if( m_logger.IsInfoEnabled )
                {
                    m_logger.Info("Exiting txtTo_TextChanged");
                }
            }
		}

		private void tbToolbar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
            if( m_logger.IsInfoEnabled )
            {
                m_logger.Info("Entering tbToolbar_ButtonClick");
            }

            try
            {
                // The index is the button's position in tbToolbar.Buttons as added in
                // InitializeComponent. Reordering the buttons there changes which action each case
                // runs. The separators at 1 and 6 do nothing.
                switch( tbToolbar.Buttons.IndexOf(e.Button) )
                {
                    case 0: // Send
                        SendMail();
                        break;
                    case 2: // Undo
                        Undo();
                        break;
                    case 3: // Cut
                        Cut();
                        break;
                    case 4: // Copy
                        Copy();
                        break;
                    case 5: // Paste
                        Paste();
                        break;
                    case 7: // Attach
                        AddAttachment(GetFilenameFromDialog());
                        break;
                    case 1: // Separator
                    case 6: // Separator
                        break;
                    default:
                        // An index outside 0 to 7 is only written to the console.
                        Console.WriteLine("Case " + tbToolbar.Buttons.IndexOf(e.Button).ToString());
                        break;
                }
            }
            finally
            {
                if( m_logger.IsInfoEnabled )
                {
                    m_logger.Info("Exiting tbToolbar_ButtonClick");
                }
            }
		}

		// Test the "From" E-Mail address to see if it is properly formatted
		public static bool IsValidEmail(string EMail)
		{
            if( m_logger.IsInfoEnabled )
            {
                m_logger.Info("Entering IsValidEmail");
            }

            try
            {
                // The pattern needs one or more word characters, dots or hyphens, then @, then at
                // least one label ending in a dot, then a final run of word characters. A name at
                // a dotted domain passes; a host part with no dot, or any text with spaces, fails.
                // A new Regex is built on every call.
                Regex Expre = new Regex("^[\\w.-]+\\@(?:[\\w-]+\\.)+\\w+$");
                return Expre.IsMatch(EMail);
            }
            finally
            {
                if( m_logger.IsInfoEnabled )
                {
                    m_logger.Info("Exiting IsValidEmail");
                }
            }
		}

		// Takes a spectified file name and adds it to the attachments list.
		public void AddAttachment(string Filename)
		{
            if( m_logger.IsInfoEnabled )
            {
                m_logger.Info("Entering AddAttachment");
            }

            try
            {
                // Names of files that do not exist, including the empty string, are ignored. The
                // same file can be added twice and then shows as two items.
                if( File.Exists(Filename) )
                {
                    FileInfo fileInfo = new FileInfo(Filename);
                    ListViewItem item = lvwAttachments.Items.Add(fileInfo.Name);
                   
                    // The item shows only the file name, and the full path goes into Tag for
                    // SendMail to read. ImageIndex 5 is the same image the Attach toolbar button
                    // uses.
                    item.Tag = fileInfo.FullName;
                    item.ImageIndex = 5;
                }
            }
            finally
            {
                if( m_logger.IsInfoEnabled )
                {
                    m_logger.Info("Exiting AddAttachment");
                }
            }
		}

		/// <summary>
		/// Write-only. Every assignment, true or false, rebuilds the message through
		/// CreateNewMessage, so set it before the user starts typing.
		/// </summary>
		public bool IsBugReport
		{
			set
			{
				m_isBugReport = value;
				CreateNewMessage();
			}
		}
        #endregion 

        /// <summary>
        /// SendMail sets Success or Failure and the constructor sets Idle. MailForm_Closing refuses
        /// to close only while the status is Sending.
        /// </summary>
        private enum SendStatusEnum
        {
            Idle,
            Sending,
            Success,
            Failure
        }

        /// <summary>
        /// CreateNewMessage puts this recipient and the subject below into every bug-report
        /// message.
        /// </summary>
        private const string ERROR_TO = "service@vendor.example";
        private const string ERROR_SUBJECT = "Revolution Error Report";
        /// <summary>
        /// Restores the window position in the constructor and saves it in MailForm_Closing.
        /// </summary>
        private FormPos m_FormPos;
        private SendStatusEnum m_SendStatus;
        /// <summary>
        /// Chooses between a blank message and a bug report in CreateNewMessage. It stays false
        /// until IsBugReport is set.
        /// </summary>
        private bool m_isBugReport;
	}
}
