using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace EVTADOR.Revolution
{
public partial class SerialMonitorModeForm : System.Windows.Forms.Form
{

#region Windows Form Designer generated code

	
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SerialMonitorModeForm));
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
            this.Panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)this.pnlStatus).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pnlPort).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pnlSettings).BeginInit();
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.SuspendLayout();
            //MainMenu1
            //
            this.MainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.mnuFile, this.mnuTools, this.mnuComm, this.mnuCapture, this.mnuHelp });
            //mnuFile
            //
            this.mnuFile.Index = 0;
            this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.mnuFileExit });
            this.mnuFile.Text = "&File";
            //mnuFileExit
            //
            this.mnuFileExit.Index = 0;
            this.mnuFileExit.Text = "E&xit";
            //mnuTools
            //
            this.mnuTools.Index = 1;
            this.mnuTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.mnuToolsClearScreen, this.MenuItem5, this.mnuToolsEditMacroKeys, this.MenuItem7, this.mnuToolsOptions });
            this.mnuTools.Text = "&Tools";
            //mnuToolsClearScreen
            //
            this.mnuToolsClearScreen.Index = 0;
            this.mnuToolsClearScreen.Shortcut = Shortcut.F6;
            this.mnuToolsClearScreen.Text = "&Clear Screen";
            //MenuItem5
            //
            this.MenuItem5.Index = 1;
            this.MenuItem5.Text = "-";
            //mnuToolsEditMacroKeys
            //
            this.mnuToolsEditMacroKeys.Index = 2;
            this.mnuToolsEditMacroKeys.Text = "&Edit Macro Keys";
            //MenuItem7
            //
            this.MenuItem7.Index = 3;
            this.MenuItem7.Text = "-";
            //mnuToolsOptions
            //
            this.mnuToolsOptions.Index = 4;
            this.mnuToolsOptions.Text = "&Options...";
            //mnuComm
            //
            this.mnuComm.Index = 2;
            this.mnuComm.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.mnuCommLocalEcho, this.MenuItem1, this.mnuCommConnect, this.mnuCommDisconnect });
            this.mnuComm.Text = "&Communications";
            //mnuCommLocalEcho
            //
            this.mnuCommLocalEcho.Index = 0;
            this.mnuCommLocalEcho.Text = "Local Echo";
            //MenuItem1
            //
            this.MenuItem1.Index = 1;
            this.MenuItem1.Text = "-";
            //mnuCommConnect
            //
            this.mnuCommConnect.Index = 2;
            this.mnuCommConnect.Text = "&Connect";
            //mnuCommDisconnect
            //
            this.mnuCommDisconnect.Index = 3;
            this.mnuCommDisconnect.Text = "&Disconnect";
            //mnuCapture
            //
            this.mnuCapture.Index = 3;
            this.mnuCapture.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.mnuCaptureStart, this.mnuCaptureEnd, this.MenuItem15, this.mnuCaptureSendText });
            this.mnuCapture.Text = "Ca&pture";
            //mnuCaptureStart
            //
            this.mnuCaptureStart.Index = 0;
            this.mnuCaptureStart.Text = "&Start Capture...";
            //mnuCaptureEnd
            //
            this.mnuCaptureEnd.Index = 1;
            this.mnuCaptureEnd.Text = "&End Capture";
            //MenuItem15
            //
            this.MenuItem15.Index = 2;
            this.MenuItem15.Text = "-";
            //mnuCaptureSendText
            //
            this.mnuCaptureSendText.Index = 3;
            this.mnuCaptureSendText.Text = "Send &Text File...";
            //mnuHelp
            //
            this.mnuHelp.Index = 4;
            this.mnuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.mnuHelpMonitorMode });
            this.mnuHelp.Text = "&Help";
            //mnuHelpMonitorMode
            //
            this.mnuHelpMonitorMode.Index = 0;
            this.mnuHelpMonitorMode.Shortcut = Shortcut.F1;
            this.mnuHelpMonitorMode.Text = "&Monitor Mode Help";
            //ImageList1
            //
            this.ImageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList1.ImageStream")));
            this.ImageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.ImageList1.Images.SetKeyName(0, "");
            this.ImageList1.Images.SetKeyName(1, "");
            this.ImageList1.Images.SetKeyName(2, "");
            this.ImageList1.Images.SetKeyName(3, "");
            this.ImageList1.Images.SetKeyName(4, "");
            this.ImageList1.Images.SetKeyName(5, "");
            //SaveFileDialog1
            //
            this.SaveFileDialog1.FileName = "doc1";
            //tbToolbar
            //
            this.tbToolbar.Appearance = ToolBarAppearance.Flat;
            this.tbToolbar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] { this.tbbCopy, this.tbbPaste, this.ToolBarButton3, this.tbbConnect, this.tbbDisconnect, this.ToolBarButton6, this.tbbOptions, this.ToolBarButton8, this.tbbHelp });
            this.tbToolbar.ButtonSize = new System.Drawing.Size(23, 22);
            this.tbToolbar.DropDownArrows = true;
            this.tbToolbar.ImageList = this.ImageList1;
            this.tbToolbar.ImeMode = ImeMode.NoControl;
            this.tbToolbar.Location = new System.Drawing.Point(0, 0);
            this.tbToolbar.Name = "tbToolbar";
            this.tbToolbar.ShowToolTips = true;
            this.tbToolbar.Size = new System.Drawing.Size(672, 28);
            this.tbToolbar.TabIndex = 0;
            this.tbToolbar.Wrappable = false;
            //tbbCopy
            //
            this.tbbCopy.ImageIndex = 0;
            this.tbbCopy.Name = "tbbCopy";
            //tbbPaste
            //
            this.tbbPaste.ImageIndex = 1;
            this.tbbPaste.Name = "tbbPaste";
            //ToolBarButton3
            //
            this.ToolBarButton3.Name = "ToolBarButton3";
            this.ToolBarButton3.Style = ToolBarButtonStyle.Separator;
            //tbbConnect
            //
            this.tbbConnect.ImageIndex = 2;
            this.tbbConnect.Name = "tbbConnect";
            //tbbDisconnect
            //
            this.tbbDisconnect.ImageIndex = 3;
            this.tbbDisconnect.Name = "tbbDisconnect";
            //ToolBarButton6
            //
            this.ToolBarButton6.Name = "ToolBarButton6";
            this.ToolBarButton6.Style = ToolBarButtonStyle.Separator;
            //tbbOptions
            //
            this.tbbOptions.ImageIndex = 4;
            this.tbbOptions.Name = "tbbOptions";
            //ToolBarButton8
            //
            this.ToolBarButton8.Name = "ToolBarButton8";
            this.ToolBarButton8.Style = ToolBarButtonStyle.Separator;
            //tbbHelp
            //
            this.tbbHelp.ImageIndex = 5;
            this.tbbHelp.Name = "tbbHelp";
            //sbStatusbar
            //
            this.sbStatusbar.ImeMode = ImeMode.NoControl;
            this.sbStatusbar.Location = new System.Drawing.Point(0, 419);
            this.sbStatusbar.Name = "sbStatusbar";
            this.sbStatusbar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] { this.pnlStatus, this.pnlPort, this.pnlSettings });
            this.sbStatusbar.ShowPanels = true;
            this.sbStatusbar.Size = new System.Drawing.Size(672, 22);
            this.sbStatusbar.TabIndex = 5;
            //
            //pnlStatus
            //
            this.pnlStatus.AutoSize = StatusBarPanelAutoSize.Spring;
            this.pnlStatus.Name = "pnlStatus";
            this.pnlStatus.Width = 455;
            //
            //pnlPort
            //
            this.pnlPort.Name = "pnlPort";
            //
            //pnlSettings
            //
            this.pnlSettings.Name = "pnlSettings";
            //Panel1
            //
            this.Panel1.Controls.Add(this.btnMacro8);
            this.Panel1.Controls.Add(this.btnMacro7);
            this.Panel1.Controls.Add(this.btnMacro6);
            this.Panel1.Controls.Add(this.btnMacro5);
            this.Panel1.Controls.Add(this.btnMacro4);
            this.Panel1.Controls.Add(this.btnMacro3);
            this.Panel1.Controls.Add(this.btnMacro2);
            this.Panel1.Controls.Add(this.btnMacro1);
            this.Panel1.Dock = DockStyle.Bottom;
            this.Panel1.Location = new System.Drawing.Point(0, 371);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(672, 48);
            this.Panel1.TabIndex = 6;
            //
            //btnMacro8
            //
            this.btnMacro8.ImeMode = ImeMode.NoControl;
            this.btnMacro8.Location = new System.Drawing.Point(240, 24);
            this.btnMacro8.Name = "btnMacro8";
            this.btnMacro8.Size = new System.Drawing.Size(80, 24);
            this.btnMacro8.TabIndex = 7;
            //
            //btnMacro7
            //
            this.btnMacro7.ImeMode = ImeMode.NoControl;
            this.btnMacro7.Location = new System.Drawing.Point(160, 24);
            this.btnMacro7.Name = "btnMacro7";
            this.btnMacro7.Size = new System.Drawing.Size(80, 24);
            this.btnMacro7.TabIndex = 6;
            //
            //btnMacro6
            //
            this.btnMacro6.ImeMode = ImeMode.NoControl;
            this.btnMacro6.Location = new System.Drawing.Point(80, 24);
            this.btnMacro6.Name = "btnMacro6";
            this.btnMacro6.Size = new System.Drawing.Size(80, 24);
            this.btnMacro6.TabIndex = 5;
            //
            //btnMacro5
            //
            this.btnMacro5.ImeMode = ImeMode.NoControl;
            this.btnMacro5.Location = new System.Drawing.Point(0, 24);
            this.btnMacro5.Name = "btnMacro5";
            this.btnMacro5.Size = new System.Drawing.Size(80, 24);
            this.btnMacro5.TabIndex = 4;
            //
            //btnMacro4
            //
            this.btnMacro4.ImeMode = ImeMode.NoControl;
            this.btnMacro4.Location = new System.Drawing.Point(240, 0);
            this.btnMacro4.Name = "btnMacro4";
            this.btnMacro4.Size = new System.Drawing.Size(80, 24);
            this.btnMacro4.TabIndex = 3;
            //
            //btnMacro3
            //
            this.btnMacro3.ImeMode = ImeMode.NoControl;
            this.btnMacro3.Location = new System.Drawing.Point(160, 0);
            this.btnMacro3.Name = "btnMacro3";
            this.btnMacro3.Size = new System.Drawing.Size(80, 24);
            this.btnMacro3.TabIndex = 2;
            //
            //btnMacro2
            //
            this.btnMacro2.ImeMode = ImeMode.NoControl;
            this.btnMacro2.Location = new System.Drawing.Point(80, 0);
            this.btnMacro2.Name = "btnMacro2";
            this.btnMacro2.Size = new System.Drawing.Size(80, 24);
            this.btnMacro2.TabIndex = 1;
            //
            //btnMacro1
            //
            this.btnMacro1.ImeMode = ImeMode.NoControl;
            this.btnMacro1.Location = new System.Drawing.Point(0, 0);
            this.btnMacro1.Name = "btnMacro1";
            this.btnMacro1.Size = new System.Drawing.Size(80, 24);
            this.btnMacro1.TabIndex = 0;
            //rtfTerminal
            //
            this.rtfTerminal.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            this.rtfTerminal.Font = new System.Drawing.Font("Lucida Console", 9.75f);
            this.rtfTerminal.Location = new System.Drawing.Point(3, 3);
            this.rtfTerminal.Name = "rtfTerminal";
            this.rtfTerminal.Size = new System.Drawing.Size(666, 334);
            this.rtfTerminal.TabIndex = 1;
            this.rtfTerminal.Text = "";
            this.rtfTerminal.WordWrap = false;
            //
            //Panel2
            //
            this.Panel2.Controls.Add(this.rtfTerminal);
            this.Panel2.Dock = DockStyle.Fill;
            this.Panel2.Location = new System.Drawing.Point(0, 28);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new System.Drawing.Size(672, 343);
            this.Panel2.TabIndex = 7;
            //
            //SerialMonitorModeForm
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(672, 441);
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Controls.Add(this.sbStatusbar);
            this.Controls.Add(this.tbToolbar);
            this.Font = new System.Drawing.Font("Tahoma", 8.25f);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.MainMenu1;
            this.Name = "SerialMonitorModeForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Monitor Mode (Serial)";
            ((System.ComponentModel.ISupportInitialize)this.pnlStatus).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pnlPort).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pnlSettings).EndInit();
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	
private EVTADOR.Revolution.Library.AppSettings m_Settings
{
    get
    {
        return withEventsField_m_Settings;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        EVTADOR.Revolution.Library.AppSettings.SettingsChangedEventHandler handler = SettingsChanged;
        if (withEventsField_m_Settings is object)
        {
            withEventsField_m_Settings.SettingsChanged -= handler;
        }

        withEventsField_m_Settings = value;
        if (withEventsField_m_Settings is object)
        {
            withEventsField_m_Settings.SettingsChanged += handler;
        }
    }
}
        [AccessedThroughProperty("m_Settings")]
