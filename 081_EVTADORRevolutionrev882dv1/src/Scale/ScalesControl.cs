/*
 * Presents one scale's settings, plus the speed settings of pulse inputs "#1" and "#2", as a
 * tabbed editor, and writes edits straight back into those objects. Loader methods copy each keyed
 * entry into a text box or list, while m_isLoading stops the change events they raise from writing
 * back. Afterwards, each text box's TextChanged parses its text into its entry and flags bad
 * input, Leave rewrites the text from the stored value, and each list selection writes its item
 * text. The interface members swap to a plain-text view, print, drive the clipboard, reset
 * defaults and sync with an indicator, reloading the controls when the data changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using EVTADOR.Revolution.rev882d.v1.Base;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev882d.v1.Scale
{
    /// <summary>
    /// All five host interfaces are implemented explicitly, so their members can be reached only
    /// through an interface reference, not through a ScalesControl variable.
    /// </summary>
    public class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
    {
        #region Data
        /// <summary>
        /// Scale whose keyed "SC.*" entries back most controls; it is set once in the constructor.
        /// Loaders and change handlers skip their work when it is null, but the interface members
        /// call it directly.
        /// </summary>
        private readonly ScaleData m_currentScale;
        /// <summary>
        /// Supplies pulse inputs "#1" and "#2", whose "SPEED.*" entries fill the Speed Sensor
        /// calibration pages; no null check is made before use.
        /// </summary>
        private readonly PulseInputCollection m_pulseInputs;
        /// <summary>
        /// Settings object that supplies the title's tile image and index; the constructor adds its
        /// SettingsChanged handler and Dispose removes it.
        /// </summary>
        private readonly AppSettings m_settings;
        /// <summary>
        /// True while controls are being filled from the data. Every change handler returns without
        /// writing while it is set, so values a loader puts on screen are not parsed back into the
        /// model, and refilling a list cannot store a passing selection.
        /// </summary>
        private bool m_isLoading;
        private IContainer components;
        /// <summary>
        /// Shows "Invalid Value" beside a text box whose text failed to parse; a later successful
        /// parse or losing focus clears it.
        /// </summary>
        private ErrorProvider ErrorProvider1;
        private Panel Panel1;
        private Panel Panel2;
        private TileLabel lblTitle;
        private TabControl tabSections;
        private TabPage TabPage1;
        private Label Label12;
        private Label Label16;
        private TabPage TabPage2;
        private TabPage TabPage3;
        /// <summary>
        /// Plain-text view, null whenever the tabbed view is showing. InitializeComponent never
        /// creates it, so it starts null and only SetView builds and disposes it.
        /// </summary>
        private RichTextBox m_rtfTextView;
        private Panel tabPanel;
        private ImageList imageList1;
        private TextBox zeroTrackBand;
        private TextBox zeroRange;
        private TabPage tabPage8;
        private Label label35;
        private Label label36;
        private Label label37;
        private ListBox digitalFilterSensitivityList;
        private Label label7;
        private TextBox deadBandTextBox;
        private Label label2;
        private ListBox confirmZeroList;
        private Label label1;
        private TextBox warmupTextBox;
        private Label label3;
        private TabPage tabPage4;
        private TabControl tabControl1;
        private TabPage tabPage5;
        private TabPage tabPage6;
        private TabPage tabPage7;
        private TextBox fixedSpeedTextBox;
        private Label label5;
        private ListBox pulseInputList;
        private Label label4;
        private TextBox totalLoadcellBuiltTextBox;
        private Label label8;
        private TextBox idlerSpacingTextBox;
        private Label label13;
        private ListBox numberOfIdlersList;
        private Label label11;
        private TextBox ratioTextBox;
        private Label label10;
        private TextBox millivoltOutputTextBox;
        private Label label9;
        private TextBox angleOfInclineTextBox;
        private Label label15;
        private TextBox beltLengthTextBox;
        private Label beltLengthLabel;
        private TextBox maxCapacityTextBox;
        private Label label14;
        private ListBox unitsList;
        private Label label17;
        private ListBox rateResolutionList;
        private Label label20;
        private ListBox totalizerResolutionList;
        private Label label19;
        private ListBox loadResolutionList;
        private Label label18;
        private GroupBox groupBox1;
        private ListBox amountPerPulseList;
        private TextBox pulseWidthTextBox;
        private Label label21;
        private Label label22;
        private TabControl tabControl2;
        private TabPage tabPage9;
        private TabPage tabPage10;
        private TabControl tabControl3;
        private TabPage tabPage11;
        private TabPage tabPage12;
        private TextBox distancePerPulseTextBoxOne;
        private Label label6;
        private Label label24;
        private TextBox testDistanceTextBoxOne;
        private Label label27;
        private TextBox testRevolutionsTextBoxOne;
        private Label label26;
        private TextBox pulsesPerRevolutionTextBoxOne;
        private Label label25;
        private TextBox testDistanceTextBoxTwo;
        private Label label23;
        private TextBox testRevolutionsTextBoxTwo;
        private Label label28;
        private TextBox pulsesPerRevolutionTextBoxTwo;
        private Label label29;
        private Label label30;
        private TextBox distancePerPulseTextBoxTwo;
        private Label label31;
        private Label label39;
        private TextBox zeroCountsTextBox;
        private Label label40;
        private ListBox digitalFilterThresholdList;
        private Label label45;
        private ListBox sampleRateList;
        private Label label44;
        private Label label43;
        private TextBox autoZeroTrackMax;
        private Label label42;
        private TextBox autoZeroTrackBand;
        private Label label41;
        private ComboBox digFilter1ComboBox;
        private ComboBox digFilter3ComboBox;
        private Label label47;
        private ComboBox digFilter2ComboBox;
        private Label label46;
        private ComboBox ratlTrapComboBox;
        private TabPage tabPage13;
        private TextBox dampSensitivityTextBox;
        private Label label50;
        private TextBox dampThresholdTextBox;
        private Label label49;
        private TextBox dampSecondsTextBox;
        private Label label48;
        private TextBox dynamicSpanTypeTextBox;
        private TextBox calibrationTypeTextBoxOne;
        private TextBox calibrationTypeTextBoxTwo;
        private ListBox negTotalizingList;

        private TextBox diameterTextBoxOne;
        private Label label32;
        private TextBox diameterTextBoxTwo;
        private Label label33;
        private ListBox SpeedTypeList;
        private Label label34;
        private Label label38;
        private Label label51;
        private Label label54;
        private Label label53;
        private Label label52;
        private TextBox displayRate;
        private Label label55;
        #endregion Data
        #region IChildPrint
        /// <summary>
        /// Delegates to the scale only when the scale implements IChildPrint, and otherwise returns
        /// an empty string. The pulse inputs are not printed here, although the text view built in
        /// SetView includes them.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            return m_currentScale is IChildPrint ps ? ps.GetPrintData(pc) : string.Empty;
        }
        #endregion IChildPrint
        #region IChildSync
        /// <summary>
        /// Reads the scale from the indicator, then reloads every control so the screen matches the
        /// new values. GetFromIndicator's outcome is not examined and true is returned in every
        /// case; an exception from it reaches the caller before LoadData runs. Pulse inputs are not
        /// read here.
        /// </summary>
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            m_currentScale.GetFromIndicator(indicatorComm, true);
            LoadData();
            return true;
        }

        /// <summary>
        /// Sends only the scale, not the pulse inputs, and returns the scale's result unchanged;
        /// DownloadScreenErrHandler is passed as a callback that receives a command string.
        /// </summary>
        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            return m_currentScale.SendToIndicator(indicatorComm, DownloadScreenErrHandler);
        }
        #endregion IChildSync
        #region IChildView
        /// <summary>
        /// ControllerGraphics tears down the text view and shows the tabs; any other value builds
        /// the text view from the scale's text followed by the pulse inputs' text. The text view is
        /// built only while it is null, so asking for it again keeps the old text. To see data
        /// changed since then, switch to ControllerGraphics and back. Layout is suspended during
        /// the swap and resumed with a forced layout pass.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            SuspendLayout();
            if (newView == ChildViewType.ControllerGraphics)
            {
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    // Removing the box before Dispose detaches it from tabPanel, and the field is
                    // then nulled so the next text-view request builds a fresh one.
                    tabPanel.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }
                tabSections.Visible = true;
            }
            else
            {
                if (m_rtfTextView == null)
                {
                    // The tab control is hidden rather than removed, so its controls and the
                    // values they show survive the switch.
                    tabSections.Visible = false;
                    m_rtfTextView = new RichTextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.Fixed3D };
                    tabPanel.Controls.Add(m_rtfTextView);
                    m_rtfTextView.Text = m_currentScale.GetTextViewData();
                    // AppendText places the pulse-input text directly after the scale text; no
                    // separator is inserted.
                    m_rtfTextView.AppendText(m_pulseInputs.GetTextViewData());
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }
            ResumeLayout(true);
        }

        #endregion IChildView
        #region IClipboard
        /// <summary>
        /// The clipboard commands act only on the focused control and only when it derives from
        /// TextBoxBase, which covers the edit boxes and the rich text view. With focus on a list or
        /// elsewhere they do nothing. Copy and Cut also need a non-empty selection.
        /// </summary>
        void IClipboard.Copy()
        {
            if (ActiveControl is TextBoxBase tb && (tb.SelectionLength > 0))
            {
                tb.Copy();
            }
        }

        void IClipboard.Cut()
        {
            if (ActiveControl is TextBoxBase tb && (tb.SelectionLength > 0))
            {
                tb.Cut();
            }
        }

        void IClipboard.Paste()
        {
            // Pastes only when the clipboard offers text, so content without a text format never
            // reaches the box.
            if (ActiveControl is TextBoxBase tb && Clipboard.GetDataObject() is IDataObject dataObject && dataObject.GetDataPresent(DataFormats.Text))
            {
                tb.Paste();
            }
        }

        void IClipboard.Undo()
        {
            if (ActiveControl is TextBoxBase tb && tb.CanUndo)
            {
                tb.Undo();
            }
        }

        bool IClipboard.CanCopy => ActiveControl is TextBoxBase tb && (tb.SelectionLength > 0);

        bool IClipboard.CanCut => ActiveControl is TextBoxBase tb && (tb.SelectionLength > 0);

        /// <summary>
        /// Checks only the clipboard, not the focused control, so it can report true while Paste
        /// does nothing because focus is outside a text box.
        /// </summary>
        bool IClipboard.CanPaste => Clipboard.GetDataObject() is IDataObject dataObject && dataObject.GetDataPresent(DataFormats.Text);

        bool IClipboard.CanUndo => ActiveControl is TextBoxBase tb && tb.CanUndo;
        #endregion IClipboard
        #region IReloadDefaults
        /// <summary>
        /// The explicit cast throws InvalidCastException if the scale does not implement
        /// IReloadDefaults. Pulse inputs are not reset here, though LoadData refreshes their boxes
        /// as well.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)m_currentScale).ReloadDefaults();
            LoadData();
        }
        #endregion IReloadDefaults
        #region Form Controls
        /// <summary>
        /// InitializeComponent must run first because the title setup and LoadData write into
        /// controls it creates. Both arguments are stored as given. A null scale leaves the
        /// controls empty, since LoadData skips. A null pulse collection with a real scale throws
        /// inside LoadCalibrationControls.
        /// </summary>
        public ScalesControl(ScaleData scaleData, PulseInputCollection pulseInputs)
        {
            InitializeComponent();

            // The handler added here keeps this control referenced from the settings object's
            // event list until Dispose removes it.
            m_settings = AppSettings.Create();
            m_settings.SettingsChanged += SettingsChanged;

            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;

            m_currentScale = scaleData;
            m_pulseInputs = pulseInputs;
            LoadData();
        }

        /// <summary>
        /// Callback passed to SendToIndicator. It answers false for every command string and
        /// changes no state.
        /// </summary>
        private bool DownloadScreenErrHandler(string command)
        {
            return false;
        }

        /// <summary>
        /// Re-applies the tile image settings so the title follows live settings changes; nothing
        /// else is refreshed.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }
        #endregion Form Controls
        #region Form Helpers
        /// <summary>
        /// Fills every tab in a fixed order under the loading flag. The flag is set to false at the
        /// end rather than restored, so LoadData is meant to be the outermost load. No try/finally
        /// surrounds the loaders, so an exception from one, such as a failed cast, leaves the flag
        /// true. All change handlers then stay silent until a later LoadData completes.
        /// </summary>
        private void LoadData()
        {
            if (m_currentScale != null)
            {
                m_isLoading = true;

                LoadGeneralControls();
                LoadConfigurationControls();
                LoadFilteringControls();
                LoadFormattingControls();
                LoadCalibrationControls();
                LoadDampingControls();

                m_isLoading = false;
            }
        }

        /// <summary>
        /// Each loader saves the flag, sets it, and restores the saved value at the end, so it can
        /// run alone or inside LoadData without clearing the flag LoadData set. Here both pulse
        /// inputs are read by the fixed keys "#1" and "#2". Their numeric entries are cast to
        /// SerialCommandDouble for culture-aware formatting, and a cast throws InvalidCastException
        /// if an entry has another type.
        /// </summary>
        private void LoadCalibrationControls()
        {
            if (m_currentScale == null)
            {
                return;
            }

            var wasLoading = m_isLoading;
            m_isLoading = true;
            //------------------------------------
            var pulseInput1 = m_pulseInputs.GetPulseInput("#1");
            // Calibration type and diameter use the parameterless ToString, and their boxes have
            // no change handlers, so they are display only.
            calibrationTypeTextBoxOne.Text = pulseInput1["SPEED.SPEEDCALTYPE"].ToString();
            diameterTextBoxOne.Text = pulseInput1["SPEED.DIAMETER"].ToString();
            SerialCommandDouble dpp1 = (SerialCommandDouble)pulseInput1["SPEED.DPP"];
            distancePerPulseTextBoxOne.Text = dpp1.ToString(CultureInfo.CurrentCulture);
            SerialCommandDouble ppr1 = (SerialCommandDouble)pulseInput1["SPEED.PPR"];
            pulsesPerRevolutionTextBoxOne.Text = ppr1.ToString(CultureInfo.CurrentCulture);
            SerialCommandDouble testRevs1 = (SerialCommandDouble)pulseInput1["SPEED.TESTREVOLUTIONS"];
            testRevolutionsTextBoxOne.Text = testRevs1.ToString(CultureInfo.CurrentCulture);
            SerialCommandDouble testDist1 = (SerialCommandDouble)pulseInput1["SPEED.TESTDISTANCE"];
            testDistanceTextBoxOne.Text = testDist1.ToString(CultureInfo.CurrentCulture);
            //------------------------------------
            var pulseInput2 = m_pulseInputs.GetPulseInput("#2");
            calibrationTypeTextBoxTwo.Text = pulseInput2["SPEED.SPEEDCALTYPE"].ToString();
            diameterTextBoxTwo.Text = pulseInput2["SPEED.DIAMETER"].ToString();
            SerialCommandDouble dpp2 = (SerialCommandDouble)pulseInput2["SPEED.DPP"];
            distancePerPulseTextBoxTwo.Text = dpp2.ToString(CultureInfo.CurrentCulture);
            SerialCommandDouble ppr2 = (SerialCommandDouble)pulseInput2["SPEED.PPR"];
            pulsesPerRevolutionTextBoxTwo.Text = ppr2.ToString(CultureInfo.CurrentCulture);
            SerialCommandDouble testRevs2 = (SerialCommandDouble)pulseInput2["SPEED.TESTREVOLUTIONS"];
            testRevolutionsTextBoxTwo.Text = testRevs2.ToString(CultureInfo.CurrentCulture);
            SerialCommandDouble testDist2 = (SerialCommandDouble)pulseInput2["SPEED.TESTDISTANCE"];
            testDistanceTextBoxTwo.Text = testDist2.ToString(CultureInfo.CurrentCulture);
            //------------------------------------
            dynamicSpanTypeTextBox.Text = m_currentScale["SC.DYNAMICSPANTYPE"].ToString();
            // Zero counts goes through SerialCommandInt, matching the int.Parse that its
            // TextChanged handler uses.
            SerialCommandInt zeroC = (SerialCommandInt)m_currentScale["SC.ZEROCOUNTS"];
            zeroCountsTextBox.Text = zeroC.ToString(CultureInfo.CurrentCulture);

            m_isLoading = wasLoading;
        }
        /// <summary>
        /// Each list is filled from the entry's ParameterList before its selection is set, because
        /// FindStringExact searches the items just added. The stored value's text must equal an
        /// item's text, ignoring case. When nothing matches, FindStringExact returns -1 and the
        /// assignment leaves the list with no selection rather than throwing.
        /// </summary>
        private void LoadConfigurationControls()
        {
            if (m_currentScale == null)
            {
                return;
            }

            var wasLoading = m_isLoading;
            m_isLoading = true;
            //------------------------------------
            LoadListControl(SpeedTypeList, (SerialCommandList)m_currentScale["SC.SPEEDTYPE"]);
            SpeedTypeList.SelectedIndex = SpeedTypeList.FindStringExact(m_currentScale["SC.SPEEDTYPE"].ToString());

            LoadListControl(pulseInputList, (SerialCommandList)m_currentScale["SC.PULSEINPUT"]);
            pulseInputList.SelectedIndex = pulseInputList.FindStringExact(m_currentScale["SC.PULSEINPUT"].ToString());

            SerialCommandDouble fxdSpeed = (SerialCommandDouble)m_currentScale["SC.FIXEDSPEED"];
            fixedSpeedTextBox.Text = fxdSpeed.ToString(CultureInfo.CurrentCulture);
            //------------------------------------
            SerialCommandDouble totalLoadCBuilt = (SerialCommandDouble)m_currentScale["SC.TOTALLOADCELLBUILD"];
            totalLoadcellBuiltTextBox.Text = totalLoadCBuilt.ToString(CultureInfo.CurrentCulture);

            // These entries are formatted through the indexer result's own ToString(CultureInfo)
            // without a cast, so their concrete type is not fixed here. Their handlers parse them
            // back as doubles.
            millivoltOutputTextBox.Text = m_currentScale["SC.MVV"].ToString(CultureInfo.CurrentCulture);
            ratioTextBox.Text = m_currentScale["SC.RATIO"].ToString(CultureInfo.CurrentCulture);
            idlerSpacingTextBox.Text = m_currentScale["SC.IDLERSPACING"].ToString(CultureInfo.CurrentCulture);
            LoadListControl(numberOfIdlersList, (SerialCommandList)m_currentScale["SC.NUMBEROFIDLERS"]);
            numberOfIdlersList.SelectedIndex = numberOfIdlersList.FindStringExact(m_currentScale["SC.NUMBEROFIDLERS"].ToString());
            //------------------------------------
            beltLengthTextBox.Text = m_currentScale["SC.BELTLENGTH"].ToString(CultureInfo.CurrentCulture);
            angleOfInclineTextBox.Text = m_currentScale["SC.ANGLEOFINCLINE"].ToString(CultureInfo.CurrentCulture);

            m_isLoading = wasLoading;
        }
        /// <summary>
        /// Two of these entries fill ListBoxes and four fill ComboBoxes; LoadListControl picks its
        /// branch by runtime type. Setting SelectedIndex raises SelectedIndexChanged, which the
        /// flag set above turns into a no-op.
        /// </summary>
        private void LoadFilteringControls()
        {
            if (m_currentScale == null)
            {
                return;
            }

            var wasLoading = m_isLoading;
            m_isLoading = true;
            //------------------------------------
            LoadListControl(digitalFilterSensitivityList, (SerialCommandList)m_currentScale["SC.DFSENS"]);
            digitalFilterSensitivityList.SelectedIndex = digitalFilterSensitivityList.FindStringExact(m_currentScale["SC.DFSENS"].ToString());

            LoadListControl(digitalFilterThresholdList, (SerialCommandList)m_currentScale["SC.DFTHRH"]);
            digitalFilterThresholdList.SelectedIndex = digitalFilterThresholdList.FindStringExact(m_currentScale["SC.DFTHRH"].ToString());

            LoadListControl(digFilter1ComboBox, (SerialCommandList)m_currentScale["SC.DIGFLTR1"]);
            digFilter1ComboBox.SelectedIndex = digFilter1ComboBox.FindStringExact(m_currentScale["SC.DIGFLTR1"].ToString());

            LoadListControl(digFilter2ComboBox, (SerialCommandList)m_currentScale["SC.DIGFLTR2"]);
            digFilter2ComboBox.SelectedIndex = digFilter2ComboBox.FindStringExact(m_currentScale["SC.DIGFLTR2"].ToString());

            LoadListControl(digFilter3ComboBox, (SerialCommandList)m_currentScale["SC.DIGFLTR3"]);
            digFilter3ComboBox.SelectedIndex = digFilter3ComboBox.FindStringExact(m_currentScale["SC.DIGFLTR3"].ToString());

            LoadListControl(ratlTrapComboBox, (SerialCommandList)m_currentScale["SC.RATLTRAP"]);
            ratlTrapComboBox.SelectedIndex = ratlTrapComboBox.FindStringExact(m_currentScale["SC.RATLTRAP"].ToString());

            m_isLoading = wasLoading;
        }

        /// <summary>
        /// Max capacity is formatted as a double and pulse width as an integer, matching the
        /// double.Parse and int.Parse that their change handlers use.
        /// </summary>
        private void LoadFormattingControls()
        {
            if (m_currentScale == null)
            {
                return;
            }

            var wasLoading = m_isLoading;
            m_isLoading = true;
            //------------------------------------
            SerialCommandDouble maxCap = (SerialCommandDouble)m_currentScale["SC.MAXCAPACITY"];
            maxCapacityTextBox.Text = maxCap.ToString(CultureInfo.CurrentCulture);

            LoadListControl(unitsList, (SerialCommandList)m_currentScale["SC.UNITS"]);
            unitsList.SelectedIndex = unitsList.FindStringExact(m_currentScale["SC.UNITS"].ToString());

            LoadListControl(loadResolutionList, (SerialCommandList)m_currentScale["SC.LOADRESOLUTION"]);
            loadResolutionList.SelectedIndex = loadResolutionList.FindStringExact(m_currentScale["SC.LOADRESOLUTION"].ToString());

            LoadListControl(rateResolutionList, (SerialCommandList)m_currentScale["SC.RATERESOLUTION"]);
            rateResolutionList.SelectedIndex = rateResolutionList.FindStringExact(m_currentScale["SC.RATERESOLUTION"].ToString());

            LoadListControl(totalizerResolutionList, (SerialCommandList)m_currentScale["SC.TOTALIZERRESOLUTION"]);
            totalizerResolutionList.SelectedIndex = totalizerResolutionList.FindStringExact(m_currentScale["SC.TOTALIZERRESOLUTION"].ToString());

            SerialCommandInt pulseWidth = (SerialCommandInt)m_currentScale["SC.PULSEWIDTH"];
            pulseWidthTextBox.Text = pulseWidth.ToString(CultureInfo.CurrentCulture);

            LoadListControl(amountPerPulseList, (SerialCommandList)m_currentScale["SC.AMOUNTPERPULSE"]);
            amountPerPulseList.SelectedIndex = amountPerPulseList.FindStringExact(m_currentScale["SC.AMOUNTPERPULSE"].ToString());

            m_isLoading = wasLoading;
        }

        /// <summary>
        /// Display rate is the only entry on this tab parsed back as an integer; the other text
        /// boxes use double parsing. Setting Text raises TextChanged even during a load, but the
        /// flag makes those events no-ops.
        /// </summary>
        private void LoadGeneralControls()
        {
            if (m_currentScale == null)
            {
                return;
            }

            var wasLoading = m_isLoading;
            m_isLoading = true;
            //------------------------------------
            autoZeroTrackBand.Text = m_currentScale["SC.AUTOZTRKBND"].ToString(CultureInfo.CurrentCulture);
            autoZeroTrackMax.Text = m_currentScale["SC.AUTOZEROMAX"].ToString(CultureInfo.CurrentCulture);
            zeroTrackBand.Text = m_currentScale["SC.ZEROBAND"].ToString(CultureInfo.CurrentCulture);
            zeroRange.Text = m_currentScale["SC.ZRANGE"].ToString(CultureInfo.CurrentCulture);
            LoadListControl(confirmZeroList, (SerialCommandList)m_currentScale["SC.CONFIRMZERO"]);
            confirmZeroList.SelectedIndex = confirmZeroList.FindStringExact(m_currentScale["SC.CONFIRMZERO"].ToString());
            deadBandTextBox.Text = m_currentScale["SC.DEADBAND"].ToString(CultureInfo.CurrentCulture);
            displayRate.Text = m_currentScale["SC.DSPRATE"].ToString(CultureInfo.CurrentCulture);
            LoadListControl(sampleRateList, (SerialCommandList)m_currentScale["SC.SMPRAT"]);
            sampleRateList.SelectedIndex = sampleRateList.FindStringExact(m_currentScale["SC.SMPRAT"].ToString());
            warmupTextBox.Text = m_currentScale["SC.WARMUP"].ToString(CultureInfo.CurrentCulture);
            LoadListControl(negTotalizingList, (SerialCommandList)m_currentScale["SC.NEGATIVETOTALIZE"]);
            negTotalizingList.SelectedIndex = negTotalizingList.FindStringExact(m_currentScale["SC.NEGATIVETOTALIZE"].ToString());

            m_isLoading = wasLoading;
        }

        /// <summary>
        /// Same save-and-restore pattern as the other loaders, with the null check inverted. All
        /// three damping values are parsed back as integers.
        /// </summary>
        private void LoadDampingControls()
        {
            if (m_currentScale != null)
            {
                var wasLoading = m_isLoading;
                m_isLoading = true;

                dampSecondsTextBox.Text = m_currentScale["SC.RATEDAMPSECONDS"].ToString(CultureInfo.CurrentCulture);
                dampSensitivityTextBox.Text = m_currentScale["SC.RATEDAMPSENS"].ToString(CultureInfo.CurrentCulture);
                dampThresholdTextBox.Text = m_currentScale["SC.RATEDAMPTHRESH"].ToString(CultureInfo.CurrentCulture);

                m_isLoading = wasLoading;
            }
        }
        /// <summary>
        /// Replaces a list's items with the entry's human-readable choices inside
        /// BeginUpdate/EndUpdate, so the control repaints once. ListBox and ComboBox get separate
        /// branches because each declares its own Items collection. Any other ListControl type
        /// throws ApplicationException. Clearing the items drops the selection, so callers select
        /// again afterwards.
        /// </summary>
        private void LoadListControl(ListControl listControl, SerialCommandList command)
        {
            switch (listControl)
            {
                case ListBox lb:
                    lb.BeginUpdate();
                    lb.Items.Clear();
                    lb.Items.AddRange(command.ParameterList.HumanReadableArray);
                    lb.EndUpdate();
                    break;

                case ComboBox cb:
                    cb.BeginUpdate();
                    cb.Items.Clear();
                    cb.Items.AddRange(command.ParameterList.HumanReadableArray);
                    cb.EndUpdate();
                    break;
                default:
                    throw new ApplicationException("Control type must be a listbox or combobox");
            }
        }
        #endregion Form Helpers
        #region Control Event Handlers
        /// <summary>
        /// Runs on every keystroke: the text is parsed as an integer in the current culture and,
        /// when it parses, written to the entry and the error cleared. Any exception, whether from
        /// parsing or from the Value setter, is shown as "Invalid Value" and leaves the entry's
        /// last good value. Example: with 40 stored, typing over it to "4" stores 4, then "4x"
        /// fails and 4 stays. An empty box also fails to parse.
        /// </summary>
        private void HandleIntegerTextChanged(TextBox box, string command)
        {
            if (!m_isLoading && (m_currentScale != null) && (box != null))
            {
                try
                {
                    m_currentScale[command].Value = int.Parse(box.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(box, string.Empty);
                }
                catch (Exception)
                {
                    ErrorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                    ErrorProvider1.SetError(box, "Invalid Value");
                }
            }
        }

        /// <summary>
        /// Same flow using double.Parse in the current culture, whose default styles allow group
        /// separators. Under a comma-decimal culture such as de-DE, "2,5" stores 2.5, while "2.5"
        /// is read with '.' as a group separator and stores 25.
        /// </summary>
        private void HandleDoubleTextChanged(TextBox box, string command)
        {
            if (!m_isLoading && (m_currentScale != null) && (box != null))
            {
                try
                {
                    m_currentScale[command].Value = double.Parse(box.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(box, string.Empty);
                }
                catch (Exception)
                {
                    ErrorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                    ErrorProvider1.SetError(box, "Invalid Value");
                }
            }
        }

        /// <summary>
        /// On focus loss, the box is rewritten from the stored value, which discards any text that
        /// failed to parse and clears the error. Assigning Text raises TextChanged again, which
        /// parses the formatted value and writes it back. Example: with 12.5 stored, leaving "12.x"
        /// shows "12.5" again.
        /// </summary>
        private void HandleTextBoxLeave(TextBox box, string command)
        {
            if (!m_isLoading && (m_currentScale != null) && (box != null))
            {
                box.Text = m_currentScale[command].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(box, string.Empty);
            }
        }

        /// <summary>
        /// Writes the selected item's display text, not its index, so the entry must accept the
        /// same human-readable strings that LoadListControl added.
        /// </summary>
        private void HandleListBoxChanged(ListBox box, string command)
        {
            if (!m_isLoading && (m_currentScale != null) && (box != null))
            {
                m_currentScale[command].Value = box.Text;
            }
        }

        /// <summary>
        /// ComboBox counterpart of HandleListBoxChanged. It is wired only to SelectedIndexChanged,
        /// so it writes the combo's text when the selection changes.
        /// </summary>
        private void HandleComboBoxChanged(ComboBox box, string command)
        {
            if (!m_isLoading && (m_currentScale != null) && (box != null))
            {
                m_currentScale[command].Value = box.Text;
            }
        }

        /// <summary>
        /// Each handler below passes its sender, cast with as so that a sender of another type
        /// becomes null and is ignored, together with the fixed key of its entry. TextChanged
        /// handlers choose int or double parsing to match how the loader formats that entry.
        /// </summary>
        private void zeroRange_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "SC.ZRANGE");
        }

        private void zeroRange_Leave(object sender, EventArgs e)
        {
            HandleTextBoxLeave(sender as TextBox, "SC.ZRANGE");
        }
        private void zeroTrackBand_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "SC.ZEROBAND");
        }

        private void zeroTrackBand_Leave(object sender, EventArgs e)
        {
            HandleTextBoxLeave(sender as TextBox, "SC.ZEROBAND");
        }

        private void confirmZeroList_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListBoxChanged(sender as ListBox, "SC.CONFIRMZERO");
        }

        private void deadBandTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "SC.DEADBAND");
        }

        private void deadBandTextBox_Leave(object sender, EventArgs e)
        {
            HandleTextBoxLeave(sender as TextBox, "SC.DEADBAND");
        }

        /// <summary>
        /// The label gives a 1 to 80 range, but the value is parsed as an integer only, so "1.5" is
        /// flagged invalid and no range is checked here.
        /// </summary>
        private void displayRate_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "SC.DSPRATE");
        }

        private void displayRate_Leave(object sender, EventArgs e)
        {
            HandleTextBoxLeave(sender as TextBox, "SC.DSPRATE");
        }

        private void sampleRateList_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListBoxChanged(sender as ListBox, "SC.SMPRAT");
        }

        private void warmupTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "SC.WARMUP");
        }

        private void warmupTextBox_Leave(object sender, EventArgs e)
        {
            HandleTextBoxLeave(sender as TextBox, "SC.WARMUP");
        }
        private void autoZeroTrackBand_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "SC.AUTOZTRKBND");
        }

        private void autoZeroTrackBand_Leave(object sender, EventArgs e)
        {
            HandleTextBoxLeave(sender as TextBox, "SC.AUTOZTRKBND");
        }

        private void autoZeroTrackMax_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "SC.AUTOZEROMAX");
        }

        private void autoZeroTrackMax_Leave(object sender, EventArgs e)
        {
            HandleTextBoxLeave(sender as TextBox, "SC.AUTOZEROMAX");
        }

        private void negTotalizingList_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListBoxChanged(sender as ListBox, "SC.NEGATIVETOTALIZE");
        }

        /// <summary>
        /// Fixed speed is parsed as a double; the 0.0 to 9999.0 range in its label is not checked
        /// by this control.
        /// </summary>
        private void fixedSpeedTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "SC.FIXEDSPEED");
        }

        private void fixedSpeedTextBox_Leave(object sender, EventArgs e)
        {
            HandleTextBoxLeave(sender as TextBox, "SC.FIXEDSPEED");
        }

        private void numberOfIdlersList_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListBoxChanged(sender as ListBox, "SC.NUMBEROFIDLERS");
        }

        private void pulseInputList_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListBoxChanged(sender as ListBox, "SC.PULSEINPUT");
        }

        private void SpeedTypeList_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListBoxChanged(sender as ListBox, "SC.SPEEDTYPE");
        }

        private void millivoltOutputTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "SC.MVV");
        }

        private void millivoltOutputTextBox_Leave(object sender, EventArgs e)
        {
            HandleTextBoxLeave(sender as TextBox, "SC.MVV");
        }

        private void totalLoadcellBuiltTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "SC.TOTALLOADCELLBUILD");
        }

        private void totalLoadcellBuiltTextBox_Leave(object sender, EventArgs e)
        {
            HandleTextBoxLeave(sender as TextBox, "SC.TOTALLOADCELLBUILD");
        }

        private void ratioTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "SC.RATIO");
        }

        private void ratioTextBox_Leave(object sender, EventArgs e)
        {
            HandleTextBoxLeave(sender as TextBox, "SC.RATIO");
        }

        private void idlerSpacingTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "SC.IDLERSPACING");
        }

        private void idlerSpacingTextBox_Leave(object sender, EventArgs e)
        {
            HandleTextBoxLeave(sender as TextBox, "SC.IDLERSPACING");
        }

        private void beltLengthTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "SC.BELTLENGTH");
        }

        private void beltLengthTextBox_Leave(object sender, EventArgs e)
        {
            HandleTextBoxLeave(sender as TextBox, "SC.BELTLENGTH");
        }

        private void angleOfInclineTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "SC.ANGLEOFINCLINE");
        }

        private void angleOfInclineTextBox_Leave(object sender, EventArgs e)
        {
            HandleTextBoxLeave(sender as TextBox, "SC.ANGLEOFINCLINE");
        }

        private void digitalFilterSensitivityList_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListBoxChanged(sender as ListBox, "SC.DFSENS");
        }

        private void digitalFilterThresholdList_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListBoxChanged(sender as ListBox, "SC.DFTHRH");
        }

        /// <summary>
        /// The filter rate and rattle trap selectors are ComboBoxes, so they go through
        /// HandleComboBoxChanged rather than the ListBox version.
        /// </summary>
        private void digFilter1ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleComboBoxChanged(sender as ComboBox, "SC.DIGFLTR1");
        }

        private void digFilter2ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleComboBoxChanged(sender as ComboBox, "SC.DIGFLTR2");
        }

        private void digFilter3ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleComboBoxChanged(sender as ComboBox, "SC.DIGFLTR3");
        }

        private void ratlTrapComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleComboBoxChanged(sender as ComboBox, "SC.RATLTRAP");
        }

        private void amountPerPulseList_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListBoxChanged(sender as ListBox, "SC.AMOUNTPERPULSE");
        }

        private void loadResolutionList_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListBoxChanged(sender as ListBox, "SC.LOADRESOLUTION");
        }

        private void maxCapacityTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "SC.MAXCAPACITY");
        }

        private void maxCapacityTextBox_Leave(object sender, EventArgs e)
        {
            HandleTextBoxLeave(sender as TextBox, "SC.MAXCAPACITY");
        }

        /// <summary>
        /// Pulse width accepts integers only; "12.5" is flagged invalid.
        /// </summary>
        private void pulseWidthTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "SC.PULSEWIDTH");
        }

        private void pulseWidthTextBox_Leave(object sender, EventArgs e)
        {
            HandleTextBoxLeave(sender as TextBox, "SC.PULSEWIDTH");
        }

        private void rateResolutionList_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListBoxChanged(sender as ListBox, "SC.RATERESOLUTION");
        }

        private void totalizerResolutionList_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListBoxChanged(sender as ListBox, "SC.TOTALIZERRESOLUTION");
        }

        private void unitsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListBoxChanged(sender as ListBox, "SC.UNITS");
        }

        /// <summary>
        /// Pulse-input version of HandleDoubleTextChanged. Channel 2 selects "#2", and any other
        /// number falls back to "#1". The guard tests the scale, not the pulse collection, for
        /// null. Every box wired to it is read-only in the designer, so users cannot type into it;
        /// the text changes only when code sets it, and during loads the flag skips the write.
        /// </summary>
        private void HandleDoubleTextChangedPulseInput(TextBox box, string command, int channel)
        {
            if (!m_isLoading && (m_currentScale != null) && (box != null))
            {
                try
                {
                    var pulse = m_pulseInputs.GetPulseInput("#1");
                    if (channel == 2)
                    {
                        pulse = m_pulseInputs.GetPulseInput("#2");
                    }
                    pulse[command].Value = double.Parse(box.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(box, string.Empty);
                }
                catch (Exception)
                {
                    ErrorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                    ErrorProvider1.SetError(box, "Invalid Value");
                }
            }
        }

        /// <summary>
        /// Restores the box using the stored Value's parameterless ToString, not the culture
        /// overload that LoadCalibrationControls uses. The text after focus loss can therefore
        /// differ in form from the loaded text. A null Value would throw here.
        /// </summary>
        private void HandleTextBoxLeavePulseInput(TextBox box, string command, int channel)
        {
            if (!m_isLoading && (m_currentScale != null) && (box != null))
            {
                var pulse = m_pulseInputs.GetPulseInput("#1");
                if (channel == 2)
                {
                    pulse = m_pulseInputs.GetPulseInput("#2");
                }
                box.Text = pulse[command].Value.ToString();
                ErrorProvider1.SetError(box, string.Empty);
            }
        }

        /// <summary>
        /// The zero counts box is read-only in the designer; its handlers follow the integer path
        /// used for scale entries.
        /// </summary>
        private void zeroCountsTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "SC.ZEROCOUNTS");
        }

        private void zeroCountsTextBox_Leave(object sender, EventArgs e)
        {
            HandleTextBoxLeave(sender as TextBox, "SC.ZEROCOUNTS");
        }

        /// <summary>
        /// Distance per pulse, pulses per revolution, test distance and test revolutions each have
        /// one box per pulse input; the last argument picks the channel passed to the pulse-input
        /// helpers.
        /// </summary>
        private void distancePerPulseTextBoxOne_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChangedPulseInput(sender as TextBox, "SPEED.DPP", 1);
        }

        private void distancePerPulseTextBoxOne_Leave(object sender, EventArgs e)
        {
            HandleTextBoxLeavePulseInput(sender as TextBox, "SPEED.DPP", 1);
        }

        private void distancePerPulseTextBoxTwo_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChangedPulseInput(sender as TextBox, "SPEED.DPP", 2);
        }

        private void distancePerPulseTextBoxTwo_Leave(object sender, EventArgs e)
        {
            HandleTextBoxLeavePulseInput(sender as TextBox, "SPEED.DPP", 2);
        }

        private void pulsesPerRevolutionTextBoxOne_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChangedPulseInput(sender as TextBox, "SPEED.PPR", 1);
        }

        private void pulsesPerRevolutionTextBoxOne_Leave(object sender, EventArgs e)
        {
            HandleTextBoxLeavePulseInput(sender as TextBox, "SPEED.PPR", 1);
        }

        private void pulsesPerRevolutionTextBoxTwo_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChangedPulseInput(sender as TextBox, "SPEED.PPR", 2);
        }

        private void pulsesPerRevolutionTextBoxTwo_Leave(object sender, EventArgs e)
        {
            HandleTextBoxLeavePulseInput(sender as TextBox, "SPEED.PPR", 2);
        }

        private void testDistanceTextBoxOne_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChangedPulseInput(sender as TextBox, "SPEED.TESTDISTANCE", 1);
        }

        private void testDistanceTextBoxOne_Leave(object sender, EventArgs e)
        {
            HandleTextBoxLeavePulseInput(sender as TextBox, "SPEED.TESTDISTANCE", 1);
        }

        private void testDistanceTextBoxTwo_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChangedPulseInput(sender as TextBox, "SPEED.TESTDISTANCE", 2);
        }

        private void testDistanceTextBoxTwo_Leave(object sender, EventArgs e)
        {
            HandleTextBoxLeavePulseInput(sender as TextBox, "SPEED.TESTDISTANCE", 2);
        }

        private void testRevolutionsTextBoxOne_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChangedPulseInput(sender as TextBox, "SPEED.TESTREVOLUTIONS", 1);
        }

        private void testRevolutionsTextBoxOne_Leave(object sender, EventArgs e)
        {
            HandleTextBoxLeavePulseInput(sender as TextBox, "SPEED.TESTREVOLUTIONS", 1);
        }

        private void testRevolutionsTextBoxTwo_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChangedPulseInput(sender as TextBox, "SPEED.TESTREVOLUTIONS", 2);
        }

        private void testRevolutionsTextBoxTwo_Leave(object sender, EventArgs e)
        {
            HandleTextBoxLeavePulseInput(sender as TextBox, "SPEED.TESTREVOLUTIONS", 2);
        }

        /// <summary>
        /// Damping values are integers. The labels give 0 to 600 seconds, 0 to 400 sensitivity and
        /// 0 to 1000 threshold, but these handlers check only that the text parses.
        /// </summary>
        private void dampSecondsTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "SC.RATEDAMPSECONDS");
        }

        private void dampSecondsTextBox_Leave(object sender, EventArgs e)
        {
            HandleTextBoxLeave(sender as TextBox, "SC.RATEDAMPSECONDS");
        }

        private void dampSensitivityTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "SC.RATEDAMPSENS");
        }

        private void dampSensitivityTextBox_Leave(object sender, EventArgs e)
        {
            HandleTextBoxLeave(sender as TextBox, "SC.RATEDAMPSENS");
        }

        private void dampThresholdTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "SC.RATEDAMPTHRESH");
        }

        private void dampThresholdTextBox_Leave(object sender, EventArgs e)
        {
            HandleTextBoxLeave(sender as TextBox, "SC.RATEDAMPTHRESH");
        }
        #endregion Control Event Handlers
        #region Component Designer generated code
        /// <summary>
        /// Builds the layout: six top-level tabs (General, Configuration, Filtering, Formatting,
        /// Calibration, Damping), with nested tab controls under Configuration and Calibration. It
        /// wires TextChanged and Leave on the text boxes and SelectedIndexChanged on the lists to
        /// the handlers above. It also binds the error provider to this control and marks every
        /// calibration box read-only. No values are set here; the constructor calls LoadData
        /// afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ScalesControl));
            ErrorProvider1 = new ErrorProvider(components);
            Panel1 = new Panel();
            lblTitle = new TileLabel();
            Panel2 = new Panel();
            tabPanel = new Panel();
            tabSections = new TabControl();
            TabPage1 = new TabPage();
            displayRate = new TextBox();
            negTotalizingList = new ListBox();
            label45 = new Label();
            sampleRateList = new ListBox();
            label44 = new Label();
            label43 = new Label();
            autoZeroTrackMax = new TextBox();
            label42 = new Label();
            autoZeroTrackBand = new TextBox();
            label41 = new Label();
            warmupTextBox = new TextBox();
            label3 = new Label();
            deadBandTextBox = new TextBox();
            label2 = new Label();
            confirmZeroList = new ListBox();
            label1 = new Label();
            zeroRange = new TextBox();
            zeroTrackBand = new TextBox();
            Label12 = new Label();
            Label16 = new Label();
            tabPage4 = new TabPage();
            tabControl1 = new TabControl();
            tabPage5 = new TabPage();
            label55 = new Label();
            label38 = new Label();
            label54 = new Label();
            label53 = new Label();
            label52 = new Label();
            label51 = new Label();
            SpeedTypeList = new ListBox();
            label34 = new Label();
            fixedSpeedTextBox = new TextBox();
            label5 = new Label();
            pulseInputList = new ListBox();
            label4 = new Label();
            tabPage6 = new TabPage();
            idlerSpacingTextBox = new TextBox();
            label13 = new Label();
            numberOfIdlersList = new ListBox();
            label11 = new Label();
            ratioTextBox = new TextBox();
            label10 = new Label();
            millivoltOutputTextBox = new TextBox();
            label9 = new Label();
            totalLoadcellBuiltTextBox = new TextBox();
            label8 = new Label();
            tabPage7 = new TabPage();
            angleOfInclineTextBox = new TextBox();
            label15 = new Label();
            beltLengthTextBox = new TextBox();
            beltLengthLabel = new Label();
            TabPage3 = new TabPage();
            ratlTrapComboBox = new ComboBox();
            digFilter3ComboBox = new ComboBox();
            label47 = new Label();
            digFilter2ComboBox = new ComboBox();
            label46 = new Label();
            digFilter1ComboBox = new ComboBox();
            digitalFilterThresholdList = new ListBox();
            label7 = new Label();
            label37 = new Label();
            label36 = new Label();
            digitalFilterSensitivityList = new ListBox();
            label35 = new Label();
            TabPage2 = new TabPage();
            groupBox1 = new GroupBox();
            label22 = new Label();
            amountPerPulseList = new ListBox();
            pulseWidthTextBox = new TextBox();
            label21 = new Label();
            rateResolutionList = new ListBox();
            label20 = new Label();
            totalizerResolutionList = new ListBox();
            label19 = new Label();
            loadResolutionList = new ListBox();
            label18 = new Label();
            unitsList = new ListBox();
            label17 = new Label();
            maxCapacityTextBox = new TextBox();
            label14 = new Label();
            tabPage8 = new TabPage();
            tabControl2 = new TabControl();
            tabPage9 = new TabPage();
            tabControl3 = new TabControl();
            tabPage11 = new TabPage();
            diameterTextBoxOne = new TextBox();
            label32 = new Label();
            calibrationTypeTextBoxOne = new TextBox();
            testDistanceTextBoxOne = new TextBox();
            label27 = new Label();
            testRevolutionsTextBoxOne = new TextBox();
            label26 = new Label();
            pulsesPerRevolutionTextBoxOne = new TextBox();
            label25 = new Label();
            label24 = new Label();
            distancePerPulseTextBoxOne = new TextBox();
            label6 = new Label();
            tabPage12 = new TabPage();
            diameterTextBoxTwo = new TextBox();
            label33 = new Label();
            calibrationTypeTextBoxTwo = new TextBox();
            testDistanceTextBoxTwo = new TextBox();
            label23 = new Label();
            testRevolutionsTextBoxTwo = new TextBox();
            label28 = new Label();
            pulsesPerRevolutionTextBoxTwo = new TextBox();
            label29 = new Label();
            label30 = new Label();
            distancePerPulseTextBoxTwo = new TextBox();
            label31 = new Label();
            tabPage10 = new TabPage();
            dynamicSpanTypeTextBox = new TextBox();
            zeroCountsTextBox = new TextBox();
            label40 = new Label();
            label39 = new Label();
            tabPage13 = new TabPage();
            dampSensitivityTextBox = new TextBox();
            label50 = new Label();
            dampThresholdTextBox = new TextBox();
            label49 = new Label();
            dampSecondsTextBox = new TextBox();
            label48 = new Label();
            imageList1 = new ImageList(components);
            ((ISupportInitialize)ErrorProvider1).BeginInit();
            Panel1.SuspendLayout();
            Panel2.SuspendLayout();
            tabPanel.SuspendLayout();
            tabSections.SuspendLayout();
            TabPage1.SuspendLayout();
            tabPage4.SuspendLayout();
            tabControl1.SuspendLayout();
            tabPage5.SuspendLayout();
            tabPage6.SuspendLayout();
            tabPage7.SuspendLayout();
            TabPage3.SuspendLayout();
            TabPage2.SuspendLayout();
            groupBox1.SuspendLayout();
            tabPage8.SuspendLayout();
            tabControl2.SuspendLayout();
            tabPage9.SuspendLayout();
            tabControl3.SuspendLayout();
            tabPage11.SuspendLayout();
            tabPage12.SuspendLayout();
            tabPage10.SuspendLayout();
            tabPage13.SuspendLayout();
            SuspendLayout();
            // 
            // ErrorProvider1
            // 
            ErrorProvider1.ContainerControl = this;
            ErrorProvider1.Icon = (Icon)resources.GetObject("ErrorProvider1.Icon");
            // 
            // Panel1
            // 
            Panel1.Controls.Add(lblTitle);
            Panel1.Dock = DockStyle.Top;
            Panel1.Location = new Point(0, 0);
            Panel1.Name = "Panel1";
            Panel1.Size = new Size(656, 36);
            Panel1.TabIndex = 0;
            // 
            // lblTitle
            // 
            lblTitle.BackColor = SystemColors.ControlDark;
            lblTitle.Dock = DockStyle.Top;
            lblTitle.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            lblTitle.ForeColor = SystemColors.ControlLightLight;
            lblTitle.Image = (Image)resources.GetObject("lblTitle.Image");
            lblTitle.ImageAlign = ContentAlignment.MiddleRight;
            lblTitle.ImeMode = ImeMode.NoControl;
            lblTitle.Location = new Point(0, 0);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(656, 32);
            lblTitle.TabIndex = 1;
            lblTitle.Text = " Scale";
            lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // Panel2
            // 
            Panel2.BorderStyle = BorderStyle.Fixed3D;
            Panel2.Controls.Add(tabPanel);
            Panel2.Dock = DockStyle.Fill;
            Panel2.Location = new Point(0, 36);
            Panel2.Name = "Panel2";
            Panel2.Padding = new Padding(4);
            Panel2.Size = new Size(656, 444);
            Panel2.TabIndex = 1;
            // 
            // tabPanel
            // 
            tabPanel.AutoScroll = true;
            tabPanel.Controls.Add(tabSections);
            tabPanel.Dock = DockStyle.Fill;
            tabPanel.Location = new Point(4, 4);
            tabPanel.Name = "tabPanel";
            tabPanel.Size = new Size(644, 432);
            tabPanel.TabIndex = 7;
            // 
            // tabSections
            // 
            tabSections.Controls.Add(TabPage1);
            tabSections.Controls.Add(tabPage4);
            tabSections.Controls.Add(TabPage3);
            tabSections.Controls.Add(TabPage2);
            tabSections.Controls.Add(tabPage8);
            tabSections.Controls.Add(tabPage13);
            tabSections.Location = new Point(0, 0);
            tabSections.ItemSize = new System.Drawing.Size(49, 18);
            tabSections.Name = "tabSections";
            tabSections.SelectedIndex = 0;
            tabSections.Size = new Size(484, 420);
            tabSections.TabIndex = 4;
            // 
            // TabPage1
            // 
            TabPage1.BackColor = Color.Transparent;
            TabPage1.Controls.Add(displayRate);
            TabPage1.Controls.Add(negTotalizingList);
            TabPage1.Controls.Add(label45);
            TabPage1.Controls.Add(sampleRateList);
            TabPage1.Controls.Add(label44);
            TabPage1.Controls.Add(label43);
            TabPage1.Controls.Add(autoZeroTrackMax);
            TabPage1.Controls.Add(label42);
            TabPage1.Controls.Add(autoZeroTrackBand);
            TabPage1.Controls.Add(label41);
            TabPage1.Controls.Add(warmupTextBox);
            TabPage1.Controls.Add(label3);
            TabPage1.Controls.Add(deadBandTextBox);
            TabPage1.Controls.Add(label2);
            TabPage1.Controls.Add(confirmZeroList);
            TabPage1.Controls.Add(label1);
            TabPage1.Controls.Add(zeroRange);
            TabPage1.Controls.Add(zeroTrackBand);
            TabPage1.Controls.Add(Label12);
            TabPage1.Controls.Add(Label16);
            TabPage1.Location = new Point(4, 22);
            TabPage1.Name = "TabPage1";
            TabPage1.Size = new Size(476, 394);
            TabPage1.TabIndex = 0;
            TabPage1.Text = "General";
            TabPage1.UseVisualStyleBackColor = true;
            // 
            // displayRate
            // 
            displayRate.Location = new Point(250, 35);
            displayRate.Name = "displayRate";
            displayRate.Size = new Size(184, 21);
            displayRate.TabIndex = 23;
            displayRate.TextChanged += displayRate_TextChanged;
            displayRate.Leave += displayRate_Leave;
            // 
            // negTotalizingList
            // 
            negTotalizingList.FormattingEnabled = true;
            negTotalizingList.Location = new Point(250, 251);
            negTotalizingList.Name = "negTotalizingList";
            negTotalizingList.Size = new Size(184, 30);
            negTotalizingList.TabIndex = 22;
            negTotalizingList.SelectedIndexChanged += negTotalizingList_SelectedIndexChanged;
            // 
            // label45
            // 
            label45.BackColor = Color.Transparent;
            label45.ImeMode = ImeMode.NoControl;
            label45.Location = new Point(250, 234);
            label45.Name = "label45";
            label45.Size = new Size(184, 16);
            label45.TabIndex = 20;
            label45.Text = "Negative Totalizing";
            // 
            // sampleRateList
            // 
            sampleRateList.Location = new Point(250, 91);
            sampleRateList.Name = "sampleRateList";
            sampleRateList.Size = new Size(184, 69);
            sampleRateList.TabIndex = 19;
            sampleRateList.SelectedIndexChanged += sampleRateList_SelectedIndexChanged;
            // 
            // label44
            // 
            label44.BackColor = Color.Transparent;
            label44.ImeMode = ImeMode.NoControl;
            label44.Location = new Point(250, 72);
            label44.Name = "label44";
            label44.Size = new Size(184, 18);
            label44.TabIndex = 18;
            label44.Text = "Sample Rate";
            // 
            // label43
            // 
            label43.BackColor = Color.Transparent;
            label43.ImeMode = ImeMode.NoControl;
            label43.Location = new Point(250, 18);
            label43.Name = "label43";
            label43.Size = new Size(208, 16);
            label43.TabIndex = 16;
            label43.Text = "Display Rate (1-80 in 0.1sec Intervals)";
            // 
            // autoZeroTrackMax
            // 
            autoZeroTrackMax.Location = new Point(20, 91);
            autoZeroTrackMax.Name = "autoZeroTrackMax";
            autoZeroTrackMax.Size = new Size(184, 21);
            autoZeroTrackMax.TabIndex = 15;
            autoZeroTrackMax.TextChanged += autoZeroTrackMax_TextChanged;
            autoZeroTrackMax.Leave += autoZeroTrackMax_Leave;
            // 
            // label42
            // 
            label42.BackColor = Color.Transparent;
            label42.ImeMode = ImeMode.NoControl;
            label42.Location = new Point(20, 74);
            label42.Name = "label42";
            label42.Size = new Size(199, 16);
            label42.TabIndex = 14;
            label42.Text = "Auto Zero Track Max  (0.0 - 100.0%)";
            // 
            // autoZeroTrackBand
            // 
            autoZeroTrackBand.Location = new Point(20, 35);
            autoZeroTrackBand.Name = "autoZeroTrackBand";
            autoZeroTrackBand.Size = new Size(184, 21);
            autoZeroTrackBand.TabIndex = 13;
            autoZeroTrackBand.TextChanged += autoZeroTrackBand_TextChanged;
            autoZeroTrackBand.Leave += autoZeroTrackBand_Leave;
            // 
            // label41
            // 
            label41.BackColor = Color.Transparent;
            label41.ImeMode = ImeMode.NoControl;
            label41.Location = new Point(20, 18);
            label41.Name = "label41";
            label41.Size = new Size(199, 16);
            label41.TabIndex = 12;
            label41.Text = "Auto Zero Track Band  (0.0 - 100.0%)";
            // 
            // warmupTextBox
            // 
            warmupTextBox.Location = new Point(250, 195);
            warmupTextBox.Name = "warmupTextBox";
            warmupTextBox.Size = new Size(184, 21);
            warmupTextBox.TabIndex = 11;
            warmupTextBox.TextChanged += warmupTextBox_TextChanged;
            warmupTextBox.Leave += warmupTextBox_Leave;
            // 
            // label3
            // 
            label3.BackColor = Color.Transparent;
            label3.ImeMode = ImeMode.NoControl;
            label3.Location = new Point(250, 178);
            label3.Name = "label3";
            label3.Size = new Size(184, 16);
            label3.TabIndex = 10;
            label3.Text = "Warmup  (0.0 - 60.0 Minutes)";
            // 
            // deadBandTextBox
            // 
            deadBandTextBox.Location = new Point(20, 324);
            deadBandTextBox.Name = "deadBandTextBox";
            deadBandTextBox.Size = new Size(184, 21);
            deadBandTextBox.TabIndex = 9;
            deadBandTextBox.TextChanged += deadBandTextBox_TextChanged;
            deadBandTextBox.Leave += deadBandTextBox_Leave;
            // 
            // label2
            // 
            label2.BackColor = Color.Transparent;
            label2.ImeMode = ImeMode.NoControl;
            label2.Location = new Point(20, 307);
            label2.Name = "label2";
            label2.Size = new Size(184, 16);
            label2.TabIndex = 8;
            label2.Text = "Dead Band  (0.0 - 100.0%)";
            // 
            // confirmZeroList
            // 
            confirmZeroList.FormattingEnabled = true;
            confirmZeroList.Location = new Point(20, 259);
            confirmZeroList.Name = "confirmZeroList";
            confirmZeroList.Size = new Size(184, 30);
            confirmZeroList.TabIndex = 7;
            confirmZeroList.SelectedIndexChanged += confirmZeroList_SelectedIndexChanged;
            // 
            // label1
            // 
            label1.BackColor = Color.Transparent;
            label1.ImeMode = ImeMode.NoControl;
            label1.Location = new Point(20, 242);
            label1.Name = "label1";
            label1.Size = new Size(184, 16);
            label1.TabIndex = 6;
            label1.Text = "Confirm Zero";
            // 
            // zeroRange
            // 
            zeroRange.Location = new Point(20, 203);
            zeroRange.Name = "zeroRange";
            zeroRange.Size = new Size(184, 21);
            zeroRange.TabIndex = 5;
            zeroRange.TextChanged += zeroRange_TextChanged;
            zeroRange.Leave += zeroRange_Leave;
            // 
            // zeroTrackBand
            // 
            zeroTrackBand.Location = new Point(20, 147);
            zeroTrackBand.Name = "zeroTrackBand";
            zeroTrackBand.Size = new Size(184, 21);
            zeroTrackBand.TabIndex = 3;
            zeroTrackBand.TextChanged += zeroTrackBand_TextChanged;
            zeroTrackBand.Leave += zeroTrackBand_Leave;
            // 
            // Label12
            // 
            Label12.BackColor = Color.Transparent;
            Label12.ImeMode = ImeMode.NoControl;
            Label12.Location = new Point(20, 186);
            Label12.Name = "Label12";
            Label12.Size = new Size(184, 16);
            Label12.TabIndex = 4;
            Label12.Text = "&Zero Range  (0.0 - 100.0%)";
            // 
            // Label16
            // 
            Label16.BackColor = Color.Transparent;
            Label16.ImeMode = ImeMode.NoControl;
            Label16.Location = new Point(20, 130);
            Label16.Name = "Label16";
            Label16.Size = new Size(184, 16);
            Label16.TabIndex = 2;
            Label16.Text = "Zero &Band  (0.0 - 100.0%)";
            // 
            // tabPage4
            // 
            tabPage4.Controls.Add(tabControl1);
            tabPage4.Location = new Point(4, 22);
            tabPage4.Name = "tabPage4";
            tabPage4.Padding = new Padding(3);
            tabPage4.Size = new Size(476, 394);
            tabPage4.TabIndex = 4;
            tabPage4.Text = "Configuration";
            tabPage4.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabPage5);
            tabControl1.Controls.Add(tabPage6);
            tabControl1.Controls.Add(tabPage7);
            tabControl1.Location = new Point(12, 16);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(435, 354);
            tabControl1.TabIndex = 0;
            // 
            // tabPage5
            // 
            tabPage5.Controls.Add(label55);
            tabPage5.Controls.Add(label38);
            tabPage5.Controls.Add(label54);
            tabPage5.Controls.Add(label53);
            tabPage5.Controls.Add(label52);
            tabPage5.Controls.Add(label51);
            tabPage5.Controls.Add(SpeedTypeList);
            tabPage5.Controls.Add(label34);
            tabPage5.Controls.Add(fixedSpeedTextBox);
            tabPage5.Controls.Add(label5);
            tabPage5.Controls.Add(pulseInputList);
            tabPage5.Controls.Add(label4);
            tabPage5.Location = new Point(4, 22);
            tabPage5.Name = "tabPage5";
            tabPage5.Padding = new Padding(3);
            tabPage5.Size = new Size(427, 328);
            tabPage5.TabIndex = 0;
            tabPage5.Text = "Speed Sensing";
            tabPage5.UseVisualStyleBackColor = true;
            // 
            // label55
            // 
            label55.BackColor = Color.Transparent;
            label55.Font = new Font("Tahoma", 10F);
            label55.ImeMode = ImeMode.NoControl;
            label55.Location = new Point(20, 236);
            label55.Name = "label55";
            label55.Size = new Size(407, 46);
            label55.TabIndex = 19;
            label55.Text = "Note:  A \"Belt Running\" Digital Input is required if using Fixed\r\n" +
    "          or PLC Speed Input Types, optional if using Pulse Input.";
            // 
            // label38
            // 
            label38.BackColor = Color.Transparent;
            label38.Font = new Font("Tahoma", 9F);
            label38.ImeMode = ImeMode.NoControl;
            label38.Location = new Point(224, 177);
            label38.Name = "label38";
            label38.Size = new Size(198, 25);
            label38.TabIndex = 14;
            label38.Text = "• Type PLC is not available.";
            // 
            // label54
            // 
            label54.BackColor = Color.Transparent;
            label54.Font = new Font("Tahoma", 9F);
            label54.ImeMode = ImeMode.NoControl;
            label54.Location = new Point(224, 142);
            label54.Name = "label54";
            label54.Size = new Size(198, 41);
            label54.TabIndex = 18;
            label54.Text = "• Fixed Speed will be used when\r\n" +
    "   set to a value greater than 0.";
            // 
            // label53
            // 
            label53.BackColor = Color.Transparent;
            label53.Font = new Font("Tahoma", 9F);
            label53.ImeMode = ImeMode.NoControl;
            label53.Location = new Point(224, 107);
            label53.Name = "label53";
            label53.Size = new Size(198, 42);
            label53.TabIndex = 17;
            label53.Text = "• To use Pulse Input, set the\r\n" +
    "   Fixed Speed parameter to 0.";
            // 
            // label52
            // 
            label52.BackColor = Color.Transparent;
            label52.Font = new Font("Tahoma", 10F);
            label52.ImeMode = ImeMode.NoControl;
            label52.Location = new Point(217, 85);
            label52.Name = "label52";
            label52.Size = new Size(178, 28);
            label52.TabIndex = 16;
            label52.Text = "Prior to version 2.05:";
            // 
            // label51
            // 
            label51.BackColor = Color.Transparent;
            label51.Font = new Font("Tahoma", 10F);
            label51.ImeMode = ImeMode.NoControl;
            label51.Location = new Point(216, 18);
            label51.Name = "label51";
            label51.Size = new Size(197, 55);
            label51.TabIndex = 15;
            label51.Text = "Parameter Speed Input Type is only available in firmware versions 2.05 and up.";
            // 
            // SpeedTypeList
            // 
            SpeedTypeList.FormattingEnabled = true;
            SpeedTypeList.Location = new Point(20, 35);
            SpeedTypeList.Name = "SpeedTypeList";
            SpeedTypeList.Size = new Size(168, 43);
            SpeedTypeList.TabIndex = 13;
            SpeedTypeList.SelectedIndexChanged += SpeedTypeList_SelectedIndexChanged;
            // 
            // label34
            // 
            label34.BackColor = Color.Transparent;
            label34.ImeMode = ImeMode.NoControl;
            label34.Location = new Point(20, 18);
            label34.Name = "label34";
            label34.Size = new Size(184, 16);
            label34.TabIndex = 12;
            label34.Text = "Speed Input Type (V2.05+ Only)";
            // 
            // fixedSpeedTextBox
            // 
            fixedSpeedTextBox.Location = new Point(20, 188);
            fixedSpeedTextBox.Name = "fixedSpeedTextBox";
            fixedSpeedTextBox.Size = new Size(168, 21);
            fixedSpeedTextBox.TabIndex = 11;
            fixedSpeedTextBox.TextChanged += fixedSpeedTextBox_TextChanged;
            fixedSpeedTextBox.Leave += fixedSpeedTextBox_Leave;
            // 
            // label5
            // 
            label5.BackColor = Color.Transparent;
            label5.ImeMode = ImeMode.NoControl;
            label5.Location = new Point(20, 171);
            label5.Name = "label5";
            label5.Size = new Size(168, 16);
            label5.TabIndex = 10;
            label5.Text = "Fixed Speed  (0.0 - 9999.0)";
            // 
            // pulseInputList
            // 
            pulseInputList.FormattingEnabled = true;
            pulseInputList.Location = new Point(20, 110);
            pulseInputList.Name = "pulseInputList";
            pulseInputList.Size = new Size(168, 43);
            pulseInputList.TabIndex = 9;
            pulseInputList.SelectedIndexChanged += pulseInputList_SelectedIndexChanged;
            // 
            // label4
            // 
            label4.BackColor = Color.Transparent;
            label4.ImeMode = ImeMode.NoControl;
            label4.Location = new Point(20, 93);
            label4.Name = "label4";
            label4.Size = new Size(168, 16);
            label4.TabIndex = 8;
            label4.Text = "Pulse Input";
            // 
            // tabPage6
            // 
            tabPage6.Controls.Add(idlerSpacingTextBox);
            tabPage6.Controls.Add(label13);
            tabPage6.Controls.Add(numberOfIdlersList);
            tabPage6.Controls.Add(label11);
            tabPage6.Controls.Add(ratioTextBox);
            tabPage6.Controls.Add(label10);
            tabPage6.Controls.Add(millivoltOutputTextBox);
            tabPage6.Controls.Add(label9);
            tabPage6.Controls.Add(totalLoadcellBuiltTextBox);
            tabPage6.Controls.Add(label8);
            tabPage6.Location = new Point(4, 22);
            tabPage6.Name = "tabPage6";
            tabPage6.Padding = new Padding(3);
            tabPage6.Size = new Size(427, 328);
            tabPage6.TabIndex = 1;
            tabPage6.Text = "Weigh Frame";
            tabPage6.UseVisualStyleBackColor = true;
            // 
            // idlerSpacingTextBox
            // 
            idlerSpacingTextBox.Location = new Point(20, 203);
            idlerSpacingTextBox.Name = "idlerSpacingTextBox";
            idlerSpacingTextBox.Size = new Size(184, 21);
            idlerSpacingTextBox.TabIndex = 23;
            idlerSpacingTextBox.TextChanged += idlerSpacingTextBox_TextChanged;
            idlerSpacingTextBox.Leave += idlerSpacingTextBox_Leave;
            // 
            // label13
            // 
            label13.BackColor = Color.Transparent;
            label13.ImeMode = ImeMode.NoControl;
            label13.Location = new Point(20, 186);
            label13.Name = "label13";
            label13.Size = new Size(184, 16);
            label13.TabIndex = 22;
            label13.Text = "Idler Spacing  (0.01 - 9999.0)";
            // 
            // numberOfIdlersList
            // 
            numberOfIdlersList.FormattingEnabled = true;
            numberOfIdlersList.Location = new Point(250, 35);
            numberOfIdlersList.Name = "numberOfIdlersList";
            numberOfIdlersList.Size = new Size(157, 56);
            numberOfIdlersList.TabIndex = 21;
            numberOfIdlersList.SelectedIndexChanged += numberOfIdlersList_SelectedIndexChanged;
            // 
            // label11
            // 
            label11.BackColor = Color.Transparent;
            label11.ImeMode = ImeMode.NoControl;
            label11.Location = new Point(250, 18);
            label11.Name = "label11";
            label11.Size = new Size(184, 16);
            label11.TabIndex = 20;
            label11.Text = "Number of Idlers";
            // 
            // ratioTextBox
            // 
            ratioTextBox.Location = new Point(20, 147);
            ratioTextBox.Name = "ratioTextBox";
            ratioTextBox.Size = new Size(184, 21);
            ratioTextBox.TabIndex = 19;
            ratioTextBox.TextChanged += ratioTextBox_TextChanged;
            ratioTextBox.Leave += ratioTextBox_Leave;
            // 
            // label10
            // 
            label10.BackColor = Color.Transparent;
            label10.ImeMode = ImeMode.NoControl;
            label10.Location = new Point(20, 130);
            label10.Name = "label10";
            label10.Size = new Size(184, 16);
            label10.TabIndex = 18;
            label10.Text = "Ratio  (0.0 - 9999.0)";
            // 
            // millivoltOutputTextBox
            // 
            millivoltOutputTextBox.Location = new Point(20, 91);
            millivoltOutputTextBox.Name = "millivoltOutputTextBox";
            millivoltOutputTextBox.Size = new Size(184, 21);
            millivoltOutputTextBox.TabIndex = 17;
            millivoltOutputTextBox.TextChanged += millivoltOutputTextBox_TextChanged;
            millivoltOutputTextBox.Leave += millivoltOutputTextBox_Leave;
            // 
            // label9
            // 
            label9.BackColor = Color.Transparent;
            label9.ImeMode = ImeMode.NoControl;
            label9.Location = new Point(20, 74);
            label9.Name = "label9";
            label9.Size = new Size(184, 16);
            label9.TabIndex = 16;
            label9.Text = "Millivolt Output  (0.0 - 4.5)";
            // 
            // totalLoadcellBuiltTextBox
            // 
            totalLoadcellBuiltTextBox.Location = new Point(20, 35);
            totalLoadcellBuiltTextBox.Name = "totalLoadcellBuiltTextBox";
            totalLoadcellBuiltTextBox.Size = new Size(184, 21);
            totalLoadcellBuiltTextBox.TabIndex = 15;
            totalLoadcellBuiltTextBox.TextChanged += totalLoadcellBuiltTextBox_TextChanged;
            totalLoadcellBuiltTextBox.Leave += totalLoadcellBuiltTextBox_Leave;
            // 
            // label8
            // 
            label8.BackColor = Color.Transparent;
            label8.ImeMode = ImeMode.NoControl;
            label8.Location = new Point(20, 18);
            label8.Name = "label8";
            label8.Size = new Size(184, 16);
            label8.TabIndex = 14;
            label8.Text = "Total Loadcell Build  (0.0 - 99999.0)";
            // 
            // tabPage7
            // 
            tabPage7.Controls.Add(angleOfInclineTextBox);
            tabPage7.Controls.Add(label15);
            tabPage7.Controls.Add(beltLengthTextBox);
            tabPage7.Controls.Add(beltLengthLabel);
            tabPage7.Location = new Point(4, 22);
            tabPage7.Name = "tabPage7";
            tabPage7.Size = new Size(427, 328);
            tabPage7.TabIndex = 2;
            tabPage7.Text = "Conveyor";
            tabPage7.UseVisualStyleBackColor = true;
            // 
            // angleOfInclineTextBox
            // 
            angleOfInclineTextBox.Location = new Point(20, 91);
            angleOfInclineTextBox.Name = "angleOfInclineTextBox";
            angleOfInclineTextBox.Size = new Size(184, 21);
            angleOfInclineTextBox.TabIndex = 27;
            angleOfInclineTextBox.TextChanged += angleOfInclineTextBox_TextChanged;
            angleOfInclineTextBox.Leave += angleOfInclineTextBox_Leave;
            // 
            // label15
            // 
            label15.BackColor = Color.Transparent;
            label15.ImeMode = ImeMode.NoControl;
            label15.Location = new Point(20, 74);
            label15.Name = "label15";
            label15.Size = new Size(184, 16);
            label15.TabIndex = 26;
            label15.Text = "Angle of Incline  (0.0 - 89.0)";
            // 
            // beltLengthTextBox
            // 
            beltLengthTextBox.Location = new Point(20, 35);
            beltLengthTextBox.Name = "beltLengthTextBox";
            beltLengthTextBox.Size = new Size(184, 21);
            beltLengthTextBox.TabIndex = 25;
            beltLengthTextBox.TextChanged += beltLengthTextBox_TextChanged;
            beltLengthTextBox.Leave += beltLengthTextBox_Leave;
            // 
            // beltLengthLabel
            // 
            beltLengthLabel.BackColor = Color.Transparent;
            beltLengthLabel.ImeMode = ImeMode.NoControl;
            beltLengthLabel.Location = new Point(20, 18);
            beltLengthLabel.Name = "beltLengthLabel";
            beltLengthLabel.Size = new Size(184, 16);
            beltLengthLabel.TabIndex = 24;
            beltLengthLabel.Text = "Belt Length  (1.0 - 99999.0)";
            // 
            // TabPage3
            // 
            TabPage3.BackColor = Color.Transparent;
            TabPage3.Controls.Add(ratlTrapComboBox);
            TabPage3.Controls.Add(digFilter3ComboBox);
            TabPage3.Controls.Add(label47);
            TabPage3.Controls.Add(digFilter2ComboBox);
            TabPage3.Controls.Add(label46);
            TabPage3.Controls.Add(digFilter1ComboBox);
            TabPage3.Controls.Add(digitalFilterThresholdList);
            TabPage3.Controls.Add(label7);
            TabPage3.Controls.Add(label37);
            TabPage3.Controls.Add(label36);
            TabPage3.Controls.Add(digitalFilterSensitivityList);
            TabPage3.Controls.Add(label35);
            TabPage3.Location = new Point(4, 22);
            TabPage3.Name = "TabPage3";
            TabPage3.Size = new Size(476, 394);
            TabPage3.TabIndex = 2;
            TabPage3.Text = "Filtering";
            TabPage3.UseVisualStyleBackColor = true;
            TabPage3.Visible = false;
            // 
            // ratlTrapComboBox
            // 
            ratlTrapComboBox.FormattingEnabled = true;
            ratlTrapComboBox.Location = new Point(250, 203);
            ratlTrapComboBox.Name = "ratlTrapComboBox";
            ratlTrapComboBox.Size = new Size(184, 21);
            ratlTrapComboBox.TabIndex = 22;
            ratlTrapComboBox.SelectedIndexChanged += ratlTrapComboBox_SelectedIndexChanged;
            // 
            // digFilter3ComboBox
            // 
            digFilter3ComboBox.FormattingEnabled = true;
            digFilter3ComboBox.Location = new Point(250, 147);
            digFilter3ComboBox.Name = "digFilter3ComboBox";
            digFilter3ComboBox.Size = new Size(184, 21);
            digFilter3ComboBox.TabIndex = 21;
            digFilter3ComboBox.SelectedIndexChanged += digFilter3ComboBox_SelectedIndexChanged;
            // 
            // label47
            // 
            label47.BackColor = Color.Transparent;
            label47.ImeMode = ImeMode.NoControl;
            label47.Location = new Point(250, 130);
            label47.Name = "label47";
            label47.Size = new Size(184, 16);
            label47.TabIndex = 20;
            label47.Text = "Digital Filter 3 Rate";
            // 
            // digFilter2ComboBox
            // 
            digFilter2ComboBox.FormattingEnabled = true;
            digFilter2ComboBox.Location = new Point(250, 91);
            digFilter2ComboBox.Name = "digFilter2ComboBox";
            digFilter2ComboBox.Size = new Size(184, 21);
            digFilter2ComboBox.TabIndex = 19;
            digFilter2ComboBox.SelectedIndexChanged += digFilter2ComboBox_SelectedIndexChanged;
            // 
            // label46
            // 
            label46.BackColor = Color.Transparent;
            label46.ImeMode = ImeMode.NoControl;
            label46.Location = new Point(250, 74);
            label46.Name = "label46";
            label46.Size = new Size(184, 16);
            label46.TabIndex = 18;
            label46.Text = "Digital Filter 2 Rate";
            // 
            // digFilter1ComboBox
            // 
            digFilter1ComboBox.FormattingEnabled = true;
            digFilter1ComboBox.Location = new Point(250, 35);
            digFilter1ComboBox.Name = "digFilter1ComboBox";
            digFilter1ComboBox.Size = new Size(184, 21);
            digFilter1ComboBox.TabIndex = 17;
            digFilter1ComboBox.SelectedIndexChanged += digFilter1ComboBox_SelectedIndexChanged;
            // 
            // digitalFilterThresholdList
            // 
            digitalFilterThresholdList.Location = new Point(20, 125);
            digitalFilterThresholdList.Name = "digitalFilterThresholdList";
            digitalFilterThresholdList.Size = new Size(184, 56);
            digitalFilterThresholdList.TabIndex = 16;
            digitalFilterThresholdList.SelectedIndexChanged += digitalFilterThresholdList_SelectedIndexChanged;
            // 
            // label7
            // 
            label7.BackColor = Color.Transparent;
            label7.ImeMode = ImeMode.NoControl;
            label7.Location = new Point(250, 18);
            label7.Name = "label7";
            label7.Size = new Size(184, 16);
            label7.TabIndex = 14;
            label7.Text = "Digital Filter 1 Rate";
            // 
            // label37
            // 
            label37.BackColor = Color.Transparent;
            label37.ImeMode = ImeMode.NoControl;
            label37.Location = new Point(20, 108);
            label37.Name = "label37";
            label37.Size = new Size(184, 16);
            label37.TabIndex = 10;
            label37.Text = "Digital Filter Threshold";
            // 
            // label36
            // 
            label36.BackColor = Color.Transparent;
            label36.ImeMode = ImeMode.NoControl;
            label36.Location = new Point(250, 186);
            label36.Name = "label36";
            label36.Size = new Size(184, 16);
            label36.TabIndex = 12;
            label36.Text = "Rattle Trap Filter";
            // 
            // digitalFilterSensitivityList
            // 
            digitalFilterSensitivityList.Location = new Point(20, 35);
            digitalFilterSensitivityList.Name = "digitalFilterSensitivityList";
            digitalFilterSensitivityList.Size = new Size(184, 56);
            digitalFilterSensitivityList.TabIndex = 9;
            digitalFilterSensitivityList.SelectedIndexChanged += digitalFilterSensitivityList_SelectedIndexChanged;
            // 
            // label35
            // 
            label35.BackColor = Color.Transparent;
            label35.ImeMode = ImeMode.NoControl;
            label35.Location = new Point(20, 18);
            label35.Name = "label35";
            label35.Size = new Size(184, 16);
            label35.TabIndex = 8;
            label35.Text = "Digital Filter Sensitivity";
            // 
            // TabPage2
            // 
            TabPage2.BackColor = Color.Transparent;
            TabPage2.Controls.Add(groupBox1);
            TabPage2.Controls.Add(rateResolutionList);
            TabPage2.Controls.Add(label20);
            TabPage2.Controls.Add(totalizerResolutionList);
            TabPage2.Controls.Add(label19);
            TabPage2.Controls.Add(loadResolutionList);
            TabPage2.Controls.Add(label18);
            TabPage2.Controls.Add(unitsList);
            TabPage2.Controls.Add(label17);
            TabPage2.Controls.Add(maxCapacityTextBox);
            TabPage2.Controls.Add(label14);
            TabPage2.Location = new Point(4, 22);
            TabPage2.Name = "TabPage2";
            TabPage2.Size = new Size(476, 394);
            TabPage2.TabIndex = 1;
            TabPage2.Text = "Formatting";
            TabPage2.UseVisualStyleBackColor = true;
            TabPage2.Visible = false;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(label22);
            groupBox1.Controls.Add(amountPerPulseList);
            groupBox1.Controls.Add(pulseWidthTextBox);
            groupBox1.Controls.Add(label21);
            groupBox1.Location = new Point(250, 166);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(200, 199);
            groupBox1.TabIndex = 22;
            groupBox1.TabStop = false;
            groupBox1.Text = "Total Pulse";
            // 
            // label22
            // 
            label22.BackColor = Color.Transparent;
            label22.ImeMode = ImeMode.NoControl;
            label22.Location = new Point(6, 83);
            label22.Name = "label22";
            label22.Size = new Size(170, 16);
            label22.TabIndex = 24;
            label22.Text = "Amount Per Pulse";
            // 
            // amountPerPulseList
            // 
            amountPerPulseList.FormattingEnabled = true;
            amountPerPulseList.Location = new Point(6, 100);
            amountPerPulseList.Name = "amountPerPulseList";
            amountPerPulseList.Size = new Size(188, 95);
            amountPerPulseList.TabIndex = 23;
            amountPerPulseList.SelectedIndexChanged += amountPerPulseList_SelectedIndexChanged;
            // 
            // pulseWidthTextBox
            // 
            pulseWidthTextBox.Location = new Point(6, 48);
            pulseWidthTextBox.Name = "pulseWidthTextBox";
            pulseWidthTextBox.Size = new Size(188, 21);
            pulseWidthTextBox.TabIndex = 15;
            pulseWidthTextBox.TextChanged += pulseWidthTextBox_TextChanged;
            pulseWidthTextBox.Leave += pulseWidthTextBox_Leave;
            // 
            // label21
            // 
            label21.BackColor = Color.Transparent;
            label21.ImeMode = ImeMode.NoControl;
            label21.Location = new Point(6, 31);
            label21.Name = "label21";
            label21.Size = new Size(170, 16);
            label21.TabIndex = 14;
            label21.Text = "Pulse Width  (0 - 1000ms)";
            // 
            // rateResolutionList
            // 
            rateResolutionList.FormattingEnabled = true;
            rateResolutionList.Location = new Point(20, 299);
            rateResolutionList.Name = "rateResolutionList";
            rateResolutionList.Size = new Size(184, 56);
            rateResolutionList.TabIndex = 21;
            rateResolutionList.SelectedIndexChanged += rateResolutionList_SelectedIndexChanged;
            // 
            // label20
            // 
            label20.BackColor = Color.Transparent;
            label20.ImeMode = ImeMode.NoControl;
            label20.Location = new Point(20, 282);
            label20.Name = "label20";
            label20.Size = new Size(184, 16);
            label20.TabIndex = 20;
            label20.Text = "Rate Resolution";
            // 
            // totalizerResolutionList
            // 
            totalizerResolutionList.FormattingEnabled = true;
            totalizerResolutionList.Location = new Point(250, 35);
            totalizerResolutionList.Name = "totalizerResolutionList";
            totalizerResolutionList.Size = new Size(184, 108);
            totalizerResolutionList.TabIndex = 19;
            totalizerResolutionList.SelectedIndexChanged += totalizerResolutionList_SelectedIndexChanged;
            // 
            // label19
            // 
            label19.BackColor = Color.Transparent;
            label19.ImeMode = ImeMode.NoControl;
            label19.Location = new Point(250, 18);
            label19.Name = "label19";
            label19.Size = new Size(184, 16);
            label19.TabIndex = 18;
            label19.Text = "Totalizer Resolution";
            // 
            // loadResolutionList
            // 
            loadResolutionList.FormattingEnabled = true;
            loadResolutionList.Location = new Point(20, 156);
            loadResolutionList.Name = "loadResolutionList";
            loadResolutionList.Size = new Size(184, 108);
            loadResolutionList.TabIndex = 17;
            loadResolutionList.SelectedIndexChanged += loadResolutionList_SelectedIndexChanged;
            // 
            // label18
            // 
            label18.BackColor = Color.Transparent;
            label18.ImeMode = ImeMode.NoControl;
            label18.Location = new Point(20, 139);
            label18.Name = "label18";
            label18.Size = new Size(184, 16);
            label18.TabIndex = 16;
            label18.Text = "Load Resolution";
            // 
            // unitsList
            // 
            unitsList.FormattingEnabled = true;
            unitsList.Location = new Point(20, 91);
            unitsList.Name = "unitsList";
            unitsList.Size = new Size(184, 30);
            unitsList.TabIndex = 15;
            unitsList.SelectedIndexChanged += unitsList_SelectedIndexChanged;
            // 
            // label17
            // 
            label17.BackColor = Color.Transparent;
            label17.ImeMode = ImeMode.NoControl;
            label17.Location = new Point(20, 74);
            label17.Name = "label17";
            label17.Size = new Size(184, 16);
            label17.TabIndex = 14;
            label17.Text = "Units";
            // 
            // maxCapacityTextBox
            // 
            maxCapacityTextBox.Location = new Point(20, 35);
            maxCapacityTextBox.Name = "maxCapacityTextBox";
            maxCapacityTextBox.Size = new Size(184, 21);
            maxCapacityTextBox.TabIndex = 13;
            maxCapacityTextBox.TextChanged += maxCapacityTextBox_TextChanged;
            maxCapacityTextBox.Leave += maxCapacityTextBox_Leave;
            // 
            // label14
            // 
            label14.BackColor = Color.Transparent;
            label14.ImeMode = ImeMode.NoControl;
            label14.Location = new Point(20, 18);
            label14.Name = "label14";
            label14.Size = new Size(184, 16);
            label14.TabIndex = 12;
            label14.Text = "Max Capacity  (0.1 - 99999.0)";
            // 
            // tabPage8
            // 
            tabPage8.Controls.Add(tabControl2);
            tabPage8.Location = new Point(4, 22);
            tabPage8.Name = "tabPage8";
            tabPage8.Size = new Size(476, 394);
            tabPage8.TabIndex = 3;
            tabPage8.Text = "Calibration";
            tabPage8.UseVisualStyleBackColor = true;
            // 
            // tabControl2
            // 
            tabControl2.Controls.Add(tabPage9);
            tabControl2.Controls.Add(tabPage10);
            tabControl2.Location = new Point(12, 16);
            tabControl2.Name = "tabControl2";
            tabControl2.SelectedIndex = 0;
            tabControl2.Size = new Size(449, 362);
            tabControl2.TabIndex = 0;
            // 
            // tabPage9
            // 
            tabPage9.Controls.Add(tabControl3);
            tabPage9.Location = new Point(4, 22);
            tabPage9.Name = "tabPage9";
            tabPage9.Padding = new Padding(3);
            tabPage9.Size = new Size(441, 336);
            tabPage9.TabIndex = 0;
            tabPage9.Text = "Speed Sensor";
            tabPage9.UseVisualStyleBackColor = true;
            // 
            // tabControl3
            // 
            tabControl3.Controls.Add(tabPage11);
            tabControl3.Controls.Add(tabPage12);
            tabControl3.Location = new Point(22, 21);
            tabControl3.Name = "tabControl3";
            tabControl3.SelectedIndex = 0;
            tabControl3.Size = new Size(375, 288);
            tabControl3.TabIndex = 0;
            // 
            // tabPage11
            // 
            tabPage11.Controls.Add(diameterTextBoxOne);
            tabPage11.Controls.Add(label32);
            tabPage11.Controls.Add(calibrationTypeTextBoxOne);
            tabPage11.Controls.Add(testDistanceTextBoxOne);
            tabPage11.Controls.Add(label27);
            tabPage11.Controls.Add(testRevolutionsTextBoxOne);
            tabPage11.Controls.Add(label26);
            tabPage11.Controls.Add(pulsesPerRevolutionTextBoxOne);
            tabPage11.Controls.Add(label25);
            tabPage11.Controls.Add(label24);
            tabPage11.Controls.Add(distancePerPulseTextBoxOne);
            tabPage11.Controls.Add(label6);
            tabPage11.Location = new Point(4, 22);
            tabPage11.Name = "tabPage11";
            tabPage11.Padding = new Padding(3);
            tabPage11.Size = new Size(367, 262);
            tabPage11.TabIndex = 0;
            tabPage11.Text = "Pulse Input One";
            tabPage11.UseVisualStyleBackColor = true;
            // 
            // diameterTextBoxOne
            // 
            diameterTextBoxOne.Location = new Point(200, 147);
            diameterTextBoxOne.Name = "diameterTextBoxOne";
            diameterTextBoxOne.ReadOnly = true;
            diameterTextBoxOne.Size = new Size(146, 21);
            diameterTextBoxOne.TabIndex = 26;
            // 
            // label32
            // 
            label32.BackColor = Color.Transparent;
            label32.ImeMode = ImeMode.NoControl;
            label32.Location = new Point(200, 128);
            label32.Name = "label32";
            label32.Size = new Size(146, 16);
            label32.TabIndex = 25;
            label32.Text = "Diameter";
            // 
            // calibrationTypeTextBoxOne
            // 
            calibrationTypeTextBoxOne.Location = new Point(20, 35);
            calibrationTypeTextBoxOne.Name = "calibrationTypeTextBoxOne";
            calibrationTypeTextBoxOne.ReadOnly = true;
            calibrationTypeTextBoxOne.Size = new Size(146, 21);
            calibrationTypeTextBoxOne.TabIndex = 24;
            // 
            // testDistanceTextBoxOne
            // 
            testDistanceTextBoxOne.Location = new Point(200, 91);
            testDistanceTextBoxOne.Name = "testDistanceTextBoxOne";
            testDistanceTextBoxOne.ReadOnly = true;
            testDistanceTextBoxOne.Size = new Size(146, 21);
            testDistanceTextBoxOne.TabIndex = 23;
            testDistanceTextBoxOne.TextChanged += testDistanceTextBoxOne_TextChanged;
            testDistanceTextBoxOne.Leave += testDistanceTextBoxOne_Leave;
            // 
            // label27
            // 
            label27.BackColor = Color.Transparent;
            label27.ImeMode = ImeMode.NoControl;
            label27.Location = new Point(200, 72);
            label27.Name = "label27";
            label27.Size = new Size(146, 16);
            label27.TabIndex = 22;
            label27.Text = "Test Distance";
            // 
            // testRevolutionsTextBoxOne
            // 
            testRevolutionsTextBoxOne.Location = new Point(200, 35);
            testRevolutionsTextBoxOne.Name = "testRevolutionsTextBoxOne";
            testRevolutionsTextBoxOne.ReadOnly = true;
            testRevolutionsTextBoxOne.Size = new Size(146, 21);
            testRevolutionsTextBoxOne.TabIndex = 21;
            testRevolutionsTextBoxOne.TextChanged += testRevolutionsTextBoxOne_TextChanged;
            testRevolutionsTextBoxOne.Leave += testRevolutionsTextBoxOne_Leave;
            // 
            // label26
            // 
            label26.BackColor = Color.Transparent;
            label26.ImeMode = ImeMode.NoControl;
            label26.Location = new Point(200, 16);
            label26.Name = "label26";
            label26.Size = new Size(146, 16);
            label26.TabIndex = 20;
            label26.Text = "Test Revolutions";
            // 
            // pulsesPerRevolutionTextBoxOne
            // 
            pulsesPerRevolutionTextBoxOne.Location = new Point(20, 147);
            pulsesPerRevolutionTextBoxOne.Name = "pulsesPerRevolutionTextBoxOne";
            pulsesPerRevolutionTextBoxOne.ReadOnly = true;
            pulsesPerRevolutionTextBoxOne.Size = new Size(146, 21);
            pulsesPerRevolutionTextBoxOne.TabIndex = 19;
            pulsesPerRevolutionTextBoxOne.TextChanged += pulsesPerRevolutionTextBoxOne_TextChanged;
            pulsesPerRevolutionTextBoxOne.Leave += pulsesPerRevolutionTextBoxOne_Leave;
            // 
            // label25
            // 
            label25.BackColor = Color.Transparent;
            label25.ImeMode = ImeMode.NoControl;
            label25.Location = new Point(20, 128);
            label25.Name = "label25";
            label25.Size = new Size(146, 16);
            label25.TabIndex = 18;
            label25.Text = "Pulses Per Revolution";
            // 
            // label24
            // 
            label24.BackColor = Color.Transparent;
            label24.ImeMode = ImeMode.NoControl;
            label24.Location = new Point(20, 16);
            label24.Name = "label24";
            label24.Size = new Size(146, 16);
            label24.TabIndex = 16;
            label24.Text = "Calibration Type";
            // 
            // distancePerPulseTextBoxOne
            // 
            distancePerPulseTextBoxOne.Location = new Point(20, 91);
            distancePerPulseTextBoxOne.Name = "distancePerPulseTextBoxOne";
            distancePerPulseTextBoxOne.ReadOnly = true;
            distancePerPulseTextBoxOne.Size = new Size(146, 21);
            distancePerPulseTextBoxOne.TabIndex = 15;
            distancePerPulseTextBoxOne.TextChanged += distancePerPulseTextBoxOne_TextChanged;
            distancePerPulseTextBoxOne.Leave += distancePerPulseTextBoxOne_Leave;
            // 
            // label6
            // 
            label6.BackColor = Color.Transparent;
            label6.ImeMode = ImeMode.NoControl;
            label6.Location = new Point(20, 72);
            label6.Name = "label6";
            label6.Size = new Size(146, 16);
            label6.TabIndex = 14;
            label6.Text = "Distance Per Pulse";
            // 
            // tabPage12
            // 
            tabPage12.Controls.Add(diameterTextBoxTwo);
            tabPage12.Controls.Add(label33);
            tabPage12.Controls.Add(calibrationTypeTextBoxTwo);
            tabPage12.Controls.Add(testDistanceTextBoxTwo);
            tabPage12.Controls.Add(label23);
            tabPage12.Controls.Add(testRevolutionsTextBoxTwo);
            tabPage12.Controls.Add(label28);
            tabPage12.Controls.Add(pulsesPerRevolutionTextBoxTwo);
            tabPage12.Controls.Add(label29);
            tabPage12.Controls.Add(label30);
            tabPage12.Controls.Add(distancePerPulseTextBoxTwo);
            tabPage12.Controls.Add(label31);
            tabPage12.Location = new Point(4, 22);
            tabPage12.Name = "tabPage12";
            tabPage12.Padding = new Padding(3);
            tabPage12.Size = new Size(367, 262);
            tabPage12.TabIndex = 1;
            tabPage12.Text = "Pulse Input Two";
            tabPage12.UseVisualStyleBackColor = true;
            // 
            // diameterTextBoxTwo
            // 
            diameterTextBoxTwo.Location = new Point(200, 147);
            diameterTextBoxTwo.Name = "diameterTextBoxTwo";
            diameterTextBoxTwo.ReadOnly = true;
            diameterTextBoxTwo.Size = new Size(146, 21);
            diameterTextBoxTwo.TabIndex = 36;
            // 
            // label33
            // 
            label33.BackColor = Color.Transparent;
            label33.ImeMode = ImeMode.NoControl;
            label33.Location = new Point(200, 128);
            label33.Name = "label33";
            label33.Size = new Size(146, 16);
            label33.TabIndex = 35;
            label33.Text = "Diameter";
            // 
            // calibrationTypeTextBoxTwo
            // 
            calibrationTypeTextBoxTwo.Location = new Point(20, 35);
            calibrationTypeTextBoxTwo.Name = "calibrationTypeTextBoxTwo";
            calibrationTypeTextBoxTwo.ReadOnly = true;
            calibrationTypeTextBoxTwo.Size = new Size(146, 21);
            calibrationTypeTextBoxTwo.TabIndex = 34;
            // 
            // testDistanceTextBoxTwo
            // 
            testDistanceTextBoxTwo.Location = new Point(200, 91);
            testDistanceTextBoxTwo.Name = "testDistanceTextBoxTwo";
            testDistanceTextBoxTwo.ReadOnly = true;
            testDistanceTextBoxTwo.Size = new Size(146, 21);
            testDistanceTextBoxTwo.TabIndex = 33;
            testDistanceTextBoxTwo.TextChanged += testDistanceTextBoxTwo_TextChanged;
            testDistanceTextBoxTwo.Leave += testDistanceTextBoxTwo_Leave;
            // 
            // label23
            // 
            label23.BackColor = Color.Transparent;
            label23.ImeMode = ImeMode.NoControl;
            label23.Location = new Point(200, 72);
            label23.Name = "label23";
            label23.Size = new Size(146, 16);
            label23.TabIndex = 32;
            label23.Text = "Test Distance";
            // 
            // testRevolutionsTextBoxTwo
            // 
            testRevolutionsTextBoxTwo.Location = new Point(200, 35);
            testRevolutionsTextBoxTwo.Name = "testRevolutionsTextBoxTwo";
            testRevolutionsTextBoxTwo.ReadOnly = true;
            testRevolutionsTextBoxTwo.Size = new Size(146, 21);
            testRevolutionsTextBoxTwo.TabIndex = 31;
            testRevolutionsTextBoxTwo.TextChanged += testRevolutionsTextBoxTwo_TextChanged;
            testRevolutionsTextBoxTwo.Leave += testRevolutionsTextBoxTwo_Leave;
            // 
            // label28
            // 
            label28.BackColor = Color.Transparent;
            label28.ImeMode = ImeMode.NoControl;
            label28.Location = new Point(200, 16);
            label28.Name = "label28";
            label28.Size = new Size(146, 16);
            label28.TabIndex = 30;
            label28.Text = "Test Revolutions";
            // 
            // pulsesPerRevolutionTextBoxTwo
            // 
            pulsesPerRevolutionTextBoxTwo.Location = new Point(20, 147);
            pulsesPerRevolutionTextBoxTwo.Name = "pulsesPerRevolutionTextBoxTwo";
            pulsesPerRevolutionTextBoxTwo.ReadOnly = true;
            pulsesPerRevolutionTextBoxTwo.Size = new Size(146, 21);
            pulsesPerRevolutionTextBoxTwo.TabIndex = 29;
            pulsesPerRevolutionTextBoxTwo.TextChanged += pulsesPerRevolutionTextBoxTwo_TextChanged;
            pulsesPerRevolutionTextBoxTwo.Leave += pulsesPerRevolutionTextBoxTwo_Leave;
            // 
            // label29
            // 
            label29.BackColor = Color.Transparent;
            label29.ImeMode = ImeMode.NoControl;
            label29.Location = new Point(20, 128);
            label29.Name = "label29";
            label29.Size = new Size(146, 16);
            label29.TabIndex = 28;
            label29.Text = "Pulses Per Revolution";
            // 
            // label30
            // 
            label30.BackColor = Color.Transparent;
            label30.ImeMode = ImeMode.NoControl;
            label30.Location = new Point(20, 16);
            label30.Name = "label30";
            label30.Size = new Size(146, 16);
            label30.TabIndex = 26;
            label30.Text = "Calibration Type";
            // 
            // distancePerPulseTextBoxTwo
            // 
            distancePerPulseTextBoxTwo.Location = new Point(20, 91);
            distancePerPulseTextBoxTwo.Name = "distancePerPulseTextBoxTwo";
            distancePerPulseTextBoxTwo.ReadOnly = true;
            distancePerPulseTextBoxTwo.Size = new Size(146, 21);
            distancePerPulseTextBoxTwo.TabIndex = 25;
            distancePerPulseTextBoxTwo.TextChanged += distancePerPulseTextBoxTwo_TextChanged;
            distancePerPulseTextBoxTwo.Leave += distancePerPulseTextBoxTwo_Leave;
            // 
            // label31
            // 
            label31.BackColor = Color.Transparent;
            label31.ImeMode = ImeMode.NoControl;
            label31.Location = new Point(20, 72);
            label31.Name = "label31";
            label31.Size = new Size(146, 16);
            label31.TabIndex = 24;
            label31.Text = "Distance Per Pulse";
            // 
            // tabPage10
            // 
            tabPage10.Controls.Add(dynamicSpanTypeTextBox);
            tabPage10.Controls.Add(zeroCountsTextBox);
            tabPage10.Controls.Add(label40);
            tabPage10.Controls.Add(label39);
            tabPage10.Location = new Point(4, 22);
            tabPage10.Name = "tabPage10";
            tabPage10.Padding = new Padding(3);
            tabPage10.Size = new Size(441, 336);
            tabPage10.TabIndex = 1;
            tabPage10.Text = "Weigh Frame";
            tabPage10.UseVisualStyleBackColor = true;
            // 
            // dynamicSpanTypeTextBox
            // 
            dynamicSpanTypeTextBox.Location = new Point(20, 35);
            dynamicSpanTypeTextBox.Name = "dynamicSpanTypeTextBox";
            dynamicSpanTypeTextBox.ReadOnly = true;
            dynamicSpanTypeTextBox.Size = new Size(184, 21);
            dynamicSpanTypeTextBox.TabIndex = 32;
            // 
            // zeroCountsTextBox
            // 
            zeroCountsTextBox.Location = new Point(20, 91);
            zeroCountsTextBox.Name = "zeroCountsTextBox";
            zeroCountsTextBox.ReadOnly = true;
            zeroCountsTextBox.Size = new Size(184, 21);
            zeroCountsTextBox.TabIndex = 31;
            zeroCountsTextBox.TextChanged += zeroCountsTextBox_TextChanged;
            zeroCountsTextBox.Leave += zeroCountsTextBox_Leave;
            // 
            // label40
            // 
            label40.BackColor = Color.Transparent;
            label40.ImeMode = ImeMode.NoControl;
            label40.Location = new Point(20, 72);
            label40.Name = "label40";
            label40.Size = new Size(184, 16);
            label40.TabIndex = 30;
            label40.Text = "Zero Counts";
            // 
            // label39
            // 
            label39.BackColor = Color.Transparent;
            label39.ImeMode = ImeMode.NoControl;
            label39.Location = new Point(20, 16);
            label39.Name = "label39";
            label39.Size = new Size(184, 16);
            label39.TabIndex = 28;
            label39.Text = "Dynamic Span Type";
            // 
            // tabPage13
            // 
            tabPage13.Controls.Add(dampSensitivityTextBox);
            tabPage13.Controls.Add(label50);
            tabPage13.Controls.Add(dampThresholdTextBox);
            tabPage13.Controls.Add(label49);
            tabPage13.Controls.Add(dampSecondsTextBox);
            tabPage13.Controls.Add(label48);
            tabPage13.Location = new Point(4, 22);
            tabPage13.Name = "tabPage13";
            tabPage13.Padding = new Padding(3);
            tabPage13.Size = new Size(476, 394);
            tabPage13.TabIndex = 5;
            tabPage13.Text = "Damping";
            tabPage13.UseVisualStyleBackColor = true;
            // 
            // dampSensitivityTextBox
            // 
            dampSensitivityTextBox.Location = new Point(20, 91);
            dampSensitivityTextBox.Name = "dampSensitivityTextBox";
            dampSensitivityTextBox.Size = new Size(184, 21);
            dampSensitivityTextBox.TabIndex = 19;
            dampSensitivityTextBox.TextChanged += dampSensitivityTextBox_TextChanged;
            dampSensitivityTextBox.Leave += dampSensitivityTextBox_Leave;
            // 
            // label50
            // 
            label50.BackColor = Color.Transparent;
            label50.ImeMode = ImeMode.NoControl;
            label50.Location = new Point(20, 74);
            label50.Name = "label50";
            label50.Size = new Size(184, 16);
            label50.TabIndex = 18;
            label50.Text = "Rate Damping Sensitivity  (0 - 400)";
            // 
            // dampThresholdTextBox
            // 
            dampThresholdTextBox.Location = new Point(20, 147);
            dampThresholdTextBox.Name = "dampThresholdTextBox";
            dampThresholdTextBox.Size = new Size(184, 21);
            dampThresholdTextBox.TabIndex = 17;
            dampThresholdTextBox.TextChanged += dampThresholdTextBox_TextChanged;
            dampThresholdTextBox.Leave += dampThresholdTextBox_Leave;
            // 
            // label49
            // 
            label49.BackColor = Color.Transparent;
            label49.ImeMode = ImeMode.NoControl;
            label49.Location = new Point(20, 130);
            label49.Name = "label49";
            label49.Size = new Size(184, 16);
            label49.TabIndex = 16;
            label49.Text = "Rate Damping Threshold  (0 - 1000)";
            // 
            // dampSecondsTextBox
            // 
            dampSecondsTextBox.Location = new Point(20, 35);
            dampSecondsTextBox.Name = "dampSecondsTextBox";
            dampSecondsTextBox.Size = new Size(184, 21);
            dampSecondsTextBox.TabIndex = 15;
            dampSecondsTextBox.TextChanged += dampSecondsTextBox_TextChanged;
            dampSecondsTextBox.Leave += dampSecondsTextBox_Leave;
            // 
            // label48
            // 
            label48.BackColor = Color.Transparent;
            label48.ImeMode = ImeMode.NoControl;
            label48.Location = new Point(20, 18);
            label48.Name = "label48";
            label48.Size = new Size(184, 16);
            label48.TabIndex = 14;
            label48.Text = "Rate Damping Seconds  (0 - 600)";
            // 
            // imageList1
            // 
            imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            imageList1.TransparentColor = Color.Transparent;
            imageList1.Images.SetKeyName(0, "");
            // 
            // ScalesControl
            // 
            Controls.Add(Panel2);
            Controls.Add(Panel1);
            Font = new Font("Tahoma", 8.25F);
            Name = "ScalesControl";
            Size = new Size(656, 480);
            ((ISupportInitialize)ErrorProvider1).EndInit();
            Panel1.ResumeLayout(false);
            Panel2.ResumeLayout(false);
            tabPanel.ResumeLayout(false);
            tabSections.ResumeLayout(false);
            TabPage1.ResumeLayout(false);
            TabPage1.PerformLayout();
            tabPage4.ResumeLayout(false);
            tabControl1.ResumeLayout(false);
            tabPage5.ResumeLayout(false);
            tabPage5.PerformLayout();
            tabPage6.ResumeLayout(false);
            tabPage6.PerformLayout();
            tabPage7.ResumeLayout(false);
            tabPage7.PerformLayout();
            TabPage3.ResumeLayout(false);
            TabPage2.ResumeLayout(false);
            TabPage2.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            tabPage8.ResumeLayout(false);
            tabControl2.ResumeLayout(false);
            tabPage9.ResumeLayout(false);
            tabControl3.ResumeLayout(false);
            tabPage11.ResumeLayout(false);
            tabPage11.PerformLayout();
            tabPage12.ResumeLayout(false);
            tabPage12.PerformLayout();
            tabPage10.ResumeLayout(false);
            tabPage10.PerformLayout();
            tabPage13.ResumeLayout(false);
            tabPage13.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
        #region IDispose
        /// <summary>
        /// Removes the SettingsChanged handler so the settings object stops referencing this
        /// control, then disposes the components container, which holds the error provider and
        /// image list. The base call disposes child controls, including a text view that is still
        /// attached.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_settings.SettingsChanged -= SettingsChanged;
                components?.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
