/*
 * Runs a terminal-style window over one raw TCP socket to an address and port taken from stored
 * settings. Received bytes are shown as ASCII text, and typed keys, macro buttons, pasted text and
 * text files are sent to the socket, with an optional capture file that records both directions.
 * When it is built with a live IIndicatorComm connection, the form disconnects that object, opens
 * its own RevTcpClient and reconnects the object when the form closes. Reads run as a BeginRead
 * loop on pool threads, so every UI update is posted back to the form's thread through
 * BeginInvoke. m_isConnected decides which menus, buttons and the terminal box are enabled, and a
 * null m_localStreamWriter makes SendData drop output.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Options;
using System.IO;
using log4net;

namespace EVTADOR.Revolution
{
	/// <summary>
	/// Holds at most one TCP session at a time: LocalConnect sets m_localClient,
	/// m_localStreamWriter and m_isConnected together, and the menus, status panels and SendMacro
	/// all read that flag.
	/// </summary>
	public class NetMonitorModeForm : Form
{
	/// <summary>
	/// One logger per class, named after the declaring type; most methods log entry and exit at
	/// Info level, and only when that level is enabled.
	/// </summary>
	private static readonly ILog m_logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

	/// <summary>
	/// The Windows multimedia timer returns milliseconds since system start. Delay compares against
	/// it.
	/// </summary>
	// winmm.dll is absent under Mono; Environment.TickCount counts the same milliseconds.
	private static int timeGetTime() => System.Environment.TickCount;

		/// <summary>
		/// Signature UpdateView uses to post itself to the UI thread when text arrives on a
		/// read-callback thread.
		/// </summary>
		private delegate void UpdateViewInvoker(string text);

		/// <summary>
		/// Largest byte count requested by each BeginRead; readBuffer holds 256 bytes, so a read of
		/// up to 255 always fits.
		/// </summary>
		private const int READ_BUFFER_SIZE = 255;

		[AccessedThroughProperty("m_Settings")]
		private AppSettings _m_Settings;

		/// <summary>
		/// Assigning this moves the SettingsChanged subscription from the old AppSettings to the
		/// new one, so only the current instance can trigger UpdateColors; a null on either side is
		/// skipped.
		/// </summary>
		private AppSettings m_Settings
		{
			get
			{
				return this._m_Settings;
			}
			// Synchronized locks this form instance for the setter, so two threads cannot
			// interleave the unsubscribe and subscribe steps.
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				// A new delegate still removes the earlier subscription, because delegates with
				// the same target and method compare equal.
				AppSettings.SettingsChangedEventHandler handler = new AppSettings.SettingsChangedEventHandler(SettingsChanged);
				AppSettings m_Settings = this._m_Settings;
				if (m_Settings != null)
				{
					m_Settings.SettingsChanged -= handler;
				}
				this._m_Settings = value;
				m_Settings = this._m_Settings;
				if (m_Settings != null)
				{
					m_Settings.SettingsChanged += handler;
				}
			}
		}

		/// <summary>
		/// Socket client for the session; only LocalConnect assigns it, so after a disconnect it
		/// still holds the closed client, which is why LocalDisconnect also checks IsConnected.
		/// </summary>
		private RevTcpClient m_localClient;

		/// <summary>
		/// Writer over the client's network stream; SendData treats null as no connection and sets
		/// it to null itself after a failed write.
		/// </summary>
		private StreamWriter m_localStreamWriter;

		/// <summary>
		/// Passed on to ConnectForm when the user connects.
		/// </summary>
		private IIndicator m_Indicator;

		/// <summary>
		/// Connection object supplied by the caller or created in ConnectViaIndicatorComm; its link
		/// is dropped before this form opens its own socket, and Closing reconnects it if it was
		/// live at start.
		/// </summary>
		private IIndicatorComm m_indicatorComm;

		/// <summary>
		/// Eight macro entries read by index 0 to 7, matched to btnMacro1 to btnMacro8 in
		/// LoadMacros and MacroButton_Click.
		/// </summary>
		private MonitorMacroKeyCollection m_macroKeys;

		/// <summary>
		/// Receive buffer shared by every read; only one read is pending at a time, because
		/// AsyncReadHandler starts the next one after decoding the last.
		/// </summary>
		private byte[] readBuffer;

		/// <summary>
		/// Address and port read from settings by LocalConnect; UpdatePort shows the address in
		/// pnlPort and UpdateSettings shows the port in pnlSettings.
		/// </summary>
		private string m_remoteAddress;

		private int m_remotePort;

		/// <summary>
		/// True only between a successful LocalConnect and a disconnect; drives
		/// UpdateInterfaceState, UpdateStatus and SendMacro.
		/// </summary>
		private bool m_isConnected;

		/// <summary>
		/// Recorded once by the public constructor; Closing reconnects the indicator link only when
		/// this is true.
		/// </summary>
		private bool m_wasConnectedOnStart;

		/// <summary>
		/// Open capture writer, or null when no capture is running; WriteToCaptureFile checks it on
		/// every write.
		/// </summary>
		private StreamWriter m_captureFile;

		/// <summary>
		/// Mirrors the Local Echo menu check; when true, typed keys, pasted text, macros and file
		/// lines are also shown in the terminal.
		/// </summary>
		private bool m_localEcho;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Tags each capture write: SendData passes Outgoing and AsyncReadHandler passes Incoming.
		/// </summary>
		private enum CaptureDirection
		{
			Outgoing,
			Incoming
		}

	/// <summary>
	/// The public constructor chains here first, so the controls, the settings subscription, the
	/// colours and the macro captions all exist before any connection is attempted, and Initialize
	/// shows the disconnected state.
	/// </summary>
	private NetMonitorModeForm()
	{
	    Closing += new System.ComponentModel.CancelEventHandler(NetMonitorModeForm_Closing);
	    Paint += new System.Windows.Forms.PaintEventHandler(NetMonitorModeForm_Paint);
		// The receive buffer must exist before LocalConnect issues the first BeginRead.
		readBuffer = new byte[256];
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering New");
		}
		try
		{
			this.InitializeComponent();
			// Going through the property subscribes SettingsChanged, so later option changes
			// recolour the terminal.
			this.m_Settings = AppSettings.Create();
			this.m_macroKeys = new MonitorMacroKeyCollection();
			// Initialize must follow InitializeComponent, since it writes to panels, buttons and
			// the terminal box.
			this.Initialize();
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting New");
			}
		}
	}

	/// <summary>
	/// If the given connection is live, the form disconnects it and opens its own socket with the
	/// stored TCP address, so the two never hold the link at once. If IndicatorComm is null or not
	/// connected, the form stays disconnected until the user connects.
	/// </summary>
	public NetMonitorModeForm(IIndicator Indicator, IIndicatorComm IndicatorComm) : this()
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering New");
		}
		try
		{
		    m_Indicator = Indicator;
			this.m_indicatorComm = IndicatorComm;
			if (this.m_indicatorComm != null)
			{
				// Saved for Closing, which decides from it whether to hand the link back.
				this.m_wasConnectedOnStart = this.m_indicatorComm.IsConnected;
				this.m_isConnected = this.m_indicatorComm.IsConnected;
			}
			if (this.m_isConnected)
			{
				this.DisconnectIndicatorComm();
				// The flag is cleared before LocalConnect, which sets it true only on success, so
				// a failed connect leaves the form showing disconnected.
				this.m_isConnected = false;
				this.LocalConnect();
			}
			// Refreshes enabled states for whichever path ran above.
			this.UpdateInterfaceState();
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting New");
			}
		}
	}

	//Form overrides dispose to clean up the component list.
	[DebuggerNonUserCode]
	protected override void Dispose(bool disposing)
	{
		// components owns the main menu and image list, which InitializeComponent creates with it
		// as container.
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// The designer's controls sit behind properties; those with handlers, such as mnuFileExit
	/// below, detach the handler from the old control and attach it to the new one on each
	/// assignment.
	/// </summary>
	internal virtual System.Windows.Forms.MainMenu MainMenu1
	{
		get
		{
			return this._MainMenu1;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			this._MainMenu1 = value;
		}
	}

	[AccessedThroughProperty("MainMenu1")]
	private System.Windows.Forms.MainMenu _MainMenu1;
	internal virtual System.Windows.Forms.MenuItem mnuFile
	{
		get
		{
			return this._mnuFile;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			this._mnuFile = value;
		}
	}

	[AccessedThroughProperty("mnuFile")]
	private System.Windows.Forms.MenuItem _mnuFile;
	internal virtual System.Windows.Forms.MenuItem mnuFileExit
	{
		get
		{
			return this._mnuFileExit;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			// Exit disconnects the socket before closing the form.
			System.EventHandler handler = new System.EventHandler(mnuFileExit_Click);
			System.Windows.Forms.MenuItem mnuFileExit = this._mnuFileExit;
			if (mnuFileExit != null)
			{
				mnuFileExit.Click -= handler;
			}
			this._mnuFileExit = value;
			mnuFileExit = this._mnuFileExit;
			if (mnuFileExit != null)
			{
				mnuFileExit.Click += handler;
			}
		}
	}

	[AccessedThroughProperty("mnuFileExit")]
	private System.Windows.Forms.MenuItem _mnuFileExit;
	internal virtual System.Windows.Forms.MenuItem mnuTools
	{
		get
		{
			return this._mnuTools;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			this._mnuTools = value;
		}
	}

	[AccessedThroughProperty("mnuTools")]
	private System.Windows.Forms.MenuItem _mnuTools;
	internal virtual System.Windows.Forms.MenuItem mnuToolsClearScreen
	{
		get
		{
			return this._mnuToolsClearScreen;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			System.EventHandler handler = new System.EventHandler(mnuToolsClearScreen_Click);
			System.Windows.Forms.MenuItem mnuToolsClearScreen = this._mnuToolsClearScreen;
			if (mnuToolsClearScreen != null)
			{
				mnuToolsClearScreen.Click -= handler;
			}
			this._mnuToolsClearScreen = value;
			mnuToolsClearScreen = this._mnuToolsClearScreen;
			if (mnuToolsClearScreen != null)
			{
				mnuToolsClearScreen.Click += handler;
			}
		}
	}

	[AccessedThroughProperty("mnuToolsClearScreen")]
	private System.Windows.Forms.MenuItem _mnuToolsClearScreen;
	internal virtual System.Windows.Forms.MenuItem MenuItem5
	{
		get
		{
			return this._MenuItem5;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			this._MenuItem5 = value;
		}
	}

	[AccessedThroughProperty("MenuItem5")]
	private System.Windows.Forms.MenuItem _MenuItem5;
	internal virtual System.Windows.Forms.MenuItem mnuToolsEditMacroKeys
	{
		get
		{
			return this._mnuToolsEditMacroKeys;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			System.EventHandler handler = new System.EventHandler(mnuToolsEditMacroKeys_Click);
			System.Windows.Forms.MenuItem mnuToolsEditMacroKeys = this._mnuToolsEditMacroKeys;
			if (mnuToolsEditMacroKeys != null)
			{
				mnuToolsEditMacroKeys.Click -= handler;
			}
			this._mnuToolsEditMacroKeys = value;
			mnuToolsEditMacroKeys = this._mnuToolsEditMacroKeys;
			if (mnuToolsEditMacroKeys != null)
			{
				mnuToolsEditMacroKeys.Click += handler;
			}
		}
	}

	[AccessedThroughProperty("mnuToolsEditMacroKeys")]
	private System.Windows.Forms.MenuItem _mnuToolsEditMacroKeys;
	internal virtual System.Windows.Forms.MenuItem MenuItem7
	{
		get
		{
			return this._MenuItem7;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			this._MenuItem7 = value;
		}
	}

	[AccessedThroughProperty("MenuItem7")]
	private System.Windows.Forms.MenuItem _MenuItem7;
	internal virtual System.Windows.Forms.MenuItem mnuToolsOptions
	{
		get
		{
			return this._mnuToolsOptions;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			System.EventHandler handler = new System.EventHandler(mnuToolsOptions_Click);
			System.Windows.Forms.MenuItem mnuToolsOptions = this._mnuToolsOptions;
			if (mnuToolsOptions != null)
			{
				mnuToolsOptions.Click -= handler;
			}
			this._mnuToolsOptions = value;
			mnuToolsOptions = this._mnuToolsOptions;
			if (mnuToolsOptions != null)
			{
				mnuToolsOptions.Click += handler;
			}
		}
	}

	[AccessedThroughProperty("mnuToolsOptions")]
	private System.Windows.Forms.MenuItem _mnuToolsOptions;
	internal virtual System.Windows.Forms.MenuItem mnuComm
	{
		get
		{
			return this._mnuComm;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			System.EventHandler handler = new System.EventHandler(mnuComm_Click);
			System.Windows.Forms.MenuItem mnuComm = this._mnuComm;
			if (mnuComm != null)
			{
				mnuComm.Click -= handler;
			}
			this._mnuComm = value;
			mnuComm = this._mnuComm;
			if (mnuComm != null)
			{
				mnuComm.Click += handler;
			}
		}
	}

	[AccessedThroughProperty("mnuComm")]
	private System.Windows.Forms.MenuItem _mnuComm;
	internal virtual System.Windows.Forms.MenuItem mnuCommConnect
	{
		get
		{
			return this._mnuCommConnect;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			System.EventHandler handler = new System.EventHandler(mnuCommConnect_Click);
			System.Windows.Forms.MenuItem mnuCommConnect = this._mnuCommConnect;
			if (mnuCommConnect != null)
			{
				mnuCommConnect.Click -= handler;
			}
			this._mnuCommConnect = value;
			mnuCommConnect = this._mnuCommConnect;
			if (mnuCommConnect != null)
			{
				mnuCommConnect.Click += handler;
			}
		}
	}

	[AccessedThroughProperty("mnuCommConnect")]
	private System.Windows.Forms.MenuItem _mnuCommConnect;
	internal virtual System.Windows.Forms.MenuItem mnuCommDisconnect
	{
		get
		{
			return this._mnuCommDisconnect;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			System.EventHandler handler = new System.EventHandler(mnuCommDisconnect_Click);
			System.Windows.Forms.MenuItem mnuCommDisconnect = this._mnuCommDisconnect;
			if (mnuCommDisconnect != null)
			{
				mnuCommDisconnect.Click -= handler;
			}
			this._mnuCommDisconnect = value;
			mnuCommDisconnect = this._mnuCommDisconnect;
			if (mnuCommDisconnect != null)
			{
				mnuCommDisconnect.Click += handler;
			}
		}
	}

	[AccessedThroughProperty("mnuCommDisconnect")]
	private System.Windows.Forms.MenuItem _mnuCommDisconnect;
	internal virtual System.Windows.Forms.MenuItem mnuCapture
	{
		get
		{
			return this._mnuCapture;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			this._mnuCapture = value;
		}
	}

	[AccessedThroughProperty("mnuCapture")]
	private System.Windows.Forms.MenuItem _mnuCapture;
	internal virtual System.Windows.Forms.MenuItem mnuCaptureStart
	{
		get
		{
			return this._mnuCaptureStart;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			System.EventHandler handler = new System.EventHandler(mnuCaptureStart_Click);
			System.Windows.Forms.MenuItem mnuCaptureStart = this._mnuCaptureStart;
			if (mnuCaptureStart != null)
			{
				mnuCaptureStart.Click -= handler;
			}
			this._mnuCaptureStart = value;
			mnuCaptureStart = this._mnuCaptureStart;
			if (mnuCaptureStart != null)
			{
				mnuCaptureStart.Click += handler;
			}
		}
	}

	[AccessedThroughProperty("mnuCaptureStart")]
	private System.Windows.Forms.MenuItem _mnuCaptureStart;
	internal virtual System.Windows.Forms.MenuItem mnuCaptureEnd
	{
		get
		{
			return this._mnuCaptureEnd;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			System.EventHandler handler = new System.EventHandler(mnuCaptureEnd_Click);
			System.Windows.Forms.MenuItem mnuCaptureEnd = this._mnuCaptureEnd;
			if (mnuCaptureEnd != null)
			{
				mnuCaptureEnd.Click -= handler;
			}
			this._mnuCaptureEnd = value;
			mnuCaptureEnd = this._mnuCaptureEnd;
			if (mnuCaptureEnd != null)
			{
				mnuCaptureEnd.Click += handler;
			}
		}
	}

	[AccessedThroughProperty("mnuCaptureEnd")]
	private System.Windows.Forms.MenuItem _mnuCaptureEnd;
	internal virtual System.Windows.Forms.MenuItem MenuItem15
	{
		get
		{
			return this._MenuItem15;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			this._MenuItem15 = value;
		}
	}

	[AccessedThroughProperty("MenuItem15")]
	private System.Windows.Forms.MenuItem _MenuItem15;
	internal virtual System.Windows.Forms.MenuItem mnuCaptureSendText
	{
		get
		{
			return this._mnuCaptureSendText;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			System.EventHandler handler = new System.EventHandler(mnuCaptureSendText_Click);
			System.Windows.Forms.MenuItem mnuCaptureSendText = this._mnuCaptureSendText;
			if (mnuCaptureSendText != null)
			{
				mnuCaptureSendText.Click -= handler;
			}
			this._mnuCaptureSendText = value;
			mnuCaptureSendText = this._mnuCaptureSendText;
			if (mnuCaptureSendText != null)
			{
				mnuCaptureSendText.Click += handler;
			}
		}
	}

	[AccessedThroughProperty("mnuCaptureSendText")]
	private System.Windows.Forms.MenuItem _mnuCaptureSendText;
	internal virtual System.Windows.Forms.MenuItem mnuHelp
	{
		get
		{
			return this._mnuHelp;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			this._mnuHelp = value;
		}
	}

	[AccessedThroughProperty("mnuHelp")]
	private System.Windows.Forms.MenuItem _mnuHelp;
	internal virtual System.Windows.Forms.MenuItem mnuHelpMonitorMode
	{
		get
		{
			return this._mnuHelpMonitorMode;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			System.EventHandler handler = new System.EventHandler(mnuHelpMonitorMode_Click);
			System.Windows.Forms.MenuItem mnuHelpMonitorMode = this._mnuHelpMonitorMode;
			if (mnuHelpMonitorMode != null)
			{
				mnuHelpMonitorMode.Click -= handler;
			}
			this._mnuHelpMonitorMode = value;
			mnuHelpMonitorMode = this._mnuHelpMonitorMode;
			if (mnuHelpMonitorMode != null)
			{
				mnuHelpMonitorMode.Click += handler;
			}
		}
	}

	[AccessedThroughProperty("mnuHelpMonitorMode")]
	private System.Windows.Forms.MenuItem _mnuHelpMonitorMode;
	internal virtual System.Windows.Forms.ImageList ImageList1
	{
		get
		{
			return this._ImageList1;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			this._ImageList1 = value;
		}
	}

	[AccessedThroughProperty("ImageList1")]
	private System.Windows.Forms.ImageList _ImageList1;
	internal virtual System.Windows.Forms.SaveFileDialog SaveFileDialog1
	{
		get
		{
			return this._SaveFileDialog1;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			this._SaveFileDialog1 = value;
		}
	}

	[AccessedThroughProperty("SaveFileDialog1")]
	private System.Windows.Forms.SaveFileDialog _SaveFileDialog1;
	internal virtual System.Windows.Forms.OpenFileDialog OpenFileDialog1
	{
		get
		{
			return this._OpenFileDialog1;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			this._OpenFileDialog1 = value;
		}
	}

	[AccessedThroughProperty("OpenFileDialog1")]
	private System.Windows.Forms.OpenFileDialog _OpenFileDialog1;
	/// <summary>
	/// Besides ButtonClick, MouseEnter is routed to mnuComm_Click, so pointing at the toolbar
	/// re-runs UpdateInterfaceState and the buttons match m_isConnected.
	/// </summary>
	internal virtual System.Windows.Forms.ToolBar tbToolbar
	{
		get
		{
			return this._tbToolbar;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			System.EventHandler handler = new System.EventHandler(mnuComm_Click);
			System.Windows.Forms.ToolBarButtonClickEventHandler buttonClickHandler = new System.Windows.Forms.ToolBarButtonClickEventHandler(tbToolbar_ButtonClick);
			System.Windows.Forms.ToolBar tbToolbar = this._tbToolbar;
			if (tbToolbar != null)
			{
				tbToolbar.MouseEnter -= handler;
				tbToolbar.ButtonClick -= buttonClickHandler;
			}
			this._tbToolbar = value;
			tbToolbar = this._tbToolbar;
			if (tbToolbar != null)
			{
				tbToolbar.MouseEnter += handler;
				tbToolbar.ButtonClick += buttonClickHandler;
			}
		}
	}

	[AccessedThroughProperty("tbToolbar")]
	private System.Windows.Forms.ToolBar _tbToolbar;
	internal virtual System.Windows.Forms.ToolBarButton tbbCopy
	{
		get
		{
			return this._tbbCopy;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			this._tbbCopy = value;
		}
	}

	[AccessedThroughProperty("tbbCopy")]
	private System.Windows.Forms.ToolBarButton _tbbCopy;
	internal virtual System.Windows.Forms.ToolBarButton tbbPaste
	{
		get
		{
			return this._tbbPaste;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			this._tbbPaste = value;
		}
	}

	[AccessedThroughProperty("tbbPaste")]
	private System.Windows.Forms.ToolBarButton _tbbPaste;
	internal virtual System.Windows.Forms.ToolBarButton ToolBarButton3
	{
		get
		{
			return this._ToolBarButton3;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			this._ToolBarButton3 = value;
		}
	}

	[AccessedThroughProperty("ToolBarButton3")]
	private System.Windows.Forms.ToolBarButton _ToolBarButton3;
	internal virtual System.Windows.Forms.ToolBarButton tbbConnect
	{
		get
		{
			return this._tbbConnect;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			this._tbbConnect = value;
		}
	}

	[AccessedThroughProperty("tbbConnect")]
	private System.Windows.Forms.ToolBarButton _tbbConnect;
	internal virtual System.Windows.Forms.ToolBarButton tbbDisconnect
	{
		get
		{
			return this._tbbDisconnect;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			this._tbbDisconnect = value;
		}
	}

	[AccessedThroughProperty("tbbDisconnect")]
	private System.Windows.Forms.ToolBarButton _tbbDisconnect;
	internal virtual System.Windows.Forms.ToolBarButton ToolBarButton6
	{
		get
		{
			return this._ToolBarButton6;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			this._ToolBarButton6 = value;
		}
	}

	[AccessedThroughProperty("ToolBarButton6")]
	private System.Windows.Forms.ToolBarButton _ToolBarButton6;
	internal virtual System.Windows.Forms.ToolBarButton tbbOptions
	{
		get
		{
			return this._tbbOptions;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			this._tbbOptions = value;
		}
	}

	[AccessedThroughProperty("tbbOptions")]
	private System.Windows.Forms.ToolBarButton _tbbOptions;
	internal virtual System.Windows.Forms.ToolBarButton ToolBarButton8
	{
		get
		{
			return this._ToolBarButton8;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			this._ToolBarButton8 = value;
		}
	}

	[AccessedThroughProperty("ToolBarButton8")]
	private System.Windows.Forms.ToolBarButton _ToolBarButton8;
	internal virtual System.Windows.Forms.ToolBarButton tbbHelp
	{
		get
		{
			return this._tbbHelp;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			this._tbbHelp = value;
		}
	}

	[AccessedThroughProperty("tbbHelp")]
	private System.Windows.Forms.ToolBarButton _tbbHelp;
	internal virtual System.Windows.Forms.StatusBar sbStatusbar
	{
		get
		{
			return this._sbStatusbar;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			this._sbStatusbar = value;
		}
	}

	[AccessedThroughProperty("sbStatusbar")]
	private System.Windows.Forms.StatusBar _sbStatusbar;
	internal virtual System.Windows.Forms.StatusBarPanel pnlStatus
	{
		get
		{
			return this._pnlStatus;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			this._pnlStatus = value;
		}
	}

	[AccessedThroughProperty("pnlStatus")]
	private System.Windows.Forms.StatusBarPanel _pnlStatus;
	internal virtual System.Windows.Forms.StatusBarPanel pnlPort
	{
		get
		{
			return this._pnlPort;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			this._pnlPort = value;
		}
	}

	[AccessedThroughProperty("pnlPort")]
	private System.Windows.Forms.StatusBarPanel _pnlPort;
	internal virtual System.Windows.Forms.StatusBarPanel pnlSettings
	{
		get
		{
			return this._pnlSettings;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			this._pnlSettings = value;
		}
	}

	[AccessedThroughProperty("pnlSettings")]
	private System.Windows.Forms.StatusBarPanel _pnlSettings;
	internal virtual System.Windows.Forms.Panel Panel1
	{
		get
		{
			return this._Panel1;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			this._Panel1 = value;
		}
	}

	[AccessedThroughProperty("Panel1")]
	private System.Windows.Forms.Panel _Panel1;
	/// <summary>
	/// All eight macro buttons share MacroButton_Click, which tells them apart by comparing sender
	/// with each property.
	/// </summary>
	internal virtual System.Windows.Forms.Button btnMacro8
	{
		get
		{
			return this._btnMacro8;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			System.EventHandler handler = new System.EventHandler(MacroButton_Click);
			System.Windows.Forms.Button btnMacro = this._btnMacro8;
			if (btnMacro != null)
			{
				btnMacro.Click -= handler;
			}
			this._btnMacro8 = value;
			btnMacro = this._btnMacro8;
			if (btnMacro != null)
			{
				btnMacro.Click += handler;
			}
		}
	}

	[AccessedThroughProperty("btnMacro8")]
	private System.Windows.Forms.Button _btnMacro8;
	internal virtual System.Windows.Forms.Button btnMacro7
	{
		get
		{
			return this._btnMacro7;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			System.EventHandler handler = new System.EventHandler(MacroButton_Click);
			System.Windows.Forms.Button btnMacro = this._btnMacro7;
			if (btnMacro != null)
			{
				btnMacro.Click -= handler;
			}
			this._btnMacro7 = value;
			btnMacro = this._btnMacro7;
			if (btnMacro != null)
			{
				btnMacro.Click += handler;
			}
		}
	}

	[AccessedThroughProperty("btnMacro7")]
	private System.Windows.Forms.Button _btnMacro7;
	internal virtual System.Windows.Forms.Button btnMacro6
	{
		get
		{
			return this._btnMacro6;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			System.EventHandler handler = new System.EventHandler(MacroButton_Click);
			System.Windows.Forms.Button btnMacro = this._btnMacro6;
			if (btnMacro != null)
			{
				btnMacro.Click -= handler;
			}
			this._btnMacro6 = value;
			btnMacro = this._btnMacro6;
			if (btnMacro != null)
			{
				btnMacro.Click += handler;
			}
		}
	}

	[AccessedThroughProperty("btnMacro6")]
	private System.Windows.Forms.Button _btnMacro6;
	internal virtual System.Windows.Forms.Button btnMacro5
	{
		get
		{
			return this._btnMacro5;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			System.EventHandler handler = new System.EventHandler(MacroButton_Click);
			System.Windows.Forms.Button btnMacro = this._btnMacro5;
			if (btnMacro != null)
			{
				btnMacro.Click -= handler;
			}
			this._btnMacro5 = value;
			btnMacro = this._btnMacro5;
			if (btnMacro != null)
			{
				btnMacro.Click += handler;
			}
		}
	}

	[AccessedThroughProperty("btnMacro5")]
	private System.Windows.Forms.Button _btnMacro5;
	internal virtual System.Windows.Forms.Button btnMacro4
	{
		get
		{
			return this._btnMacro4;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			System.EventHandler handler = new System.EventHandler(MacroButton_Click);
			System.Windows.Forms.Button btnMacro = this._btnMacro4;
			if (btnMacro != null)
			{
				btnMacro.Click -= handler;
			}
			this._btnMacro4 = value;
			btnMacro = this._btnMacro4;
			if (btnMacro != null)
			{
				btnMacro.Click += handler;
			}
		}
	}

	[AccessedThroughProperty("btnMacro4")]
	private System.Windows.Forms.Button _btnMacro4;
	internal virtual System.Windows.Forms.Button btnMacro3
	{
		get
		{
			return this._btnMacro3;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			System.EventHandler handler = new System.EventHandler(MacroButton_Click);
			System.Windows.Forms.Button btnMacro = this._btnMacro3;
			if (btnMacro != null)
			{
				btnMacro.Click -= handler;
			}
			this._btnMacro3 = value;
			btnMacro = this._btnMacro3;
			if (btnMacro != null)
			{
				btnMacro.Click += handler;
			}
		}
	}

	[AccessedThroughProperty("btnMacro3")]
	private System.Windows.Forms.Button _btnMacro3;
	internal virtual System.Windows.Forms.Button btnMacro2
	{
		get
		{
			return this._btnMacro2;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			System.EventHandler handler = new System.EventHandler(MacroButton_Click);
			System.Windows.Forms.Button btnMacro = this._btnMacro2;
			if (btnMacro != null)
			{
				btnMacro.Click -= handler;
			}
			this._btnMacro2 = value;
			btnMacro = this._btnMacro2;
			if (btnMacro != null)
			{
				btnMacro.Click += handler;
			}
		}
	}

	[AccessedThroughProperty("btnMacro2")]
	private System.Windows.Forms.Button _btnMacro2;
	internal virtual System.Windows.Forms.Button btnMacro1
	{
		get
		{
			return this._btnMacro1;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			System.EventHandler handler = new System.EventHandler(MacroButton_Click);
			System.Windows.Forms.Button btnMacro = this._btnMacro1;
			if (btnMacro != null)
			{
				btnMacro.Click -= handler;
			}
			this._btnMacro1 = value;
			btnMacro = this._btnMacro1;
			if (btnMacro != null)
			{
				btnMacro.Click += handler;
			}
		}
	}

	[AccessedThroughProperty("btnMacro1")]
	private System.Windows.Forms.Button _btnMacro1;
	/// <summary>
	/// KeyDown stops local editing of some keys and KeyPress sends each typed character, so both
	/// handlers must stay attached together.
	/// </summary>
	internal virtual System.Windows.Forms.RichTextBox rtfTerminal
	{
		get
		{
			return this._rtfTerminal;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			System.Windows.Forms.KeyEventHandler handler = new System.Windows.Forms.KeyEventHandler(rtfTerminal_KeyDown);
			System.Windows.Forms.KeyPressEventHandler keyPressHandler = new System.Windows.Forms.KeyPressEventHandler(rtfTerminal_KeyPress);
			System.Windows.Forms.RichTextBox rtfTerminal = this._rtfTerminal;
			if (rtfTerminal != null)
			{
				rtfTerminal.KeyDown -= handler;
				rtfTerminal.KeyPress -= keyPressHandler;
			}
			this._rtfTerminal = value;
			rtfTerminal = this._rtfTerminal;
			if (rtfTerminal != null)
			{
				rtfTerminal.KeyDown += handler;
				rtfTerminal.KeyPress += keyPressHandler;
			}
		}
	}

	[AccessedThroughProperty("rtfTerminal")]
	private System.Windows.Forms.RichTextBox _rtfTerminal;
	internal virtual System.Windows.Forms.MenuItem MenuItem1
	{
		get
		{
			return this._MenuItem1;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			this._MenuItem1 = value;
		}
	}

	[AccessedThroughProperty("MenuItem1")]
	private System.Windows.Forms.MenuItem _MenuItem1;
	internal virtual System.Windows.Forms.MenuItem mnuCommLocalEcho
	{
		get
		{
			return this._mnuCommLocalEcho;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			// The handler flips the check mark and copies it into m_localEcho.
			System.EventHandler handler = new System.EventHandler(mnuCommLocalEcho_Click);
			System.Windows.Forms.MenuItem mnuCommLocalEcho = this._mnuCommLocalEcho;
			if (mnuCommLocalEcho != null)
			{
				mnuCommLocalEcho.Click -= handler;
			}
			this._mnuCommLocalEcho = value;
			mnuCommLocalEcho = this._mnuCommLocalEcho;
			if (mnuCommLocalEcho != null)
			{
				mnuCommLocalEcho.Click += handler;
			}
		}
	}

	[AccessedThroughProperty("mnuCommLocalEcho")]
	private System.Windows.Forms.MenuItem _mnuCommLocalEcho;
		/// <summary>
		/// Builds the menus, toolbar, status bar, macro panel and terminal box. Button order on the
		/// toolbar matters, because tbToolbar_ButtonClick switches on index: 0 copy, 1 paste, 3
		/// connect, 4 disconnect, 6 options, with separators at 2, 5 and 7 and help at 8. Images 2
		/// and 3 of ImageList1 also serve as the connected and disconnected status icons. The macro
		/// button positions set here are replaced on every Paint.
		/// </summary>
		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(NetMonitorModeForm));
			this.MainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuFileExit = new System.Windows.Forms.MenuItem();
			this.mnuTools = new System.Windows.Forms.MenuItem();
			this.mnuToolsClearScreen = new System.Windows.Forms.MenuItem();
			this.MenuItem5 = new System.Windows.Forms.MenuItem();
			this.mnuToolsEditMacroKeys = new System.Windows.Forms.MenuItem();
			this.MenuItem7 = new System.Windows.Forms.MenuItem();
			this.mnuToolsOptions = new System.Windows.Forms.MenuItem();
			this.mnuComm = new System.Windows.Forms.MenuItem();
			this.mnuCommLocalEcho = new System.Windows.Forms.MenuItem();
			this.MenuItem1 = new System.Windows.Forms.MenuItem();
			this.mnuCommConnect = new System.Windows.Forms.MenuItem();
			this.mnuCommDisconnect = new System.Windows.Forms.MenuItem();
			this.mnuCapture = new System.Windows.Forms.MenuItem();
			this.mnuCaptureStart = new System.Windows.Forms.MenuItem();
			this.mnuCaptureEnd = new System.Windows.Forms.MenuItem();
			this.MenuItem15 = new System.Windows.Forms.MenuItem();
			this.mnuCaptureSendText = new System.Windows.Forms.MenuItem();
			this.mnuHelp = new System.Windows.Forms.MenuItem();
			this.mnuHelpMonitorMode = new System.Windows.Forms.MenuItem();
			this.ImageList1 = new System.Windows.Forms.ImageList(this.components);
			this.SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.tbToolbar = new System.Windows.Forms.ToolBar();
			this.tbbCopy = new System.Windows.Forms.ToolBarButton();
			this.tbbPaste = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.tbbConnect = new System.Windows.Forms.ToolBarButton();
			this.tbbDisconnect = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this.tbbOptions = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButton8 = new System.Windows.Forms.ToolBarButton();
			this.tbbHelp = new System.Windows.Forms.ToolBarButton();
			this.sbStatusbar = new System.Windows.Forms.StatusBar();
			this.pnlStatus = new System.Windows.Forms.StatusBarPanel();
			this.pnlPort = new System.Windows.Forms.StatusBarPanel();
			this.pnlSettings = new System.Windows.Forms.StatusBarPanel();
			this.Panel1 = new System.Windows.Forms.Panel();
			this.btnMacro8 = new System.Windows.Forms.Button();
			this.btnMacro7 = new System.Windows.Forms.Button();
			this.btnMacro6 = new System.Windows.Forms.Button();
			this.btnMacro5 = new System.Windows.Forms.Button();
			this.btnMacro4 = new System.Windows.Forms.Button();
			this.btnMacro3 = new System.Windows.Forms.Button();
			this.btnMacro2 = new System.Windows.Forms.Button();
			this.btnMacro1 = new System.Windows.Forms.Button();
			this.rtfTerminal = new System.Windows.Forms.RichTextBox();
			((System.ComponentModel.ISupportInitialize)(this.pnlStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlPort)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlSettings)).BeginInit();
			this.Panel1.SuspendLayout();
			base.SuspendLayout();
			this.MainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[]
			{
				this.mnuFile,
				this.mnuTools,
				this.mnuComm,
				this.mnuCapture,
				this.mnuHelp
			});
			this.mnuFile.Index = 0;
			this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[]
			{
				this.mnuFileExit
			});
			this.mnuFile.Text = "&File";
			this.mnuFileExit.Index = 0;
			this.mnuFileExit.Text = "E&xit";
			this.mnuTools.Index = 1;
			this.mnuTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[]
			{
				this.mnuToolsClearScreen,
				this.MenuItem5,
				this.mnuToolsEditMacroKeys,
				this.MenuItem7,
				this.mnuToolsOptions
			});
			this.mnuTools.Text = "&Tools";
			this.mnuToolsClearScreen.Index = 0;
			this.mnuToolsClearScreen.Shortcut = System.Windows.Forms.Shortcut.F6;
			this.mnuToolsClearScreen.Text = "&Clear Screen";
			this.MenuItem5.Index = 1;
			this.MenuItem5.Text = "-";
			this.mnuToolsEditMacroKeys.Index = 2;
			this.mnuToolsEditMacroKeys.Text = "&Edit Macro Keys";
			this.MenuItem7.Index = 3;
			this.MenuItem7.Text = "-";
			this.mnuToolsOptions.Index = 4;
			this.mnuToolsOptions.Text = "&Options...";
			this.mnuComm.Index = 2;
			this.mnuComm.MenuItems.AddRange(new System.Windows.Forms.MenuItem[]
			{
				this.mnuCommLocalEcho,
				this.MenuItem1,
				this.mnuCommConnect,
				this.mnuCommDisconnect
			});
			this.mnuComm.Text = "&Communications";
			this.mnuCommLocalEcho.Index = 0;
			this.mnuCommLocalEcho.Text = "Local Echo";
			this.MenuItem1.Index = 1;
			this.MenuItem1.Text = "-";
			this.mnuCommConnect.Index = 2;
			this.mnuCommConnect.Text = "&Connect";
			this.mnuCommDisconnect.Index = 3;
			this.mnuCommDisconnect.Text = "&Disconnect";
			this.mnuCapture.Index = 3;
			this.mnuCapture.MenuItems.AddRange(new System.Windows.Forms.MenuItem[]
			{
				this.mnuCaptureStart,
				this.mnuCaptureEnd,
				this.MenuItem15,
				this.mnuCaptureSendText
			});
			this.mnuCapture.Text = "Ca&pture";
			this.mnuCaptureStart.Index = 0;
			this.mnuCaptureStart.Text = "&Start Capture...";
			this.mnuCaptureEnd.Index = 1;
			this.mnuCaptureEnd.Text = "&End Capture";
			this.MenuItem15.Index = 2;
			this.MenuItem15.Text = "-";
			this.mnuCaptureSendText.Index = 3;
			this.mnuCaptureSendText.Text = "Send &Text File...";
			this.mnuHelp.Index = 4;
			this.mnuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[]
			{
				this.mnuHelpMonitorMode
			});
			this.mnuHelp.Text = "&Help";
			this.mnuHelpMonitorMode.Index = 0;
			this.mnuHelpMonitorMode.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.mnuHelpMonitorMode.Text = "&Monitor Mode Help";
			this.ImageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("ImageList1.ImageStream");
			this.ImageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.ImageList1.Images.SetKeyName(0, "");
			this.ImageList1.Images.SetKeyName(1, "");
			this.ImageList1.Images.SetKeyName(2, "");
			this.ImageList1.Images.SetKeyName(3, "");
			this.ImageList1.Images.SetKeyName(4, "");
			this.ImageList1.Images.SetKeyName(5, "");
			this.SaveFileDialog1.FileName = "doc1";
			this.tbToolbar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.tbToolbar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[]
			{
				this.tbbCopy,
				this.tbbPaste,
				this.ToolBarButton3,
				this.tbbConnect,
				this.tbbDisconnect,
				this.ToolBarButton6,
				this.tbbOptions,
				this.ToolBarButton8,
				this.tbbHelp
			});
			this.tbToolbar.ButtonSize = new System.Drawing.Size(23, 22);
			this.tbToolbar.DropDownArrows = true;
			this.tbToolbar.ImageList = this.ImageList1;
			this.tbToolbar.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.tbToolbar.Location = new System.Drawing.Point(0, 0);
			this.tbToolbar.Name = "tbToolbar";
			this.tbToolbar.ShowToolTips = true;
			this.tbToolbar.Size = new System.Drawing.Size(672, 28);
			this.tbToolbar.TabIndex = 0;
			this.tbToolbar.Wrappable = false;
			this.tbbCopy.ImageIndex = 0;
			this.tbbCopy.Name = "tbbCopy";
			this.tbbPaste.ImageIndex = 1;
			this.tbbPaste.Name = "tbbPaste";
			this.ToolBarButton3.Name = "ToolBarButton3";
			this.ToolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.tbbConnect.ImageIndex = 2;
			this.tbbConnect.Name = "tbbConnect";
			this.tbbDisconnect.ImageIndex = 3;
			this.tbbDisconnect.Name = "tbbDisconnect";
			this.ToolBarButton6.Name = "ToolBarButton6";
			this.ToolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.tbbOptions.ImageIndex = 4;
			this.tbbOptions.Name = "tbbOptions";
			this.ToolBarButton8.Name = "ToolBarButton8";
			this.ToolBarButton8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.tbbHelp.ImageIndex = 5;
			this.tbbHelp.Name = "tbbHelp";
			this.sbStatusbar.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.sbStatusbar.Location = new System.Drawing.Point(0, 419);
			this.sbStatusbar.Name = "sbStatusbar";
			this.sbStatusbar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[]
			{
				this.pnlStatus,
				this.pnlPort,
				this.pnlSettings
			});
			this.sbStatusbar.ShowPanels = true;
			this.sbStatusbar.Size = new System.Drawing.Size(672, 22);
			this.sbStatusbar.TabIndex = 5;
			this.pnlStatus.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.pnlStatus.Name = "pnlStatus";
			this.pnlStatus.Width = 455;
			this.pnlPort.Name = "pnlPort";
			this.pnlSettings.Name = "pnlSettings";
			this.Panel1.Controls.Add(this.btnMacro8);
			this.Panel1.Controls.Add(this.btnMacro7);
			this.Panel1.Controls.Add(this.btnMacro6);
			this.Panel1.Controls.Add(this.btnMacro5);
			this.Panel1.Controls.Add(this.btnMacro4);
			this.Panel1.Controls.Add(this.btnMacro3);
			this.Panel1.Controls.Add(this.btnMacro2);
			this.Panel1.Controls.Add(this.btnMacro1);
			this.Panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.Panel1.Location = new System.Drawing.Point(0, 371);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(672, 48);
			this.Panel1.TabIndex = 6;
			this.btnMacro8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnMacro8.Location = new System.Drawing.Point(240, 24);
			this.btnMacro8.Name = "btnMacro8";
			this.btnMacro8.Size = new System.Drawing.Size(80, 24);
			this.btnMacro8.TabIndex = 7;
			this.btnMacro7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnMacro7.Location = new System.Drawing.Point(160, 24);
			this.btnMacro7.Name = "btnMacro7";
			this.btnMacro7.Size = new System.Drawing.Size(80, 24);
			this.btnMacro7.TabIndex = 6;
			this.btnMacro6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnMacro6.Location = new System.Drawing.Point(80, 24);
			this.btnMacro6.Name = "btnMacro6";
			this.btnMacro6.Size = new System.Drawing.Size(80, 24);
			this.btnMacro6.TabIndex = 5;
			this.btnMacro5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnMacro5.Location = new System.Drawing.Point(0, 24);
			this.btnMacro5.Name = "btnMacro5";
			this.btnMacro5.Size = new System.Drawing.Size(80, 24);
			this.btnMacro5.TabIndex = 4;
			this.btnMacro4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnMacro4.Location = new System.Drawing.Point(240, 0);
			this.btnMacro4.Name = "btnMacro4";
			this.btnMacro4.Size = new System.Drawing.Size(80, 24);
			this.btnMacro4.TabIndex = 3;
			this.btnMacro3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnMacro3.Location = new System.Drawing.Point(160, 0);
			this.btnMacro3.Name = "btnMacro3";
			this.btnMacro3.Size = new System.Drawing.Size(80, 24);
			this.btnMacro3.TabIndex = 2;
			this.btnMacro2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnMacro2.Location = new System.Drawing.Point(80, 0);
			this.btnMacro2.Name = "btnMacro2";
			this.btnMacro2.Size = new System.Drawing.Size(80, 24);
			this.btnMacro2.TabIndex = 1;
			this.btnMacro1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnMacro1.Location = new System.Drawing.Point(0, 0);
			this.btnMacro1.Name = "btnMacro1";
			this.btnMacro1.Size = new System.Drawing.Size(80, 24);
			this.btnMacro1.TabIndex = 0;
			this.rtfTerminal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtfTerminal.Font = new System.Drawing.Font("Lucida Console", 9.75f);
			this.rtfTerminal.Location = new System.Drawing.Point(0, 28);
			this.rtfTerminal.Name = "rtfTerminal";
			this.rtfTerminal.Size = new System.Drawing.Size(672, 343);
			this.rtfTerminal.TabIndex = 1;
			this.rtfTerminal.Text = "";
			this.rtfTerminal.WordWrap = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			base.ClientSize = new System.Drawing.Size(672, 441);
			base.Controls.Add(this.rtfTerminal);
			base.Controls.Add(this.Panel1);
			base.Controls.Add(this.sbStatusbar);
			base.Controls.Add(this.tbToolbar);
			this.Font = new System.Drawing.Font("Tahoma", 8.25f);
			base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			base.Menu = this.MainMenu1;
			base.Name = "NetMonitorModeForm";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Monitor Mode (TCP)";
			((System.ComponentModel.ISupportInitialize)(this.pnlStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlPort)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlSettings)).EndInit();
			this.Panel1.ResumeLayout(false);
			base.ResumeLayout(false);
			base.PerformLayout();
		}

	/// <summary>
	/// BeginRead completion callback, run on a pool thread. Each pass ends the current read, shows
	/// and captures the text, then starts the next read, so exactly one read is pending while the
	/// connection lasts. A result of zero bytes means the remote side closed the stream.
	/// </summary>
	private void AsyncReadHandler(IAsyncResult ar)
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering AsyncReadHandler");
		}
		try
		{
			// The stream is fetched again from the client rather than kept from LocalConnect, so
			// this always uses the current m_localClient.
			NetworkStream networkStream = this.m_localClient.GetStream();
			int bytesRead = networkStream.EndRead(ar);
			if (bytesRead < 1)
			{
				this.MarkAsDisconnected();
			}
			else
			{
				// Each byte becomes one character; Encoding.ASCII turns bytes above 127 into '?'.
				// For example, bytes 79 75 13 10 give "OK" followed by CR LF.
				string text = Encoding.ASCII.GetString(this.readBuffer, 0, bytesRead);
				this.UpdateView(text);
				// Incoming data is captured in the same chunks in which it was read.
				this.WriteToCaptureFile(text, NetMonitorModeForm.CaptureDirection.Incoming);
				// The next read is started only after a successful one; on failure the catch below
				// ends the loop.
				this.m_localClient.GetStream().BeginRead(this.readBuffer, 0, READ_BUFFER_SIZE, new AsyncCallback(AsyncReadHandler), null);
			}
		}
		catch (Exception ex)
		{
			// Any failure here, for example EndRead against a socket that has been closed, stops
			// the loop without starting a new read and marks the form disconnected.
			ProjectData.SetProjectError(ex);
			m_logger.Error(ex);
			this.MarkAsDisconnected();
			ProjectData.ClearProjectError();
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting AsyncReadHandler");
			}
		}
	}

	/// <summary>
	/// Safe to call from any thread. Off the UI thread it posts itself with BeginInvoke and returns
	/// without waiting, so the read loop is not held up, and posted calls run in order, so chunks
	/// appear in arrival order.
	/// </summary>
	private void UpdateView(string text)
	{
		if (!this.InvokeRequired)
		{
			this.rtfTerminal.AppendText(text);
			this.rtfTerminal.ScrollToCaret();
		}
		else
		{
			NetMonitorModeForm.UpdateViewInvoker method = new NetMonitorModeForm.UpdateViewInvoker(UpdateView);
			base.BeginInvoke(method, new object[] {text});
		}
	}

	/// <summary>
	/// Clears only the visible text; the connection and any capture file are untouched.
	/// </summary>
	private void ClearScreen()
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering ClearScreen");
		}
		try
		{
			this.rtfTerminal.Clear();
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting ClearScreen");
			}
		}
	}

	/// <summary>
	/// Shows ConnectForm so the user can set up the link through the indicator connection object;
	/// it does nothing while this form's own socket is connected. StartConnectSequence then checks
	/// whether that object came back connected.
	/// </summary>
	private void ConnectViaIndicatorComm()
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering ConnectViaIndicatorComm");
		}
		try
		{
			if (!this.m_isConnected)
			{
				// Drops any existing link on the object before the dialog tries again.
				this.DisconnectIndicatorComm();
				if (this.m_indicatorComm == null)
				{
					// Only TCP is accepted: Serial and Network throw, and any other value leaves
					// m_indicatorComm null, which is then passed to ConnectForm as it is.
					switch (AppSettings.Create().CommunicationsType)
					{
						case CommunicationsTypesEnum.Serial:
						case CommunicationsTypesEnum.Network:
							throw new ApplicationException("Wrong Monitor Mode Type");
						case CommunicationsTypesEnum.TCP:
							IndicatorCommunicationsTCP indicatorComm;
							indicatorComm = new IndicatorCommunicationsTCP(null);
							this.m_indicatorComm = indicatorComm;
							break;
					}
				}
				// Modal; using disposes the dialog once it closes.
				using (ConnectForm f = new ConnectForm(this.m_Indicator, this.m_indicatorComm, false))
				{
					f.ShowDialog(this);
				}
				// Repaints straight away, and NetMonitorModeForm_Paint lays out the macro buttons
				// again.
				base.Refresh();
			}
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting ConnectViaIndicatorComm");
			}
		}
	}

	/// <summary>
	/// Busy-waits for the given milliseconds while keeping the window responsive. For example, at
	/// tick 5000 Delay(150) sets endTime to 5150 and loops until the tick reaches it. Because
	/// DoEvents runs during the wait, other handlers, such as a Cancel click on the send-file
	/// progress form, can run inside this call.
	/// </summary>
	protected static void Delay(int Milliseconds)
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering Delay");
		}
		try
		{
			int endTime = NetMonitorModeForm.timeGetTime() + Milliseconds;
			int spinCount = 0;
			while (NetMonitorModeForm.timeGetTime() < endTime)
			{
				// The counter is reset when it hits a multiple of ten, so DoEvents runs on the
				// first pass and then once every ten spins.
				if (spinCount % 10 == 0)
				{
					Application.DoEvents();
					spinCount = 0;
				}
				Thread.SpinWait(1);
				spinCount++;
			}
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting Delay");
			}
		}
	}

	/// <summary>
	/// With no connection object nothing happens.
	/// </summary>
	private void DisconnectIndicatorComm()
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering DisconnectIndicatorComm");
		}
		try
		{
			if (this.m_indicatorComm != null)
			{
				this.m_indicatorComm.Disconnect();
			}
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting DisconnectIndicatorComm");
			}
		}
	}

	/// <summary>
	/// Maps the settings colour enum to a drawing colour. Blue, Green, Cyan, Red and Magenta map to
	/// the Dark variants, and the Light members map to the plain colours, so LightBlue gives
	/// Color.Blue. Any value not listed gives Color.Empty.
	/// </summary>
	private Color GetColor(AppSettings.AllowedColorsEnum Index)
	{
		Color result;
		switch (Index)
		{
			case AppSettings.AllowedColorsEnum.Black:
				result = Color.Black;
				break;
			case AppSettings.AllowedColorsEnum.Blue:
				result = Color.DarkBlue;
				break;
			case AppSettings.AllowedColorsEnum.Green:
				result = Color.DarkGreen;
				break;
			case AppSettings.AllowedColorsEnum.Cyan:
				result = Color.DarkCyan;
				break;
			case AppSettings.AllowedColorsEnum.Red:
				result = Color.DarkRed;
				break;
			case AppSettings.AllowedColorsEnum.Magenta:
				result = Color.DarkMagenta;
				break;
			case AppSettings.AllowedColorsEnum.Brown:
				result = Color.Brown;
				break;
			case AppSettings.AllowedColorsEnum.LightGray:
				result = Color.LightGray;
				break;
			case AppSettings.AllowedColorsEnum.DarkGray:
				result = Color.DarkGray;
				break;
			case AppSettings.AllowedColorsEnum.LightBlue:
				result = Color.Blue;
				break;
			case AppSettings.AllowedColorsEnum.LightGreen:
				result = Color.Green;
				break;
			case AppSettings.AllowedColorsEnum.LightCyan:
				result = Color.Cyan;
				break;
			case AppSettings.AllowedColorsEnum.LightRed:
				result = Color.Red;
				break;
			case AppSettings.AllowedColorsEnum.LightMegenta:
				result = Color.Magenta;
				break;
			case AppSettings.AllowedColorsEnum.Yellow:
				result = Color.Yellow;
				break;
			case AppSettings.AllowedColorsEnum.White:
				result = Color.White;
				break;
			default:
				result = Color.Empty;
				break;
		}
		return result;
	}

	/// <summary>
	/// Returns the chosen full path, or an empty string when the dialog is cancelled. The dialog
	/// starts in the user's Personal folder, with filter, title and extension taken from resources.
	/// </summary>
	private string GetFileFromOpenDialog()
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering GetFileFromOpenDialog");
		}
		string result;
		try
		{
			OpenFileDialog openFileDialog = this.OpenFileDialog1;
			openFileDialog.Filter = My.Resources.Resources.TextFilesTxtTxtAllFiles;
			openFileDialog.Title = My.Resources.Resources.OpenFile;
			openFileDialog.DefaultExt = My.Resources.Resources.Txt;
			openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			if (openFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				result = openFileDialog.FileName;
			}
			else
			{
				result = "";
			}
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting GetFileFromOpenDialog");
			}
		}
		return result;
	}

	/// <summary>
	/// Same contract as GetFileFromOpenDialog, but for choosing where a new capture file is
	/// written.
	/// </summary>
	private string GetFileFromSaveDialog()
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering GetFileFromSaveDialog");
		}
		string result;
		try
		{
			SaveFileDialog saveFileDialog = this.SaveFileDialog1;
			saveFileDialog.Filter = My.Resources.Resources.TextFilesTxtTxt;
			saveFileDialog.Title = My.Resources.Resources.SaveCaptureFile;
			saveFileDialog.DefaultExt = My.Resources.Resources.Txt;
			saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				result = saveFileDialog.FileName;
			}
			else
			{
				result = "";
			}
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting GetFileFromSaveDialog");
			}
		}
		return result;
	}

	/// <summary>
	/// Brings every status panel, the colours and the macro captions into line with current state.
	/// UpdateInterfaceState runs last so the enabled states match m_isConnected.
	/// </summary>
	private void Initialize()
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering Initialize");
		}
		try
		{
			this.UpdateStatus();
			this.UpdatePort();
			this.UpdateSettings();
			this.UpdateColors();
			this.LoadMacros();
			this.UpdateInterfaceState();
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting Initialize");
			}
		}
	}

	/// <summary>
	/// Opens this form's own socket to the address and port last stored in settings, creates the
	/// writer, sets the flag and starts the read loop. On failure the user gets a message, and
	/// either way the panels and enabled states are refreshed.
	/// </summary>
	private void LocalConnect()
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering LocalConnect");
		}
		try
		{
			AppSettings appSettings = AppSettings.Create();
			this.m_remoteAddress = appSettings.LastTCPAddress;
			// The port is converted before the inner try, so a value that Conversions.ToInteger
			// rejects throws out of this method rather than reaching the message box below.
			this.m_remotePort = Conversions.ToInteger(appSettings.LastTCPPort);
			try
			{
				this.m_localClient = new RevTcpClient();
				// With linger disabled, closing the socket returns at once instead of waiting for
				// unsent data.
				this.m_localClient.LingerState = new LingerOption(false, 0);
				this.m_localClient.Connect(this.m_remoteAddress, this.m_remotePort);
				// The writer exists before the flag is set, so SendData can write as soon as the
				// form counts as connected.
				this.m_localStreamWriter = new StreamWriter(this.m_localClient.GetStream());
				this.m_isConnected = true;
				// Starts the read loop; from here AsyncReadHandler keeps it going on pool threads.
				this.m_localClient.GetStream().BeginRead(this.readBuffer, 0, READ_BUFFER_SIZE, new AsyncCallback(AsyncReadHandler), null);
			}
			catch (Exception ex)
			{
				// On failure, m_isConnected and the writer keep their earlier values, and the
				// refresh below still runs.
				ProjectData.SetProjectError(ex);
				m_logger.Error(ex);
				Trace.WriteLine(ex.ToString());
				Interaction.MsgBox(My.Resources.Resources.UnableToOpenTheConnectionToTheRemoteIndica, MsgBoxStyle.OkOnly, null);
				ProjectData.ClearProjectError();
			}
			this.UpdateStatus();
			this.UpdateSettings();
            this.UpdatePort();
            this.UpdateInterfaceState();
            // Focus goes to the terminal so keystrokes reach rtfTerminal_KeyPress and the socket
            // straight away.
            this.rtfTerminal.Focus();
        }
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting LocalConnect");
			}
		}
	}

	/// <summary>
	/// Shuts down both directions and closes the socket, then shows the disconnected state. It does
	/// nothing if there is no client or it is not connected. The read loop is not cancelled here;
	/// it ends in AsyncReadHandler when its pending read completes.
	/// </summary>
	private void LocalDisconnect()
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering LocalDisconnect");
		}
		try
		{
			if (this.m_localClient != null && this.m_localClient.IsConnected)
			{
				this.m_localClient.Socket.Shutdown(SocketShutdown.Both);
				this.m_localClient.Socket.Close();
				this.m_isConnected = false;
				this.UpdateStatus();
				this.UpdateSettings();
				this.UpdateInterfaceState();
			}
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting LocalDisconnect");
			}
		}
	}

	/// <summary>
	/// Builds a new collection on each call, so changes made in EditMacroKeysForm appear on the
	/// buttons. The collection must hold at least eight entries, and entry n captions
	/// btnMacro(n+1).
	/// </summary>
	private void LoadMacros()
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering LoadMacros");
		}
		try
		{
			this.m_macroKeys = new MonitorMacroKeyCollection();
			this.btnMacro1.Text = this.m_macroKeys[0].KeyText;
			this.btnMacro2.Text = this.m_macroKeys[1].KeyText;
			this.btnMacro3.Text = this.m_macroKeys[2].KeyText;
			this.btnMacro4.Text = this.m_macroKeys[3].KeyText;
			this.btnMacro5.Text = this.m_macroKeys[4].KeyText;
			this.btnMacro6.Text = this.m_macroKeys[5].KeyText;
			this.btnMacro7.Text = this.m_macroKeys[6].KeyText;
			this.btnMacro8.Text = this.m_macroKeys[7].KeyText;
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting LoadMacros");
			}
		}
	}

	/// <summary>
	/// Called from the read callback thread as well as the UI thread; each Update method posts
	/// itself to the UI thread when needed. Errors during the refresh are swallowed so they cannot
	/// escape the read callback.
	/// </summary>
	private void MarkAsDisconnected()
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering MarkAsDisconnected");
		}
		try
		{
			this.m_isConnected = false;
			this.UpdateStatus();
			this.UpdateSettings();
			this.UpdatePort();
			this.UpdateInterfaceState();
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
			ProjectData.ClearProjectError();
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting MarkAsDisconnected");
			}
		}
	}

	/// <summary>
	/// Reads every line of an existing file into an array trimmed to the line count. A missing file
	/// throws FileNotFoundException, and an empty file gives an empty array.
	/// </summary>
	private string[] ReadFileToArray( string Filename)
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering ReadFileToArray");
		}
		string[] result;
		try
		{
			if (File.Exists(Filename))
			{
				string[] lines;
				int lineCount = 0;
				using (FileStream fileStream = new FileStream(Filename, FileMode.Open))
				{
					using (StreamReader streamReader = new StreamReader(fileStream))
					{
						// Starts with room for 15001 lines, indexes 0 to 15000.
						lines = new string[15001];
						while (streamReader.Peek() != -1)
						{
							lines[lineCount] = streamReader.ReadLine();
							lineCount++;
							// Grows just before the last slot is used. At lineCount 15000, which
							// equals the upper bound, the array becomes 15000 + 5000 + 1 = 20001
							// slots, and the next growth comes at 20000.
							if (lineCount == lines.GetUpperBound(0))
							{
								Array.Resize(ref lines, lines.GetUpperBound(0) + 5000 + 1);
							}
						}
					}
				}
				// Cuts off the unused slots, so the length equals the number of lines read.
				Array.Resize(ref lines, lineCount);
				result = lines;
			}
			else
			{
				throw new FileNotFoundException();
			}
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting ReadFileToArray");
			}
		}
		return result;
	}

	/// <summary>
	/// Sends a text file line by line while showing a progress form, pausing between lines. It does
	/// nothing if the file does not exist, which includes a cancelled open dialog. Blank or
	/// whitespace-only lines are not sent but still wait out the pause.
	/// </summary>
	private void SendFile(string Filename)
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering SendFile");
		}
		try
		{
			SendFileForm sendFileForm = null;
			if (File.Exists(Filename))
			{
				try
				{
					sendFileForm = new SendFileForm();
					sendFileForm.Show();
					this.rtfTerminal.Focus();
					// The whole file is read before the first line is sent.
					string[] lines = this.ReadFileToArray(Filename);
					int upperBound = lines.GetUpperBound(0);
					for (int i = 0; i <= upperBound; i++)
					{
						if (Strings.Trim(lines[i]).Length > 0)
						{
							// ReadLine strips line endings, so each line is sent with CR LF
							// whatever the file used.
							string text = string.Format("{0}{1}", lines[i], "\r\n");
							this.SendData(text);
							// SendData sets the writer to null after a failed write, so sending
							// stops on the first error.
							if (this.m_localStreamWriter == null)
							{
								return;
							}
							if (this.m_localEcho)
							{
								this.rtfTerminal.AppendText(text);
								this.rtfTerminal.ScrollToCaret();
							}
							// Progress gets the zero-based index and the last index; for the third
							// line of ten lines that is 2 of 9.
							sendFileForm.UpdateStatus(Filename, i, lines.GetUpperBound(0));
							// Cancelled can change during Delay, because DoEvents lets the
							// progress form handle clicks.
							if (sendFileForm.Cancelled)
							{
								return;
							}
						}
						// 150 ms after every line, blank or not, so a 100-line file takes at least
						// 15 seconds.
						NetMonitorModeForm.Delay(150);
					}
				}
				finally
				{
					// Runs on every exit, including both early returns, so the progress form never
					// stays open.
					sendFileForm.Dispose();
					sendFileForm = null;
				}
			}
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting SendFile");
			}
		}
	}

	private void SendData(string data)
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering SendData");
		}
		try
		{
			// Without a writer, which means no working connection, the data is dropped
			// silently. Flushing after each write sends every keystroke at once. The data is
			// captured only after a successful write.
			if (this.m_localStreamWriter != null)
			{
				try
				{
					this.m_localStreamWriter.Write(data);
					this.m_localStreamWriter.Flush();
					this.WriteToCaptureFile(data, NetMonitorModeForm.CaptureDirection.Outgoing);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					m_logger.Error(ex);
					Interaction.MsgBox(My.Resources.Resources.ThereHasBeenAnErrorWhileSendingDataToTheRe, MsgBoxStyle.OkOnly, null);
					Trace.WriteLine(ex.ToString());
					this.m_localStreamWriter = null;
					this.LocalDisconnect();
					ProjectData.ClearProjectError();
				}
			}
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting SendData");
			}
		}
	}

	/// <summary>
	/// Sends a macro's output only while connected, echoing it first without scrolling when local
	/// echo is on. Focus returns to the terminal even when nothing is sent.
	/// </summary>
	private void SendMacro(string Text)
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering SendMacro");
		}
		try
		{
			if (this.m_isConnected)
			{
				if (this.m_localEcho)
				{
					this.rtfTerminal.AppendText(Text);
				}
				this.SendData(Text);
			}
			this.rtfTerminal.Focus();
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting SendMacro");
			}
		}
	}

	/// <summary>
	/// Shows the connecting state, runs the connect dialog, and if the indicator object came back
	/// connected, drops its link and opens this form's own socket in its place. The final
	/// UpdateStatus replaces the connecting text in every case.
	/// </summary>
	private void StartConnectSequence()
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering StartConnectSequence");
		}
		try
		{
			this.pnlStatus.Text = My.Resources.Resources.Connecting;
			// Image 2 is the same icon UpdateStatus uses for connected.
			this.pnlStatus.Icon = Icon.FromHandle(new Bitmap(this.ImageList1.Images[2]).GetHicon());
			this.ConnectViaIndicatorComm();
			if (this.m_indicatorComm != null && this.m_indicatorComm.IsConnected)
			{
				this.DisconnectIndicatorComm();
				this.LocalConnect();
			}
			this.UpdateStatus();
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting StartConnectSequence");
			}
		}
	}

	/// <summary>
	/// Reads the colours from a freshly created AppSettings, so the latest saved options apply. Off
	/// the UI thread it posts itself and returns.
	/// </summary>
	private void UpdateColors()
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering UpdateColors");
		}
		try
		{
			if (this.InvokeRequired)
			{
				MethodInvoker method = new MethodInvoker(UpdateColors);
				base.BeginInvoke(method);
			}
			else
			{
				AppSettings appSettings = AppSettings.Create();
				this.rtfTerminal.BackColor = this.GetColor(appSettings.MonitorBackColor);
				this.rtfTerminal.ForeColor = this.GetColor(appSettings.MonitorForeColor);
			}
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting UpdateColors");
			}
		}
	}

	/// <summary>
	/// Makes the menus and toolbar match m_isConnected: Connect is enabled only when disconnected,
	/// and everything else listed only when connected. Disabling rtfTerminal while disconnected
	/// keeps typed keys from reaching SendData.
	/// </summary>
	private void UpdateInterfaceState()
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering UpdateInterfaceState");
		}
		try
		{
			if (this.InvokeRequired)
			{
				MethodInvoker method = new MethodInvoker(UpdateInterfaceState);
				base.BeginInvoke(method);
			}
			else
			{
				this.mnuCommConnect.Enabled = !this.m_isConnected;
				this.mnuCommDisconnect.Enabled = this.m_isConnected;
				this.mnuCaptureStart.Enabled = this.m_isConnected;
				this.mnuCaptureEnd.Enabled = this.m_isConnected;
				this.mnuCaptureSendText.Enabled = this.m_isConnected;
				this.tbbCopy.Enabled = this.m_isConnected;
				this.tbbPaste.Enabled = this.m_isConnected;
				// The toolbar copies the menu states set just above, so those lines must run
				// first.
				this.tbbConnect.Enabled = this.mnuCommConnect.Enabled;
				this.tbbDisconnect.Enabled = this.mnuCommDisconnect.Enabled;
				this.rtfTerminal.Enabled = this.m_isConnected;
			}
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting UpdateInterfaceState");
			}
		}
	}

	/// <summary>
	/// Puts the remote address, not the port, in pnlPort; it shows nothing until LocalConnect has
	/// read settings.
	/// </summary>
	private void UpdatePort()
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering UpdatePort");
		}
		try
		{
			if (this.InvokeRequired)
			{
				MethodInvoker method = new MethodInvoker(UpdatePort);
				base.BeginInvoke(method);
			}
			else
			{
				this.pnlPort.Text = this.m_remoteAddress;
			}
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting UpdatePort");
			}
		}
	}

	/// <summary>
	/// Puts the port number in pnlSettings; it shows 0 until LocalConnect has read settings.
	/// </summary>
	private void UpdateSettings()
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering UpdateSettings");
		}
		try
		{
			if (this.InvokeRequired)
			{
				MethodInvoker method = new MethodInvoker(UpdateSettings);
				base.BeginInvoke(method);
			}
			else
			{
				this.pnlSettings.Text = this.m_remotePort.ToString();
			}
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting UpdateSettings");
			}
		}
	}

	/// <summary>
	/// Shows the connected or disconnected text and icon and enables Send Text only when connected;
	/// it also overwrites the connecting text set by StartConnectSequence.
	/// </summary>
	private void UpdateStatus()
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering UpdateStatus");
		}
		try
		{
			if (this.InvokeRequired)
			{
				MethodInvoker method = new MethodInvoker(UpdateStatus);
				base.BeginInvoke(method);
			}
			else
			{
				if (this.m_isConnected)
				{
					this.pnlStatus.Text = My.Resources.Resources.Connected;
					this.pnlStatus.Icon = Icon.FromHandle(new Bitmap(this.ImageList1.Images[2]).GetHicon());
				}
				else
				{
					this.pnlStatus.Text = My.Resources.Resources.Disconnected;
					this.pnlStatus.Icon = Icon.FromHandle(new Bitmap(this.ImageList1.Images[3]).GetHicon());
				}
				this.mnuCaptureSendText.Enabled = this.m_isConnected;
			}
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting UpdateStatus");
			}
		}
	}

	/// <summary>
	/// Appends data as it is, with nothing between incoming and outgoing parts, so the file
	/// interleaves both directions in the order written. It is called from the UI thread for sends
	/// and from the read callback thread for receives, and a StreamWriter buffers, so text reaches
	/// disk when mnuCaptureEnd_Click flushes and closes it.
	/// </summary>
	private void WriteToCaptureFile(string Data, NetMonitorModeForm.CaptureDirection Direction)
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering WriteToCaptureFile");
		}
		try
		{
			if (this.m_captureFile != null)
			{
				this.m_captureFile.Write(Data);
			}
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting WriteToCaptureFile");
			}
		}
	}

	/// <summary>
	/// Raised by the AppSettings held in m_Settings; only the terminal colours are refreshed here.
	/// </summary>
	private void SettingsChanged(object sender, EventArgs e)
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering SettingsChanged");
		}
		try
		{
			this.UpdateColors();
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting SettingsChanged");
			}
		}
	}

		/// <summary>
		/// Ends any capture so the file is flushed, then, if the indicator link was live when the
		/// form opened, closes this form's socket and asks the TCP connection object to reconnect.
		/// Reconnect errors are traced only; a non-TCP setting throws.
		/// </summary>
		private void NetMonitorModeForm_Closing(object sender, CancelEventArgs e)
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Entering NetMonitorModeForm_Closing");
			}
			try
			{
				// Called directly so the capture is closed however the form is closed.
				this.mnuCaptureEnd_Click(this, EventArgs.Empty);
				AppSettings appSettings = AppSettings.Create();
				// If the link was not live at start, the socket is left as it is here.
				if (this.m_wasConnectedOnStart)
				{
					if (this.m_isConnected)
					{
						this.LocalDisconnect();
					}
					if (appSettings.CommunicationsType == CommunicationsTypesEnum.TCP)
					{
						try
						{
							((IndicatorCommunicationsTCP)this.m_indicatorComm).ReConnect();
						}
						catch (Exception ex)
						{
							ProjectData.SetProjectError(ex);
							Trace.WriteLine(ex.ToString());
							ProjectData.ClearProjectError();
						}
					}
					else
					{
						// Thrown from the Closing handler when the stored type is not TCP.
						throw new ApplicationException("Wrong Monitor Mode Type");
					}
				}
			}
			finally
			{
				if (m_logger.IsInfoEnabled)
				{
					m_logger.Info("Exiting NetMonitorModeForm_Closing");
				}
			}
		}

	/// <summary>
	/// Lays the eight macro buttons in a four-by-two grid over Panel1 on each paint. With the
	/// designed size of 672 by 48, each button is 168 by 24, and btnMacro6 sits at x 168, y 24.
	/// Integer division can leave a few pixels unused at the right.
	/// </summary>
	private void NetMonitorModeForm_Paint(object sender, PaintEventArgs e)
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering NetMonitorModeForm_Paint");
		}
		try
		{
			this.btnMacro1.SetBounds(this.Panel1.Width / 4 * 0, 0, this.Panel1.Width / 4, this.Panel1.Height / 2);
			this.btnMacro2.SetBounds(this.Panel1.Width / 4 * 1, 0, this.Panel1.Width / 4, this.Panel1.Height / 2);
			this.btnMacro3.SetBounds(this.Panel1.Width / 4 * 2, 0, this.Panel1.Width / 4, this.Panel1.Height / 2);
			this.btnMacro4.SetBounds(this.Panel1.Width / 4 * 3, 0, this.Panel1.Width / 4, this.Panel1.Height / 2);
			this.btnMacro5.SetBounds(this.Panel1.Width / 4 * 0, this.Panel1.Height / 2, this.Panel1.Width / 4, this.Panel1.Height / 2);
			this.btnMacro6.SetBounds(this.Panel1.Width / 4 * 1, this.Panel1.Height / 2, this.Panel1.Width / 4, this.Panel1.Height / 2);
			this.btnMacro7.SetBounds(this.Panel1.Width / 4 * 2, this.Panel1.Height / 2, this.Panel1.Width / 4, this.Panel1.Height / 2);
			this.btnMacro8.SetBounds(this.Panel1.Width / 4 * 3, this.Panel1.Height / 2, this.Panel1.Width / 4, this.Panel1.Height / 2);
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting NetMonitorModeForm_Paint");
			}
		}
	}

	/// <summary>
	/// Disconnecting first means Closing finds the socket already shut.
	/// </summary>
	private void mnuFileExit_Click(object sender, EventArgs e)
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering mnuFileExit_Click");
		}
		try
		{
			this.LocalDisconnect();
			base.Close();
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting mnuFileExit_Click");
			}
		}
	}

	private void mnuToolsClearScreen_Click(object sender, EventArgs e)
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering mnuToolsClearScreen_Click");
		}
		try
		{
			this.ClearScreen();
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting mnuToolsClearScreen_Click");
			}
		}
	}

	/// <summary>
	/// After the modal editor closes, LoadMacros rebuilds the collection so the buttons show the
	/// new captions.
	/// </summary>
	private void mnuToolsEditMacroKeys_Click(object sender, EventArgs e)
	{
		using (EditMacroKeysForm f = new EditMacroKeysForm())
			f.ShowDialog(this);
		this.LoadMacros();
	}

	/// <summary>
	/// Options is given the current connection state; after it is shown and disposed, every panel,
	/// the colours and the enabled states are refreshed from settings.
	/// </summary>
	private void mnuToolsOptions_Click(object sender, EventArgs e)
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering mnuToolsOptions_Click");
		}
		try
		{
			EVTADOR.Revolution.Options.Options options = new EVTADOR.Revolution.Options.Options(this.m_isConnected);
			options.Show(this);
			base.Refresh();
			options.Dispose();
			this.UpdateStatus();
			this.UpdatePort();
			this.UpdateSettings();
			this.UpdateColors();
			this.UpdateInterfaceState();
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting mnuToolsOptions_Click");
			}
		}
	}

	/// <summary>
	/// Runs when the Communications menu is clicked and when the pointer enters the toolbar,
	/// refreshing enabled states before the user picks an item.
	/// </summary>
	private void mnuComm_Click(object sender, EventArgs e)
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering mnuComm_Click");
		}
		try
		{
			this.UpdateInterfaceState();
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting mnuComm_Click");
			}
		}
	}

	/// <summary>
	/// The menu check is the source of truth; m_localEcho copies it after each toggle.
	/// </summary>
	private void mnuCommLocalEcho_Click(object sender, EventArgs e)
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering mnuCommLocalEcho_Click");
		}
		try
		{
			this.mnuCommLocalEcho.Checked = !this.mnuCommLocalEcho.Checked;
			this.m_localEcho = this.mnuCommLocalEcho.Checked;
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting mnuCommLocalEcho_Click");
			}
		}
	}

	private void mnuCommConnect_Click(object sender, EventArgs e)
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering mnuCommConnect_Click");
		}
		try
		{
			this.StartConnectSequence();
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting mnuCommConnect_Click");
			}
		}
	}

	private void mnuCommDisconnect_Click(object sender, EventArgs e)
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering mnuCommDisconnect_Click");
		}
		try
		{
			this.LocalDisconnect();
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting mnuCommDisconnect_Click");
			}
		}
	}

	/// <summary>
	/// Opens a new capture file at the path the user chooses, replacing any existing file there.
	/// Security, access and other errors each show their own message and leave m_captureFile
	/// unchanged.
	/// </summary>
	private void mnuCaptureStart_Click(object sender, EventArgs e)
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering mnuCaptureStart_Click");
		}
		try
		{
			string fileFromSaveDialog = this.GetFileFromSaveDialog();
			// A cancelled dialog returns an empty string, which this text comparison skips.
			if (Operators.CompareString(fileFromSaveDialog, "", true) != 0)
			{
				try
				{
					FileStream stream = new FileStream(fileFromSaveDialog, FileMode.Create, FileAccess.Write);
					this.m_captureFile = new StreamWriter(stream);
				}
				catch (SecurityException ex)
				{
					ProjectData.SetProjectError(ex);
					m_logger.Error(ex);
					Interaction.MsgBox(My.Resources.Resources.AnErrorHasOccuredWhileTryingToOpenTheCaptu, MsgBoxStyle.OkOnly, null);
					ProjectData.ClearProjectError();
				}
				catch (UnauthorizedAccessException ex)
				{
					ProjectData.SetProjectError(ex);
					m_logger.Error(ex);
					Interaction.MsgBox(My.Resources.Resources.AnErrorHasOccuredWhileTryingToOpenTheCaptu1, MsgBoxStyle.OkOnly, null);
					ProjectData.ClearProjectError();
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					m_logger.Error(ex);
					Interaction.MsgBox(My.Resources.Resources.AnErrorHasOccuredWhileTryingToOpenTheCaptu2, MsgBoxStyle.OkOnly, null);
					ProjectData.ClearProjectError();
				}
			}
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting mnuCaptureStart_Click");
			}
		}
	}

	/// <summary>
	/// Safe with no capture running; Closing calls it for that reason. Flushing before Close writes
	/// out any text still buffered.
	/// </summary>
	private void mnuCaptureEnd_Click(object sender, EventArgs e)
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering mnuCaptureEnd_Click");
		}
		try
		{
			if (this.m_captureFile != null)
			{
				this.m_captureFile.Flush();
				this.m_captureFile.Close();
			}
			this.m_captureFile = null;
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting mnuCaptureEnd_Click");
			}
		}
	}

	/// <summary>
	/// A cancelled dialog passes an empty path, for which SendFile does nothing.
	/// </summary>
	private void mnuCaptureSendText_Click(object sender, EventArgs e)
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering mnuCaptureSendText_Click");
		}
		try
		{
			this.SendFile(this.GetFileFromOpenDialog());
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting mnuCaptureSendText_Click");
			}
		}
	}

	/// <summary>
	/// Opens a topic in the help file; any failure is logged and traced, and no message is shown.
	/// </summary>
	private void mnuHelpMonitorMode_Click(object sender, EventArgs e)
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering mnuHelpMonitorMode_Click");
		}
		try
		{
			System.Windows.Forms.Help.ShowHelp(this, Help.HelpFilePath(), "monitor_mode.htm");
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
			m_logger.Error(ex);
			Trace.WriteLine(ex.ToString());
			ProjectData.ClearProjectError();
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting mnuHelpMonitorMode_Click");
			}
		}
	}

	/// <summary>
	/// Picks an action by the clicked button's index in the toolbar, which follows the order set in
	/// InitializeComponent; indexes without a case, such as the separators and 8, do nothing here.
	/// </summary>
	private void tbToolbar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering tbToolbar_ButtonClick");
		}
		try
		{
			switch (this.tbToolbar.Buttons.IndexOf(e.Button))
			{
				case 0:
					// Copy runs only when text is selected, so an empty selection leaves the
					// clipboard as it was.
					if (this.rtfTerminal.SelectionLength > 0)
					{
						this.rtfTerminal.Copy();
					}
					break;
				case 1:
					// Pastes by sending the clipboard text to the socket as one piece, not into
					// the box; the text appears in the terminal only with local echo.
					if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
					{
						string text = Clipboard.GetDataObject().GetData(DataFormats.Text, true).ToString();
						if (text != null)
						{
							this.SendData(text);
							if (this.m_localEcho)
							{
								this.rtfTerminal.AppendText(text);
								this.rtfTerminal.ScrollToCaret();
							}
						}
					}
					break;
				case 3:
					this.StartConnectSequence();
					break;
				case 4:
					this.LocalDisconnect();
					break;
				case 6:
					// Opens the same options path as the menu item.
					this.mnuToolsOptions_Click(this, new EventArgs());
					break;
			}
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting tbToolbar_ButtonClick");
			}
		}
	}

	/// <summary>
	/// Finds which button raised the click and sends that entry's output; a sender matching none of
	/// the eight does nothing.
	/// </summary>
	private void MacroButton_Click(object sender, EventArgs e)
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering MacroButton_Click");
		}
		try
		{
			if (sender == this.btnMacro1)
			{
				this.SendMacro(this.m_macroKeys[0].OutputMacro);
			}
			else if (sender == this.btnMacro2)
			{
				this.SendMacro(this.m_macroKeys[1].OutputMacro);
			}
			else if (sender == this.btnMacro3)
			{
				this.SendMacro(this.m_macroKeys[2].OutputMacro);
			}
			else if (sender == this.btnMacro4)
			{
				this.SendMacro(this.m_macroKeys[3].OutputMacro);
			}
			else if (sender == this.btnMacro5)
			{
				this.SendMacro(this.m_macroKeys[4].OutputMacro);
			}
			else if (sender == this.btnMacro6)
			{
				this.SendMacro(this.m_macroKeys[5].OutputMacro);
			}
			else if (sender == this.btnMacro7)
			{
				this.SendMacro(this.m_macroKeys[6].OutputMacro);
			}
			else if (sender == this.btnMacro8)
			{
				this.SendMacro(this.m_macroKeys[7].OutputMacro);
			}
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting MacroButton_Click");
			}
		}
	}

	/// <summary>
	/// Back and Delete are always marked handled so text already shown is not edited, and Return is
	/// handled unless local echo is on, so the box gets a new line only when echo is on. Other keys
	/// pass through to KeyPress.
	/// </summary>
	private void rtfTerminal_KeyDown(object sender, KeyEventArgs e)
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering rtfTerminal_KeyDown");
		}
		try
		{
			Keys keyCode = e.KeyCode;
			if (keyCode != Keys.Back)
			{
				if (keyCode != Keys.Delete)
				{
					if (keyCode == Keys.Return)
					{
						e.Handled = !this.m_localEcho;
					}
				}
				else
				{
					e.Handled = true;
				}
			}
			else
			{
				e.Handled = true;
			}
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting rtfTerminal_KeyDown");
			}
		}
	}

	/// <summary>
	/// Every typed character is sent, one per call, whether or not echo is on. Handled is true
	/// without local echo, so the character is sent but not shown, and shown text comes only from
	/// the remote side.
	/// </summary>
	private void rtfTerminal_KeyPress(object sender, KeyPressEventArgs e)
	{
		if (m_logger.IsInfoEnabled)
		{
			m_logger.Info("Entering rtfTerminal_KeyPress");
		}
		try
		{
			e.Handled = !this.m_localEcho;
			this.SendData(Conversions.ToString(e.KeyChar));
			this.rtfTerminal.ScrollToCaret();
		}
		finally
		{
			if (m_logger.IsInfoEnabled)
			{
				m_logger.Info("Exiting rtfTerminal_KeyPress");
			}
		}
	}
}
}