private EVTADOR.Revolution.Library.AppSettings withEventsField_m_Settings;
        [AccessedThroughProperty("m_localClient")]
private ObdeRex.JalvaNiaClass m_localClient;
private static readonly log4net.ILog m_logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
private EVTADOR.Revolution.Interfaces.IIndicator m_Indicator;
private EVTADOR.Revolution.Interfaces.IIndicatorComm m_indicatorComm;
private MonitorMacroKeyCollection m_macroKeys;
private const int READ_BUFFER_SIZE = 255;
private byte[] readBuffer;
private bool m_isConnected;
private bool m_wasConnectedOnStart;
private System.IO.StreamWriter m_captureFile;
        [AccessedThroughProperty("Panel2")]
private System.Windows.Forms.Panel _Panel2;

internal virtual System.Windows.Forms.Panel Panel2
{
    get
    {
        return _Panel2;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        _Panel2 = value;
    }
}

private bool m_localEcho;
private System.ComponentModel.IContainer components;
        [AccessedThroughProperty("MainMenu1")]
private MainMenu _MainMenu1;

internal virtual MainMenu MainMenu1
{
    get
    {
        return _MainMenu1;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        _MainMenu1 = value;
    }
}

        [AccessedThroughProperty("mnuFile")]
private MenuItem _mnuFile;

