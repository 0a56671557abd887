using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace EVTADOR.Revolution
{

public partial class SerialMonitorModeForm : System.Windows.Forms.Form
{

#region Constructor/Destructor (New/Dispose)

    private SerialMonitorModeForm() : base()
    {
        // Both close events are hooked. The Closing handler releases the local port and restores
        // the indicator link if it was live at start. The FormClosing handler closes the port and
        // drops the client.
        Closing += new System.ComponentModel.CancelEventHandler(this.NetMonitorModeForm_Closing);
        FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SerialMonitorModeForm_FormClosing);
        this.Paint += new System.Windows.Forms.PaintEventHandler(this.NetMonitorModeForm_Paint);
        this.readBuffer = new byte[READ_BUFFER_SIZE + 1];
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering New");
        try
        {
            this.InitializeComponent();
            // Assigning through the m_Settings property subscribes SettingsChanged, so a change in
            // settings reapplies the terminal colours.
            this.m_Settings = EVTADOR.Revolution.Library.AppSettings.Create();
            this.m_macroKeys = new MonitorMacroKeyCollection();
            // This must follow InitializeComponent, because it sets the status panel, colours,
            // macro captions and menu state on the designer controls.
            this.Initialize();
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting New");
        }
    }

    protected override void Dispose(bool disposing)
    {
        // components holds the menu and the image list; the base call disposes the child controls.
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    #endregion

    #region Constructor/Destructor Helpers/Support (New/Dispose)

    /// <summary>
    /// Create an instance of Monitor Mode.
    /// </summary>
    /// <param name="Indicator"></param>
    /// <param name="IndicatorComm"></param>
    public SerialMonitorModeForm(EVTADOR.Revolution.Interfaces.IIndicator Indicator, EVTADOR.Revolution.Interfaces.IIndicatorComm IndicatorComm) : this()
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering New");
        try
        {
            this.m_Indicator = Indicator;
            this.m_indicatorComm = IndicatorComm;
            {
                var indicatorComm = this.m_indicatorComm;
                // If no link is given, the form starts disconnected and the user connects from the
                // menu or toolbar.
                if (indicatorComm is null == false)
                {
                    // Existing Connection
                    this.m_wasConnectedOnStart = indicatorComm.IsConnected;
                    // m_wasConnectedOnStart alone decides, in the Closing handler, whether the
                    // indicator link is reconnected. Nothing else in this class changes it.
                    this.m_isConnected = indicatorComm.IsConnected;
                }
            }
            // Already connected
            if (this.m_isConnected)
            {
                // The link is disconnected first because LocalConnect opens the same port from the
                // same AppSettings, and a serial port has one owner at a time.
                this.DisconnectIndicatorComm();
                this.LocalConnect();
            }
            // This runs again because m_isConnected may have changed since Initialize ran in the
            // private constructor.
            this.UpdateInterfaceState();
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting New");
        }
    }

    #endregion

#region Methods



    /// <summary>
    /// Called whenever we receive data from our remote connection.  We write the data out to the screen and then
    /// add it to the capture file if appropriate.
    /// </summary>
    /// <remarks></remarks>
    private void m_localClient_Receive()
    {
        try
        {
            // The text is shown through UpdateView, which may queue it to the UI thread, but it is
            // written to the capture file at once. So the file can get data before the screen
            // does.
            string Input = Conversions.ToString(this.m_localClient.Input);
            this.UpdateView(Input);

            // We grab the text as soon as we can so we can get it all.
            this.WriteToCaptureFile((string)(Input), SerialMonitorModeForm.CaptureDirection.Incoming);
        }
        catch (Exception Ex)
        {
            m_logger.Error(Ex);
            // Only the flag and the interface change here. The port is not closed.
            this.MarkAsDisconnected();
        }
    }

    private delegate void UpdateViewInvoker(string text);

    /// <summary>
    /// Used when updating our display, this acts as the cross-thread delegate.
    /// </summary>
    /// <param name="text"></param>
    private void UpdateView(string text)
    {
        // Callable from any thread. Off the UI thread it re-posts itself with BeginInvoke and
        // returns at once, so text arrives in posting order but after this call has returned.
        if (!this.InvokeRequired)
        {
            this.rtfTerminal.AppendText(text);
        }
        else
        {
            // Delegate call
            var invoker = new UpdateViewInvoker(this.UpdateView);
            this.BeginInvoke(invoker, new object[] { text });
        }
    }

    /// <summary>
    /// Clear our terminal screen.
    /// </summary>
    /// <remarks></remarks>
    private void ClearScreen()
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering ClearScreen");
        try
        {
            rtfTerminal.Clear();
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting ClearScreen");
        }
    }


    /// <summary>
    /// Connect using the Indicator Comm communications.
    /// </summary>
    /// <remarks></remarks>
    private void ConnectViaIndicatorComm()
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering ConnectViaIndicatorComm");
        try
        {
            if (!this.m_isConnected)
            {
                this.DisconnectIndicatorComm();
                if (this.m_indicatorComm is null)
                {
                    var AS = EVTADOR.Revolution.Library.AppSettings.Create();
                    switch (AS.CommunicationsType)
                    {
                        case EVTADOR.Revolution.Library.CommunicationsTypesEnum.RS232:
                            {
                                this.m_indicatorComm = new EVTADOR.Revolution.Library.IndicatorCommunications(AS.CommPort, AS.CommPortSettings, AS.AutoDetectCommunications, My.MySettingsProperty.Settings.ChunkSize, My.MySettingsProperty.Settings.ChunkDelay);
                                break;
                            }

                        case EVTADOR.Revolution.Library.CommunicationsTypesEnum.RS485:
                            {
                                this.m_indicatorComm = new EVTADOR.Revolution.Library.IndicatorCommunications485(AS.CommPort, AS.CommPortSettings, AS.AutoDetectCommunications, My.MySettingsProperty.Settings.ChunkSize, My.MySettingsProperty.Settings.ChunkDelay);
                                break;
                            }
                        case EVTADOR.Revolution.Library.CommunicationsTypesEnum.RS232_Network:
                            {
                                throw new System.ApplicationException("Wrong Monitor Mode Type");
                            }
                    }
                }
                // Now make sure that we allow connection with only the needed components.
                using (var fConnect = new global::EVTADOR.Revolution.ConnectForm(m_Indicator, m_indicatorComm, false))
                {
                    fConnect.ShowDialog(this);
                }
                this.Refresh();
            }
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting ConnectViaIndicatorComm");
        }
    }


    /// <summary>
    /// Delay the specified number of milliseconds.
    /// </summary>
    /// <param name="Milliseconds"></param>
    /// <remarks></remarks>
    protected static void Delay(int Milliseconds)
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering Delay");
        try
        {
            // The checked addition throws OverflowException, rather than wrapping, if
            // timeGetTime() plus Milliseconds passes int.MaxValue. Example: a tick of 1000 with
            // Milliseconds 150 gives an end time of 1150.
            int EndTime = checked((timeGetTime() + Milliseconds));
            int DoEventsCounter = 0;
            // This is a busy wait, not a sleep, so the form keeps pumping messages. DoEvents lets
            // clicks run from inside this wait, including the cancel on the send-status form, so
            // handlers can re-enter this class while a file is being sent.
            while (timeGetTime() < EndTime)
            {

                // We only doevents 1 out of every 10 times...faster and less CPU overhead
                if ((DoEventsCounter % 10) == 0)
                {
                    // The counter is 0 on the first pass and again after each reset, so messages
                    // are pumped on passes 1, 11, 21 and so on. The reset also keeps the checked
                    // increment below from ever growing past 10.
                    System.Windows.Forms.Application.DoEvents();
                    DoEventsCounter = 0;
                }
                System.Threading.Thread.SpinWait(1);
                DoEventsCounter = checked((DoEventsCounter + 1));
            }
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting Delay");
        }
    }

    /// <summary>
    /// timeGetTime gives milliseconds since Windows started, and Delay compares it as a signed int.
    /// </summary>
    // winmm.dll is absent under Mono; Environment.TickCount counts the same milliseconds.
    private static int timeGetTime() => System.Environment.TickCount;

    /// <summary>
    /// Disconnect the IndicatorComm subsystem.  If we don't have an active connection (to anything), then
    /// don't take any action.
    /// </summary>
    /// <remarks></remarks>
    private void DisconnectIndicatorComm()
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering DisconnectIndicatorComm");
        try
        {
            if (!(this.m_indicatorComm is null))
            {
                this.m_indicatorComm.Disconnect();
            }
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting DisconnectIndicatorComm");
        }
    }


    /// <summary>
    /// Take the passed setting and convert it to a <see cref='System.Drawing.Color'/> value.
    /// </summary>
    /// <param name="Index"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    private System.Drawing.Color GetColor(EVTADOR.Revolution.Library.AppSettings.AllowedColorsEnum Index)
    {
        // Any value not listed below leaves this as default, which is Color.Empty.
        System.Drawing.Color returnValue = default(System.Drawing.Color);

        switch (Index)
        {
            case EVTADOR.Revolution.Library.AppSettings.AllowedColorsEnum.Black:
                {
                    returnValue = System.Drawing.Color.Black;
                    break;
                }
            // Plain names give the darker shade and the Dark names give the brighter one. Blue
            // gives DarkBlue while DarkBlue gives Blue, and White gives LightGray while DarkWhite
            // gives White.
            case EVTADOR.Revolution.Library.AppSettings.AllowedColorsEnum.Blue:
                {
                    returnValue = System.Drawing.Color.DarkBlue;
                    break;
                }
            case EVTADOR.Revolution.Library.AppSettings.AllowedColorsEnum.Green:
                {
                    returnValue = System.Drawing.Color.DarkGreen;
                    break;
                }
            case EVTADOR.Revolution.Library.AppSettings.AllowedColorsEnum.Cyan:
                {
                    returnValue = System.Drawing.Color.DarkCyan;
                    break;
                }
            case EVTADOR.Revolution.Library.AppSettings.AllowedColorsEnum.Red:
                {
                    returnValue = System.Drawing.Color.DarkRed;
                    break;
                }
            case EVTADOR.Revolution.Library.AppSettings.AllowedColorsEnum.Magenta:
                {
                    returnValue = System.Drawing.Color.DarkMagenta;
                    break;
                }
            case EVTADOR.Revolution.Library.AppSettings.AllowedColorsEnum.Brown:
                {
                    returnValue = System.Drawing.Color.Brown;
                    break;
                }
            case EVTADOR.Revolution.Library.AppSettings.AllowedColorsEnum.White:
                {
                    returnValue = System.Drawing.Color.LightGray;
                    break;
                }
            case EVTADOR.Revolution.Library.AppSettings.AllowedColorsEnum.Gray:
                {
                    returnValue = System.Drawing.Color.DarkGray;
                    break;
                }
            case EVTADOR.Revolution.Library.AppSettings.AllowedColorsEnum.DarkBlue:
                {
                    returnValue = System.Drawing.Color.Blue;
                    break;
                }
            case EVTADOR.Revolution.Library.AppSettings.AllowedColorsEnum.DarkGreen:
                {
                    returnValue = System.Drawing.Color.Green;
                    break;
                }
            case EVTADOR.Revolution.Library.AppSettings.AllowedColorsEnum.DarkCyan:
                {
                    returnValue = System.Drawing.Color.Cyan;
                    break;
                }
            case EVTADOR.Revolution.Library.AppSettings.AllowedColorsEnum.DarkRed:
                {
                    returnValue = System.Drawing.Color.Red;
                    break;
                }
            case EVTADOR.Revolution.Library.AppSettings.AllowedColorsEnum.DarkMagenta:
                {
                    returnValue = System.Drawing.Color.Magenta;
                    break;
                }
            case EVTADOR.Revolution.Library.AppSettings.AllowedColorsEnum.DarkYellow:
                {
                    returnValue = System.Drawing.Color.Yellow;
                    break;
                }
            case EVTADOR.Revolution.Library.AppSettings.AllowedColorsEnum.DarkWhite:
                {
                    returnValue = System.Drawing.Color.White;
                    break;
                }
        }

        return returnValue;
    }


    /// <summary>
    /// Get a filename/path from the Open File dialog.
    /// </summary>
    /// <returns></returns>
    /// <remarks></remarks>
    private string GetFileFromOpenDialog()
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering GetFileFromOpenDialog");
        try
        {
            // Open dialog box ---------------------------
            var OpenFile = OpenFileDialog1;
            OpenFile.Filter = My.Resources.Resources.TextFilesTxtTxtAllFiles;
            OpenFile.Title = My.Resources.Resources.OpenFile;
            OpenFile.DefaultExt = My.Resources.Resources.Txt;
            // Personal is the user's Documents folder.
            OpenFile.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            // initialize the starting path as the users home directory
            if (OpenFile.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                return OpenFile.FileName;
            }
            else
            {
                // Cancel gives an empty string. SendFile then finds no such file and sends
                // nothing.
                return "";
            }
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting GetFileFromOpenDialog");
        }
    }


    /// <summary>
    /// Get a filename/path from the Save File dialog.
    /// </summary>
    /// <returns></returns>
    /// <remarks></remarks>
    private string GetFileFromSaveDialog()
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering GetFileFromSaveDialog");
        try
        {
            var SaveFile = SaveFileDialog1;
            // Save which file dialog box ---------------------------
            SaveFile.Filter = My.Resources.Resources.TextFilesTxtTxt;
            SaveFile.Title = My.Resources.Resources.SaveCaptureFile;
            SaveFile.DefaultExt = My.Resources.Resources.Txt;
            SaveFile.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            // initialize the starting path as the users home directory
            if (SaveFile.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                return SaveFile.FileName;
            }
            else
            {
                // Cancel gives an empty string, which mnuCaptureStart_Click treats as no capture.
                return "";
            }
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting GetFileFromSaveDialog");
        }
    }


    /// <summary>
    /// Method which will allow this object to set itself up.
    /// </summary>
    /// <remarks></remarks>
    private void Initialize()
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering Initialize");
        try
        {
            // Set the different parts (status, toolbar, etc)
            this.UpdateStatus();
            this.UpdateColors();
            this.LoadMacros();
            this.UpdateInterfaceState();
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting Initialize");
        }
    }


    /// <summary>
    /// Open the connection to the other side.
    /// </summary>
    /// <remarks></remarks>
    private void LocalConnect()
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering LocalConnect");
        try
        {

            // Local variables -----------------------------
            var AS = EVTADOR.Revolution.Library.AppSettings.Create();

            // Code ----------------------------------------
            // Setup the connection
            // Create our connection object
            try
            {
                // A new client is built on every connect, configured from the same AppSettings
                // port and settings as the indicator link.
                this.m_localClient = new ObdeRex.JalvaNiaClass();
                this.m_localClient.Receive += this.m_localClient_Receive;
                // We need to do an extra connect to handle local communications -- this uses the settings defined for connection via IndicatorComm
                // Set our properties
                {
                    var withBlock3 = this.m_localClient;
                    withBlock3.Settings = AS.CommPortSettings;
                    withBlock3.CommPort = AS.CommPort;
                    withBlock3.SerialNumber = "YOUR-JALVANIA-SERIAL";
                    withBlock3.AutoReceive = false;
                    withBlock3.AutoSend = false;
                    withBlock3.RThreshold = 1;
                    withBlock3.CommEcho = false;
                    withBlock3.InputEcho = false;
                    withBlock3.InputLen = 0;
                    withBlock3.InTimeOut = 0;
                    withBlock3.InBufferSize = 64000;
                    withBlock3.InputMode = ObdeRex.CommInputMode.comInputModeText;
                    withBlock3.Handshaking = ObdeRex.Handshaking.comHandshakingNone;
                    // Open our connection
                    withBlock3.PortOpen = true;

                    // This is reached only if opening the port did not throw. On any failure
                    // m_isConnected keeps its old value and the user sees a message box.
                    this.m_isConnected = true;
                }
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
                Trace.WriteLine(ex.ToString());
                var msgButtons = MsgBoxStyle.OkOnly;
                Interaction.MsgBox(My.Resources.Resources.UnableToOpenTheConnectionToTheRemoteIndica, msgButtons, null);
            }
            // Update the interface
            this.UpdateStatus();
            // This runs after success and failure alike, so the menus match m_isConnected.
            this.UpdateInterfaceState();
            // Make sure that our focus is on the RichTextBox
            this.rtfTerminal.Focus();
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting LocalConnect");
        }
    }


    /// <summary>
    /// Close up our communications to the other side.
    /// </summary>
    /// <remarks></remarks>
    private void LocalDisconnect()
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering LocalDisconnect");
        try
        {
            // Nothing happens unless the port is open. In that case m_isConnected and the
            // interface are left as they are.
            if (this.m_localClient != null && this.m_localClient.PortOpen)
            {
                this.m_localClient.PortOpen = false;
                this.m_isConnected = false;
                this.UpdateStatus();
                this.UpdateInterfaceState();
            }
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting LocalDisconnect");
        }
    }


    /// <summary>
    //   Load our macro keys from their storage locations.
    /// </summary>
    /// <remarks>
    /// </remarks>
    private void LoadMacros()
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering LoadMacros");
        try
        {
            // A fresh collection is built each time. Indices 0 to 7 feed buttons 1 to 8, so it
            // must hold at least eight keys.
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
                m_logger.Info("Exiting LoadMacros");
        }
    }


    /// <summary>
    /// Mark our communications as disconnected from the perspective of the interface.
    /// </summary>
    /// <remarks></remarks>
    private void MarkAsDisconnected()
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering MarkAsDisconnected");
        try
        {
            this.m_isConnected = false;
            this.UpdateStatus();
            this.UpdateInterfaceState();
        }
        catch (Exception ex)
        {
            // just a cleanup issue...we don't need to do anything
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting MarkAsDisconnected");
        }
    }


    /// <summary>
    /// Read a file from the disk into an array.
    /// </summary>
    /// <param name="Filename"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    private string[] ReadFileToArray(string Filename)
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering ReadFileToArray");
        try
        {
            // Local variables --------------------------------------
            string[] FileContents = null;

            // Code -------------------------------------------------
            if (System.IO.File.Exists(Filename))
            {
                int i = 0;

                using (var fs = new System.IO.FileStream(Filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                {
                    using (var sr = new System.IO.StreamReader(fs))
                    {
                        // Very big
                        FileContents = new string[15001];
                        // Peek returns -1 at end of stream. ReadLine drops the line ending, and a
                        // last line without one is still read.
                        while (sr.Peek() != -1)
                        {
                            FileContents[i] = sr.ReadLine();
                            i = checked(i + 1);
                            // The array grows before its last slot is filled, so FileContents[i]
                            // always has room. It starts with 15001 slots (upper bound 15000).
                            // When i reaches 15000 it becomes 20001 slots, then 25001 at i =
                            // 20000, growing by 5000 each time.
                            if (i == FileContents.GetUpperBound(0))
                            {
                                FileContents = (string[])Utils.CopyArray(FileContents, new string[FileContents.GetUpperBound(0) + 0x1388 + 1]);
                            }
                        }
                    }
                }

                // Size it back down to what we read
                FileContents = (string[])Utils.CopyArray(FileContents, new string[i]);
            }
            else
            {
                // SendFile checks that the file exists first, so from there this is reached only
                // if the file disappears between the two checks.
                throw new System.IO.FileNotFoundException();
            }
            // What comes back holds exactly the i lines read, trimmed by the copy above. An empty
            // file gives a zero-length array, whose upper bound of -1 makes SendFile's loop run
            // zero times.
            return FileContents;
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting ReadFileToArray");
        }
    }


    /// <summary>
    /// Send the contents of the specified file.
    /// </summary>
    /// <param name="Filename"></param>
    /// <remarks></remarks>
    private void SendFile(string Filename)
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering SendFile");
        try
        {

            // Local variables ------------------------------
            SendFileForm fSendStatus = null;

            // Code -----------------------------------------
            if (System.IO.File.Exists(Filename))
            {

                // Show our status form
                try
                {
                    fSendStatus = new SendFileForm();
                    // The status form is shown modeless so this method keeps running. Delay's
                    // DoEvents lets that form repaint and take the cancel click.
                    fSendStatus.Show();
                    {
                        // Make sure our cursor is in the right location
                        this.rtfTerminal.Focus();
                        // Get the entire file
                        var FileContents = this.ReadFileToArray(Filename);
                        {
                            int i = 0;
                            // The upper bound is inclusive, so every line is visited. Pacing is
                            // 150 ms per line, so 100 lines take at least 15 seconds.
                            int loopTo = FileContents.GetUpperBound(0);
                            for (i = 0; i <= loopTo; i++)
                            {

                                // Blank and whitespace-only lines are not sent and give no chance
                                // to cancel, but they still get the 150 ms wait below. Each sent
                                // line has CR LF appended, so a line read as ABC goes out as ABC
                                // followed by CR LF.
                                if (FileContents[i].Trim().Length > 0)
                                {

                                    // Make sure our text includes a carriage return
                                    string Data = string.Format("{0}{1}", FileContents[i], "\r\n");
                                    // Send it
                                    this.SendData(Data);
                                    // Echo the character to the screen if appropriate
                                    if (this.m_localEcho)
                                    {
                                        this.rtfTerminal.AppendText(Data);
                                        this.rtfTerminal.ScrollToCaret();
                                    }
                                    // Update our status
                                    fSendStatus.UpdateStatus(Filename, i, FileContents.GetUpperBound(0));
                                    // Allow the user to cancel the send process
                                    if (fSendStatus.Cancelled)
                                    {
                                        // Cancel is checked only after a non-blank line is sent.
                                        // Returning here still runs the finally below, which
                                        // disposes the status form.
                                        return;
                                    }
                                } // End If

                                // Insure that we wait a reasonable amount of time between lines
                                Delay(150);
                            } // Next
                        }
                    }
                }
                finally
                {
                    fSendStatus.Dispose();
                    fSendStatus = null;
                }
            } // End If File Exists
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting SendFile");
        }
    }


    /// <summary>
    /// Generic method to send (to the communications subsystem) whatever data is 
    /// passed in.
    /// </summary>
    /// <param name="data"></param>
    /// <remarks></remarks>
    private void SendData(string data)
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering SendData");
        try
        {
            // Make sure that our server is instantiated and our socket is still active
            if (this.m_localClient != null && this.m_localClient.PortOpen)
            {
                // See if we've got an open channel
                try
                {
                    // The capture file gets the data only after the port has accepted it.
                    this.m_localClient.Output = data;
                    this.WriteToCaptureFile((string)(data), SerialMonitorModeForm.CaptureDirection.Outgoing);
                }
                catch (Exception ex)
                {
                    m_logger.Error(ex);
                    var msgButtons = MsgBoxStyle.OkOnly;
                    Interaction.MsgBox(My.Resources.Resources.ThereHasBeenAnErrorWhileSendingDataToTheRe, msgButtons, null);
                    Trace.WriteLine(ex.ToString());
                    // A failed write closes the local port, which also resets the connected flag
                    // and the menus.
                    this.LocalDisconnect();
                }
            }
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting SendData");
        }
    }


    /// <summary>
    //    Send the specified macro key text.
    /// </summary>
    /// <param name="Text">
    //Ascii value of a key
    /// </param>
    /// <remarks>
    /// </remarks>
    private void SendMacro(string Text)
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering SendMacro");
        try
        {
            // don't let it go if we aren't connected
            if (this.m_isConnected)
            {
                // echo the macro key to the screen if necessary
                if (this.m_localEcho)
                    this.rtfTerminal.AppendText(Text);
                // Sending needs both m_isConnected, checked here, and an open port, checked in
                // SendData. The echo above shows the text whenever the flag is set.
                this.SendData(Text);
            }
            // get the app focus set properly
            this.rtfTerminal.Focus();
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting SendMacro");
        }
    }


    /// <summary>
    /// Start the process of setting up communications.
    /// </summary>
    /// <remarks></remarks>
    private void StartConnectSequence()
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering StartConnectSequence");
        try
        {

            // Get the connection
            this.pnlStatus.Text = My.Resources.Resources.Connecting;
            // This shows the connecting state. UpdateStatus after LocalConnect replaces the text
            // and icon with the outcome.
            this.pnlStatus.Icon = System.Drawing.Icon.FromHandle(new System.Drawing.Bitmap(this.ImageList1.Images[2]).GetHicon());
            // This frees the port for the local client. m_wasConnectedOnStart is left as it is, so
            // closing the form reconnects the link only if it was connected when the form opened.
            if (!(this.m_indicatorComm is null) && this.m_indicatorComm.IsConnected)
            {
                this.DisconnectIndicatorComm();
            }
            this.LocalConnect();
            // Update our status
            this.UpdateStatus();
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting StartConnectSequence");
        }
    }


    /// <summary>
    /// Change our colors to the current settings.
    /// </summary>
    /// <remarks></remarks>
    private void UpdateColors()
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering UpdateColors");
        try
        {
            // From another thread this re-posts itself with BeginInvoke, and the colours change
            // only after the call has returned.
            if (!this.InvokeRequired)
            {
                // Get our settings
                var AS = EVTADOR.Revolution.Library.AppSettings.Create();
                // Update the colors
                this.rtfTerminal.BackColor = this.GetColor(AS.MonitorBackColor);
                this.rtfTerminal.ForeColor = this.GetColor(AS.MonitorForeColor);
            }
            else
            {
                // Delegate call
                var d = new System.Windows.Forms.MethodInvoker(UpdateColors);
                this.BeginInvoke(d);
            }
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting UpdateColors");
        }
    }


    /// <summary>
    /// Change our display so all available options are shown on the interface, and
    /// those that aren't available are shown as disabled.
    /// </summary>
    /// <remarks></remarks>
    private void UpdateInterfaceState()
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering UpdateInterfaceState");
        try
        {
            // Same pattern as UpdateColors: a call from another thread is queued, and the menus
            // update later.
            if (!this.InvokeRequired)
            {
                this.mnuCommConnect.Enabled = !this.m_isConnected;
                this.mnuCommDisconnect.Enabled = this.m_isConnected;
                this.mnuCaptureStart.Enabled = this.m_isConnected;
                this.mnuCaptureEnd.Enabled = this.m_isConnected;
                this.mnuCaptureSendText.Enabled = this.m_isConnected;
                this.tbbCopy.Enabled = this.m_isConnected;
                this.tbbPaste.Enabled = this.m_isConnected;
                // The toolbar buttons copy the menu items set just above, so these two lines must
                // stay after them.
                this.tbbConnect.Enabled = this.mnuCommConnect.Enabled;
                this.tbbDisconnect.Enabled = this.mnuCommDisconnect.Enabled;
                // A disabled terminal takes no keys, so typed characters reach the port only while
                // connected.
                this.rtfTerminal.Enabled = this.m_isConnected;
            }
            else
            {
                // Delegate call
                var d = new System.Windows.Forms.MethodInvoker(UpdateInterfaceState);
                this.BeginInvoke(d);
            }
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting UpdateInterfaceState");
        }
    }


    /// <summary>
    /// Update the current status bar to reflect the current mode and settings.
    /// </summary>
    /// <remarks></remarks>
    private void UpdateStatus()
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering UpdateStatus");
        try
        {
            if (!this.InvokeRequired)
            {
                if (m_isConnected)
                {
                    this.pnlStatus.Text = global::EVTADOR.Revolution.My.Resources.Resources.Connected;
                    // Image 2 is the one tbbConnect shows and image 3 the one tbbDisconnect shows.
                    // These indices depend on the ImageList order.
                    this.pnlStatus.Icon = System.Drawing.Icon.FromHandle(new System.Drawing.Bitmap(this.ImageList1.Images[2]).GetHicon());
                }
                else
                {
                    this.pnlStatus.Text = My.Resources.Resources.Disconnected;
                    this.pnlStatus.Icon = System.Drawing.Icon.FromHandle(new System.Drawing.Bitmap(this.ImageList1.Images[3]).GetHicon());
                }
                this.mnuCaptureSendText.Enabled = this.m_isConnected;
            }
            else
            {
                // Delegate call
                var d = new System.Windows.Forms.MethodInvoker(UpdateStatus);
                this.BeginInvoke(d);
            }
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting UpdateStatus");
        }
    }



    /// <summary>
    /// Details that an item was either sent or received, writing it to the capture file
    /// in the appropriate direction.
    /// </summary>
    /// <param name="Data"></param>
    /// <param name="Direction"></param>
    /// <remarks></remarks>
    private void WriteToCaptureFile(string Data, CaptureDirection Direction)
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering WriteToCaptureFile");
        try
        {
            if (!(m_captureFile is null) == true)
            {
                // Direction is not written, so sent and received text are interleaved without
                // markers. StreamWriter buffers, so data may reach disk only when the capture
                // ends.
                m_captureFile.Write(Data);
            }
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting WriteToCaptureFile");
        }
    }


    /// <summary>
    /// Called by our settings (really, the Security class) whenever our settings change.  As a result, we need to take a
    /// look (figuratively) at our communications method and reinitialize it if we need to.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// <remarks></remarks>
    private void SettingsChanged(object sender, EventArgs e)
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering SettingsChanged");
        try
        {
            // Update our colors
            this.UpdateColors();
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting SettingsChanged");
        }
    }




    /// <summary>
    /// Fires whenever the main form is closing or exiting.  This allows us to make
    /// a last minute capture and try to close things down.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// <remarks></remarks>
    private void NetMonitorModeForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering NetMonitorModeForm_Closing");
        try
        {
            var AS = EVTADOR.Revolution.Library.AppSettings.Create();
            // Only a link that was connected when the form opened is restored. Otherwise nothing
            // here runs.
            if (this.m_wasConnectedOnStart)
            {
                if (this.m_isConnected)
                {
                    // After File > Exit this is skipped, because LocalDisconnect there has already
                    // cleared m_isConnected.
                    this.LocalDisconnect();
                }
                // The comm type is read at close time, so a change made in Options while the form
                // was open decides which class is reconnected.
                if (AS.CommunicationsType == EVTADOR.Revolution.Library.CommunicationsTypesEnum.RS232)
                {
                    // If m_indicatorComm is not an IndicatorCommunications, the as-cast gives null
                    // and the NullReferenceException lands in this catch. Failures are only
                    // traced, and the form still closes.
                    try
                    {
                        (this.m_indicatorComm as EVTADOR.Revolution.Library.IndicatorCommunications).ReConnect();
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(ex.ToString());
                    }
                }
                else if (AS.CommunicationsType == EVTADOR.Revolution.Library.CommunicationsTypesEnum.RS485)
                {
                    try
                    {
                        (this.m_indicatorComm as EVTADOR.Revolution.Library.IndicatorCommunications485).ReConnect();
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(ex.ToString());
                    }
                }
                else
                {
                    // Any other comm type throws out of the close handler.
                    throw new System.ApplicationException("Wrong Monitor Mode Type");
                }
            }
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting NetMonitorModeForm_Closing");
        }
    }


    /// <summary>
    /// Called when our serial port monitor mode form is being closed:  disconnect it at that point.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SerialMonitorModeForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
        // This closes the port and clears the client. LocalDisconnect and SendData test
        // m_localClient for null, so afterwards they do nothing. m_isConnected is not touched
        // here.
        if (!(this.m_localClient is null))
        {
            this.m_localClient.PortOpen = false;
            this.m_localClient = null;
        }
        if (!(this.m_captureFile is null))
        {
            this.m_captureFile.Flush();
            this.m_captureFile.Close();
            this.m_captureFile = null;
        }
    }



    /// <summary>
    /// Handle the auto-resizing of our eight buttons.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// <remarks></remarks>
    private void NetMonitorModeForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering NetMonitorModeForm_Paint");
        // Four equal columns in two rows, recomputed on every paint. With Panel1 at 672 x 48 each
        // button is 168 x 24 and the lower row starts at y = 24. Integer division can leave up to
        // 3 pixels uncovered on the right, for example 670 / 4 = 167 and 4 x 167 = 668.
        try
        {
            // Upper row
            this.btnMacro1.SetBounds(this.Panel1.Width / 4 * 0, 0, this.Panel1.Width / 4, this.Panel1.Height / 2);
            this.btnMacro2.SetBounds(this.Panel1.Width / 4 * 1, 0, this.Panel1.Width / 4, this.Panel1.Height / 2);
            this.btnMacro3.SetBounds(this.Panel1.Width / 4 * 2, 0, this.Panel1.Width / 4, this.Panel1.Height / 2);
            this.btnMacro4.SetBounds(this.Panel1.Width / 4 * 3, 0, this.Panel1.Width / 4, this.Panel1.Height / 2);
            // Lower row
            this.btnMacro5.SetBounds(this.Panel1.Width / 4 * 0, this.Panel1.Height / 2, this.Panel1.Width / 4, this.Panel1.Height / 2);
            this.btnMacro6.SetBounds(this.Panel1.Width / 4 * 1, this.Panel1.Height / 2, this.Panel1.Width / 4, this.Panel1.Height / 2);
            this.btnMacro7.SetBounds(this.Panel1.Width / 4 * 2, this.Panel1.Height / 2, this.Panel1.Width / 4, this.Panel1.Height / 2);
            this.btnMacro8.SetBounds(this.Panel1.Width / 4 * 3, this.Panel1.Height / 2, this.Panel1.Width / 4, this.Panel1.Height / 2);
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting NetMonitorModeForm_Paint");
        }
    }


    /// <summary>
    /// Exit the application.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// <remarks></remarks>
    private void mnuFileExit_Click(object sender, System.EventArgs e)
    {

        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering mnuFileExit_Click");
        try
        {
            // Closing the local port first makes the Closing handler skip its own disconnect and
            // go straight to restoring the indicator link.
            this.LocalDisconnect();
            Close();
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting mnuFileExit_Click");
        }
    }


    /// <summary>
    /// Clear out our screen.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// <remarks></remarks>
    private void mnuToolsClearScreen_Click(object sender, System.EventArgs e)
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering mnuToolsClearScreen_Click");
        try
        {
            // Clear the screen
            this.ClearScreen();
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting mnuToolsClearScreen_Click");
        }
    }


    private void mnuToolsEditMacroKeys_Click(object sender, System.EventArgs e)
    {
        using (var fEdit = new EditMacroKeysForm())
        {
            fEdit.ShowDialog(this);
        }
        // This runs however the dialog was closed, so the captions always show what a newly built
        // collection holds.
        this.LoadMacros();
    }


    /// <summary>
    /// Show the options menu, with the options set coming from this form's
    /// current setting.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// <remarks></remarks>
    private void mnuToolsOptions_Click(object sender, System.EventArgs e)
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering mnuToolsOptions_Click");
        try
        {
            var frmOptions = new global::EVTADOR.Revolution.Options.Options(this.m_isConnected);
            frmOptions.Show(this);
            // bump the refresh just to clean up;
            this.Refresh();
            frmOptions.Dispose();
            // Some settings might have changed:  update the necessary information
            this.UpdateStatus();
            this.UpdateColors();
            this.UpdateInterfaceState();
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting mnuToolsOptions_Click");
        }
    }


    /// <summary>
    /// Called before our menus opens.  This allows us to insure that all of the objects are the / proper 
    /// enabled/disabled states and that they are properly labeled to reflect that state.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// <remarks></remarks>
    private void mnuComm_Click(object sender, System.EventArgs e)
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering mnuComm_Click");
        // This handler is also wired to the toolbar's MouseEnter, so button states are refreshed
        // whenever the pointer enters the toolbar.
        try
        {
            // Handle our menu items
            this.UpdateInterfaceState();
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting mnuComm_Click");
        }
    }


    /// <summary>
    /// User is changing local echo setting--localecho is just the characters we send and the remote connection already sends us back so its
    /// just an interface thing.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// <remarks></remarks>
    private void mnuCommLocalEcho_Click(object sender, System.EventArgs e)
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering mnuCommLocalEcho_Click");
        try
        {
            this.mnuCommLocalEcho.Checked = !this.mnuCommLocalEcho.Checked;
            // m_localEcho starts false with the item unchecked and always follows the check mark.
            this.m_localEcho = this.mnuCommLocalEcho.Checked;
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting mnuCommLocalEcho_Click");
        }
    }


    /// <summary>
    /// Open up our connection.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// <remarks></remarks>
    private void mnuCommConnect_Click(object sender, System.EventArgs e)
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering mnuCommConnect_Click");
        try
        {
            this.StartConnectSequence();
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting mnuCommConnect_Click");
        }
    }


    /// <summary>
    /// Disconnect from the remoting system.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// <remarks></remarks>
    private void mnuCommDisconnect_Click(object sender, System.EventArgs e)
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering mnuCommDisconnect_Click");
        try
        {
            this.LocalDisconnect();
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting mnuCommDisconnect_Click");
        }
    }


    /// <summary>
    /// Start capturing everything sent and received into a file chosen by the user.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// <remarks></remarks>
    private void mnuCaptureStart_Click(object sender, System.EventArgs e)
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering mnuCaptureStart_Click");
        try
        {

            // Local variables -------------------------------------------
            string filename = this.GetFileFromSaveDialog();

            // Code ------------------------------------------------------
            if (filename != "")
            {
                // Create our file stream
                try
                {
                    // If opening fails, m_captureFile keeps its previous value.
                    var fileHandler = new System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                    // Open up for writing
                    this.m_captureFile = new System.IO.StreamWriter(fileHandler);
                }
                catch (System.Security.SecurityException ex)
                {
                    m_logger.Error(ex);
                    var msgButtons = MsgBoxStyle.OkOnly;
                    Interaction.MsgBox(My.Resources.Resources.AnErrorHasOccuredWhileTryingToOpenTheCaptu, msgButtons, null);
                }
                catch (System.UnauthorizedAccessException ex)
                {
                    m_logger.Error(ex);
                    var msgButtons = MsgBoxStyle.OkOnly;
                    Interaction.MsgBox(My.Resources.Resources.AnErrorHasOccuredWhileTryingToOpenTheCaptu1, msgButtons, null);
                }
                catch (Exception ex)
                {
                    m_logger.Error(ex);
                    var msgButtons = MsgBoxStyle.OkOnly;
                    Interaction.MsgBox(My.Resources.Resources.AnErrorHasOccuredWhileTryingToOpenTheCaptu2, msgButtons, null);
                }
            }
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting mnuCaptureStart_Click");
        }
    }


    /// <summary>
    /// Halt our capture operations.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// <remarks></remarks>
    private void mnuCaptureEnd_Click(object sender, System.EventArgs e)
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering mnuCaptureEnd_Click");
        try
        {
            // Flush and close the file stream
            if (!(this.m_captureFile is null) == true)
            {
                this.m_captureFile.Flush();
                this.m_captureFile.Close();
                // Clearing the field stops WriteToCaptureFile from writing any further.
                this.m_captureFile = null;
            }
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting mnuCaptureEnd_Click");
        }
    }


    /// <summary>
    /// Given a text file, blindly send the entire contents of the file over
    /// through the local connection.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// <remarks></remarks>
    private void mnuCaptureSendText_Click(object sender, System.EventArgs e)
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering mnuCaptureSendText_Click");
        try
        {
            // Send out the entire file
            this.SendFile(this.GetFileFromOpenDialog());
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting mnuCaptureSendText_Click");
        }
    }


    /// <summary>
    /// Load up a search for the help file.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// <remarks></remarks>
    private void mnuHelpMonitorMode_Click(object sender, System.EventArgs e)
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering mnuHelpMonitorMode_Click");
        try
        {
            // Failures here are only logged and traced.
            System.Windows.Forms.Help.ShowHelp(this, global::EVTADOR.Revolution.Help.HelpFilePath(), "monitor_mode.htm");
        }
        catch (Exception ex)
        {
            m_logger.Error(ex);
            Trace.WriteLine(ex.ToString());
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting mnuHelpMonitorMode_Click");
        }
    }


    private void tbToolbar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering tbToolbar_ButtonClick");
        try
        {
            // The indexes count the separators: 0 copy, 1 paste, 3 connect, 4 disconnect, 6
            // options. Positions 2, 5 and 7 are separators, and 8 (help) has no case. Reordering
            // the toolbar buttons changes this mapping.
            switch (this.tbToolbar.Buttons.IndexOf(e.Button))
            {
                case 0:
                    {
                        if (this.rtfTerminal.SelectionLength > 0)
                        {
                            this.rtfTerminal.Copy();
                        }
                        break;
                    }
                case 1:
                    {
                        // paste clipboard contents
                        if (System.Windows.Forms.Clipboard.GetDataObject().GetDataPresent(System.Windows.Forms.DataFormats.Text))
                        {
                            // Send it
                            var Data = System.Windows.Forms.Clipboard.GetDataObject().GetData(System.Windows.Forms.DataFormats.Text, true).ToString();
                            if (!(Data is null))
                            {
                                // Pasted text is sent as one piece, with no line ending added.
                                this.SendData(Data);
                                // write out to the terminal if needed
                                if (this.m_localEcho)
                                {
                                    this.rtfTerminal.AppendText(Data);
                                    this.rtfTerminal.ScrollToCaret();
                                }
                            }
                        }
                        break;
                    }

                case 3:
                    {
                        // get an IndicatorComm connection
                        this.StartConnectSequence();
                        break;
                    }

                case 4:
                    {
                        // Shutdown our connection
                        // User selected disconnect
                        this.LocalDisconnect();
                        break;
                    }

                case 6:
                    {
                        // Options
                        this.mnuToolsOptions_Click(this, new EventArgs());
                        break;
                    }
            }
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting tbToolbar_ButtonClick");
        }
    }



    /// <summary>
    /// Take care of a macro button click by sending out the contents we have for that macro location.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// <remarks></remarks>
    private void MacroButton_Click(object sender, System.EventArgs e)
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering MacroButton_Click");
        try
        {

            // Handle each click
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
                m_logger.Info("Exiting MacroButton_Click");
        }
    }


    /// <summary>
    /// Handle any keydown processing we'd like to do.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// <remarks></remarks>
    private void rtfTerminal_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering rtfTerminal_KeyDown");
        try
        {

            // Don't let any delete attempt get through.  They could
            // cause a subsequent mess -- i.e., scrambled text.
            switch (e.KeyCode)
            {
                // Delete and Backspace are kept from editing the terminal text. Setting Handled in
                // KeyDown does not stop the KeyPress event, so a Backspace character still reaches
                // rtfTerminal_KeyPress and is sent.
                case System.Windows.Forms.Keys.Delete:
                    {
                        e.Handled = true;
                        break;
                    }

                case System.Windows.Forms.Keys.Back:
                    {
                        // Don't let the back characters get in there
                        e.Handled = true;
                        break;
                    }

                case System.Windows.Forms.Keys.Return:
                    {
                        // Return reaches the box only with local echo on. Its carriage-return
                        // character is sent from KeyPress either way, with no line feed added.
                        e.Handled = !this.m_localEcho;
                        break;
                    }
            }
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting rtfTerminal_KeyDown");
        }
    }



    /// <summary>
    /// Handle processing the a key is pressed.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// <remarks></remarks>
    private void rtfTerminal_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
        if (m_logger.IsInfoEnabled)
            m_logger.Info("Entering rtfTerminal_KeyPress");
        try
        {
            // Handled keeps the typed character out of the box unless local echo is on. Every
            // character goes to SendData, which drops it when the port is not open.
            e.Handled = !this.m_localEcho;
            this.SendData(Conversions.ToString(e.KeyChar));
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Exiting rtfTerminal_KeyPress");
        }
    }


    #endregion


#region Nested Types

    private enum CaptureDirection
    {
        Outgoing,
        Incoming
    }
#endregion
}

}