internal virtual MenuItem mnuFile
{
    get
    {
        return _mnuFile;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        _mnuFile = value;
    }
}

        [AccessedThroughProperty("mnuFileExit")]
private MenuItem _mnuFileExit;

internal virtual MenuItem mnuFileExit
{
    get
    {
        return _mnuFileExit;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        EventHandler handler = mnuFileExit_Click;
        var menuItem = _mnuFileExit;
        if (menuItem is object)
        {
            menuItem.Click -= handler;
        }

        _mnuFileExit = value;
        menuItem = _mnuFileExit;
        if (menuItem is object)
        {
            menuItem.Click += handler;
        }
    }
}

        [AccessedThroughProperty("mnuTools")]
private MenuItem _mnuTools;

internal virtual MenuItem mnuTools
{
    get
    {
        return _mnuTools;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        _mnuTools = value;
    }
}

        [AccessedThroughProperty("mnuToolsClearScreen")]
private MenuItem _mnuToolsClearScreen;

internal virtual MenuItem mnuToolsClearScreen
{
    get
    {
        return _mnuToolsClearScreen;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        EventHandler handler = mnuToolsClearScreen_Click;
        var menuItem = _mnuToolsClearScreen;
        if (menuItem is object)
        {
            menuItem.Click -= handler;
        }

        _mnuToolsClearScreen = value;
        menuItem = _mnuToolsClearScreen;
        if (menuItem is object)
        {
            menuItem.Click += handler;
        }
    }
}

        [AccessedThroughProperty("MenuItem5")]
private MenuItem _MenuItem5;

internal virtual MenuItem MenuItem5
{
    get
    {
        return _MenuItem5;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        _MenuItem5 = value;
    }
}

        [AccessedThroughProperty("mnuToolsEditMacroKeys")]
private MenuItem _mnuToolsEditMacroKeys;

internal virtual MenuItem mnuToolsEditMacroKeys
{
    get
    {
        return _mnuToolsEditMacroKeys;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        EventHandler handler = mnuToolsEditMacroKeys_Click;
        var menuItem = _mnuToolsEditMacroKeys;
        if (menuItem is object)
        {
            menuItem.Click -= handler;
        }

        _mnuToolsEditMacroKeys = value;
        menuItem = _mnuToolsEditMacroKeys;
        if (menuItem is object)
        {
            menuItem.Click += handler;
        }
    }
}

        [AccessedThroughProperty("MenuItem7")]
private MenuItem _MenuItem7;

internal virtual MenuItem MenuItem7
{
    get
    {
        return _MenuItem7;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        _MenuItem7 = value;
    }
}

        [AccessedThroughProperty("mnuToolsOptions")]
private MenuItem _mnuToolsOptions;

internal virtual MenuItem mnuToolsOptions
{
    get
    {
        return _mnuToolsOptions;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        EventHandler handler = mnuToolsOptions_Click;
        var menuItem = _mnuToolsOptions;
        if (menuItem is object)
        {
            menuItem.Click -= handler;
        }

        _mnuToolsOptions = value;
        menuItem = _mnuToolsOptions;
        if (menuItem is object)
        {
            menuItem.Click += handler;
        }
    }
}

        [AccessedThroughProperty("mnuComm")]
private MenuItem _mnuComm;

internal virtual MenuItem mnuComm
{
    get
    {
        return _mnuComm;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        EventHandler handler = mnuComm_Click;
        var menuItem = _mnuComm;
        if (menuItem is object)
        {
            menuItem.Click -= handler;
        }

        _mnuComm = value;
        menuItem = _mnuComm;
        if (menuItem is object)
        {
            menuItem.Click += handler;
        }
    }
}

        [AccessedThroughProperty("mnuCommConnect")]
private MenuItem _mnuCommConnect;

internal virtual MenuItem mnuCommConnect
{
    get
    {
        return _mnuCommConnect;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        EventHandler handler = mnuCommConnect_Click;
        var menuItem = _mnuCommConnect;
        if (menuItem is object)
        {
            menuItem.Click -= handler;
        }

        _mnuCommConnect = value;
        menuItem = _mnuCommConnect;
        if (menuItem is object)
        {
            menuItem.Click += handler;
        }
    }
}

        [AccessedThroughProperty("mnuCommDisconnect")]
private MenuItem _mnuCommDisconnect;

internal virtual MenuItem mnuCommDisconnect
{
    get
    {
        return _mnuCommDisconnect;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        EventHandler handler = mnuCommDisconnect_Click;
        var menuItem = _mnuCommDisconnect;
        if (menuItem is object)
        {
            menuItem.Click -= handler;
        }

        _mnuCommDisconnect = value;
        menuItem = _mnuCommDisconnect;
        if (menuItem is object)
        {
            menuItem.Click += handler;
        }
    }
}

        [AccessedThroughProperty("mnuCapture")]
private MenuItem _mnuCapture;

internal virtual MenuItem mnuCapture
{
    get
    {
        return _mnuCapture;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        _mnuCapture = value;
    }
}

        [AccessedThroughProperty("mnuCaptureStart")]
private MenuItem _mnuCaptureStart;

internal virtual MenuItem mnuCaptureStart
{
    get
    {
        return _mnuCaptureStart;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        EventHandler handler = mnuCaptureStart_Click;
        var menuItem = _mnuCaptureStart;
        if (menuItem is object)
        {
            menuItem.Click -= handler;
        }

        _mnuCaptureStart = value;
        menuItem = _mnuCaptureStart;
        if (menuItem is object)
        {
            menuItem.Click += handler;
        }
    }
}

        [AccessedThroughProperty("mnuCaptureEnd")]
private MenuItem _mnuCaptureEnd;

internal virtual MenuItem mnuCaptureEnd
{
    get
    {
        return _mnuCaptureEnd;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        EventHandler handler = mnuCaptureEnd_Click;
        var menuItem = _mnuCaptureEnd;
        if (menuItem is object)
        {
            menuItem.Click -= handler;
        }

        _mnuCaptureEnd = value;
        menuItem = _mnuCaptureEnd;
        if (menuItem is object)
        {
            menuItem.Click += handler;
        }
    }
}

        [AccessedThroughProperty("MenuItem15")]
private MenuItem _MenuItem15;

internal virtual MenuItem MenuItem15
{
    get
    {
        return _MenuItem15;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        _MenuItem15 = value;
    }
}

        [AccessedThroughProperty("mnuCaptureSendText")]
private MenuItem _mnuCaptureSendText;

internal virtual MenuItem mnuCaptureSendText
{
    get
    {
        return _mnuCaptureSendText;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        EventHandler handler = mnuCaptureSendText_Click;
        var menuItem = _mnuCaptureSendText;
        if (menuItem is object)
        {
            menuItem.Click -= handler;
        }

        _mnuCaptureSendText = value;
        menuItem = _mnuCaptureSendText;
        if (menuItem is object)
        {
            menuItem.Click += handler;
        }
    }
}

        [AccessedThroughProperty("mnuHelp")]
private MenuItem _mnuHelp;

internal virtual MenuItem mnuHelp
{
    get
    {
        return _mnuHelp;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        _mnuHelp = value;
    }
}

        [AccessedThroughProperty("mnuHelpMonitorMode")]
private MenuItem _mnuHelpMonitorMode;

internal virtual MenuItem mnuHelpMonitorMode
{
    get
    {
        return _mnuHelpMonitorMode;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        EventHandler handler = mnuHelpMonitorMode_Click;
        var menuItem = _mnuHelpMonitorMode;
        if (menuItem is object)
        {
            menuItem.Click -= handler;
        }

        _mnuHelpMonitorMode = value;
        menuItem = _mnuHelpMonitorMode;
        if (menuItem is object)
        {
            menuItem.Click += handler;
        }
    }
}

        [AccessedThroughProperty("ImageList1")]
private ImageList _ImageList1;

internal virtual ImageList ImageList1
{
    get
    {
        return _ImageList1;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        _ImageList1 = value;
    }
}

        [AccessedThroughProperty("SaveFileDialog1")]
private SaveFileDialog _SaveFileDialog1;

internal virtual SaveFileDialog SaveFileDialog1
{
    get
    {
        return _SaveFileDialog1;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        _SaveFileDialog1 = value;
    }
}

        [AccessedThroughProperty("OpenFileDialog1")]
private OpenFileDialog _OpenFileDialog1;

internal virtual OpenFileDialog OpenFileDialog1
{
    get
    {
        return _OpenFileDialog1;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        _OpenFileDialog1 = value;
    }
}

        [AccessedThroughProperty("tbToolbar")]
private ToolBar _tbToolbar;

internal virtual ToolBar tbToolbar
{
    get
    {
        return _tbToolbar;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        EventHandler handler = mnuComm_Click;
        ToolBarButtonClickEventHandler buttonClickHandler = tbToolbar_ButtonClick;
        var toolBar = _tbToolbar;
        if (toolBar is object)
        {
            toolBar.MouseEnter -= handler;
            toolBar.ButtonClick -= buttonClickHandler;
        }

        _tbToolbar = value;
        toolBar = _tbToolbar;
        if (toolBar is object)
        {
            toolBar.MouseEnter += handler;
            toolBar.ButtonClick += buttonClickHandler;
        }
    }
}

        [AccessedThroughProperty("tbbCopy")]
private ToolBarButton _tbbCopy;

internal virtual ToolBarButton tbbCopy
{
    get
    {
        return _tbbCopy;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        _tbbCopy = value;
    }
}

        [AccessedThroughProperty("tbbPaste")]
private ToolBarButton _tbbPaste;

internal virtual ToolBarButton tbbPaste
{
    get
    {
        return _tbbPaste;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        _tbbPaste = value;
    }
}

        [AccessedThroughProperty("ToolBarButton3")]
private ToolBarButton _ToolBarButton3;

internal virtual ToolBarButton ToolBarButton3
{
    get
    {
        return _ToolBarButton3;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        _ToolBarButton3 = value;
    }
}

        [AccessedThroughProperty("tbbConnect")]
private ToolBarButton _tbbConnect;

internal virtual ToolBarButton tbbConnect
{
    get
    {
        return _tbbConnect;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        _tbbConnect = value;
    }
}

        [AccessedThroughProperty("tbbDisconnect")]
private ToolBarButton _tbbDisconnect;

internal virtual ToolBarButton tbbDisconnect
{
    get
    {
        return _tbbDisconnect;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        _tbbDisconnect = value;
    }
}

        [AccessedThroughProperty("ToolBarButton6")]
private ToolBarButton _ToolBarButton6;

internal virtual ToolBarButton ToolBarButton6
{
    get
    {
        return _ToolBarButton6;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        _ToolBarButton6 = value;
    }
}

        [AccessedThroughProperty("tbbOptions")]
private ToolBarButton _tbbOptions;

internal virtual ToolBarButton tbbOptions
{
    get
    {
        return _tbbOptions;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        _tbbOptions = value;
    }
}

        [AccessedThroughProperty("ToolBarButton8")]
private ToolBarButton _ToolBarButton8;

internal virtual ToolBarButton ToolBarButton8
{
    get
    {
        return _ToolBarButton8;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        _ToolBarButton8 = value;
    }
}

        [AccessedThroughProperty("tbbHelp")]
private ToolBarButton _tbbHelp;

internal virtual ToolBarButton tbbHelp
{
    get
    {
        return _tbbHelp;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        _tbbHelp = value;
    }
}

        [AccessedThroughProperty("sbStatusbar")]
private StatusBar _sbStatusbar;

internal virtual StatusBar sbStatusbar
{
    get
    {
        return _sbStatusbar;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        _sbStatusbar = value;
    }
}

        [AccessedThroughProperty("pnlStatus")]
private StatusBarPanel _pnlStatus;

internal virtual StatusBarPanel pnlStatus
{
    get
    {
        return _pnlStatus;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        _pnlStatus = value;
    }
}

        [AccessedThroughProperty("pnlPort")]
private StatusBarPanel _pnlPort;

internal virtual StatusBarPanel pnlPort
{
    get
    {
        return _pnlPort;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        _pnlPort = value;
    }
}

        [AccessedThroughProperty("pnlSettings")]
private StatusBarPanel _pnlSettings;

internal virtual StatusBarPanel pnlSettings
{
    get
    {
        return _pnlSettings;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        _pnlSettings = value;
    }
}

        [AccessedThroughProperty("Panel1")]
private Panel _Panel1;

internal virtual Panel Panel1
{
    get
    {
        return _Panel1;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        _Panel1 = value;
    }
}

        [AccessedThroughProperty("btnMacro8")]
private Button _btnMacro8;

internal virtual Button btnMacro8
{
    get
    {
        return _btnMacro8;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        EventHandler handler = MacroButton_Click;
        var button = _btnMacro8;
        if (button is object)
        {
            button.Click -= handler;
        }

        _btnMacro8 = value;
        button = _btnMacro8;
        if (button is object)
        {
            button.Click += handler;
        }
    }
}

        [AccessedThroughProperty("btnMacro7")]
private Button _btnMacro7;

internal virtual Button btnMacro7
{
    get
    {
        return _btnMacro7;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        EventHandler handler = MacroButton_Click;
        var button = _btnMacro7;
        if (button is object)
        {
            button.Click -= handler;
        }

        _btnMacro7 = value;
        button = _btnMacro7;
        if (button is object)
        {
            button.Click += handler;
        }
    }
}

        [AccessedThroughProperty("btnMacro6")]
private Button _btnMacro6;

internal virtual Button btnMacro6
{
    get
    {
        return _btnMacro6;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        EventHandler handler = MacroButton_Click;
        var button = _btnMacro6;
        if (button is object)
        {
            button.Click -= handler;
        }

        _btnMacro6 = value;
        button = _btnMacro6;
        if (button is object)
        {
            button.Click += handler;
        }
    }
}

        [AccessedThroughProperty("btnMacro5")]
private Button _btnMacro5;

internal virtual Button btnMacro5
{
    get
    {
        return _btnMacro5;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        EventHandler handler = MacroButton_Click;
        var button = _btnMacro5;
        if (button is object)
        {
            button.Click -= handler;
        }

        _btnMacro5 = value;
        button = _btnMacro5;
        if (button is object)
        {
            button.Click += handler;
        }
    }
}

        [AccessedThroughProperty("btnMacro4")]
private Button _btnMacro4;

internal virtual Button btnMacro4
{
    get
    {
        return _btnMacro4;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        EventHandler handler = MacroButton_Click;
        var button = _btnMacro4;
        if (button is object)
        {
            button.Click -= handler;
        }

        _btnMacro4 = value;
        button = _btnMacro4;
        if (button is object)
        {
            button.Click += handler;
        }
    }
}

        [AccessedThroughProperty("btnMacro3")]
private Button _btnMacro3;

internal virtual Button btnMacro3
{
    get
    {
        return _btnMacro3;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        EventHandler handler = MacroButton_Click;
        var button = _btnMacro3;
        if (button is object)
        {
            button.Click -= handler;
        }

        _btnMacro3 = value;
        button = _btnMacro3;
        if (button is object)
        {
            button.Click += handler;
        }
    }
}

        [AccessedThroughProperty("btnMacro2")]
private Button _btnMacro2;

internal virtual Button btnMacro2
{
    get
    {
        return _btnMacro2;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        EventHandler handler = MacroButton_Click;
        var button = _btnMacro2;
        if (button is object)
        {
            button.Click -= handler;
        }

        _btnMacro2 = value;
        button = _btnMacro2;
        if (button is object)
        {
            button.Click += handler;
        }
    }
}

        [AccessedThroughProperty("btnMacro1")]
private Button _btnMacro1;

internal virtual Button btnMacro1
{
    get
    {
        return _btnMacro1;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        EventHandler handler = MacroButton_Click;
        var button = _btnMacro1;
        if (button is object)
        {
            button.Click -= handler;
        }

        _btnMacro1 = value;
        button = _btnMacro1;
        if (button is object)
        {
            button.Click += handler;
        }
    }
}

        [AccessedThroughProperty("rtfTerminal")]
private RichTextBox _rtfTerminal;

internal virtual RichTextBox rtfTerminal
{
    get
    {
        return _rtfTerminal;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        KeyEventHandler handler = rtfTerminal_KeyDown;
        KeyPressEventHandler keyPressHandler = rtfTerminal_KeyPress;
        var richTextBox = _rtfTerminal;
        if (richTextBox is object)
        {
            richTextBox.KeyDown -= handler;
            richTextBox.KeyPress -= keyPressHandler;
        }

        _rtfTerminal = value;
        richTextBox = _rtfTerminal;
        if (richTextBox is object)
        {
            richTextBox.KeyDown += handler;
            richTextBox.KeyPress += keyPressHandler;
        }
    }
}

        [AccessedThroughProperty("MenuItem1")]
private MenuItem _MenuItem1;

internal virtual MenuItem MenuItem1
{
    get
    {
        return _MenuItem1;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        _MenuItem1 = value;
    }
}

        [AccessedThroughProperty("mnuCommLocalEcho")]
private MenuItem _mnuCommLocalEcho;

internal virtual MenuItem mnuCommLocalEcho
{
    get
    {
        return _mnuCommLocalEcho;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
        EventHandler handler = mnuCommLocalEcho_Click;
        var menuItem = _mnuCommLocalEcho;
        if (menuItem is object)
        {
            menuItem.Click -= handler;
        }

        _mnuCommLocalEcho = value;
        menuItem = _mnuCommLocalEcho;
        if (menuItem is object)
        {
            menuItem.Click += handler;
        }
    }
}
#endregion
}

}
