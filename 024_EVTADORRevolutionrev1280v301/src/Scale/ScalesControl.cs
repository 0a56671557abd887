/*
 * Edits the scales of one indicator in a Windows Forms user control. It lists each scale, fills
 * editing controls from the selected scale, and answers host commands through interfaces for view
 * switching, clipboard, printing, default reload, calibration, the scale wizard and device sync.
 * The constructor builds the list from indicator.Scales. Print, sync, defaults and calibration all
 * act on the scale held in m_currentScale. The loader methods fill list boxes from ScaleData's
 * static lists or from a scale's SerialCommandList values, read by string keys such as
 * "SC.PRI.FMT", and then select entries by exact text match.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.v301.Base;
using EVTADOR.Revolution.rev1280.v301.Calibration;
using EVTADOR.Revolution.rev1280.v301.FactoryData;

namespace EVTADOR.Revolution.rev1280.v301.Scale
{
	/// <summary>
	/// Summary description for ScaleControl.
	/// </summary>
	public partial class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, IScaleWizard, ICalibration
	{
	    /// <summary>
	    /// Indicator whose scale collection this control edits; its Scales are read once in the
	    /// constructor.
	    /// </summary>
	    private readonly Indicator m_indicator;
		/// <summary>
		/// Scale collection that feeds both the item list and the plain-text view, so both show the
		/// same scales.
		/// </summary>
		private readonly ScaleDataCollection m_scales;
		private readonly AppSettings m_settings;
		/// <summary>
		/// Selected scale. Print, sync, default reload, calibration and every loader read through
		/// it, so a null value makes most of them throw or do nothing.
		/// </summary>
		private ScaleData m_currentScale;
		/// <summary>
		/// Set while controls are being filled from scale data. LoadMrmiControls saves and restores
		/// it, so nested loads keep an outer caller's setting.
		/// </summary>
		private bool m_isLoading;
		/// <summary>
		/// Read-only text view of all scales. It exists only while a non-standard view is shown;
		/// otherwise it is null.
		/// </summary>
		private RichTextBox m_rtfTextView;
		/// <summary>
		/// Controls below are created by InitializeComponent; the names are designer names and not
		/// all of them are used in this part of the class.
		/// </summary>
		internal ErrorProvider ErrorProvider1;
		internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.Panel Panel2;
		internal TileLabel lblTitle;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		internal ListBox lstOverload;
		internal Label Label4;
		internal Label Label12;
		internal Label Label14;
		internal Label Label16;
		internal System.Windows.Forms.TabPage TabPage2;
		internal System.Windows.Forms.TabControl tabFormatting;
		internal System.Windows.Forms.TabPage TabPage4;
		internal ListBox lstPriUnits;
		internal ListBox lstPriDspDiv;
		internal ListBox lstPriDecPoint;
		internal Label Label3;
		internal Label Label2;
		internal Label Label1;
		internal System.Windows.Forms.TabPage TabPage3;
        private Button btnWizard;
        private Button btnFilteringHelp;
        private HelpProvider helpProvider1;
        private Splitter splitter1;
        private ListView itemsList;
        private ColumnHeader itemNameColumn;
        private Panel tabPanel;
        private TabPage tabPage6;
        private Label label8;
        private Label label22;
        private ListBox lstRocDecimal;
        private ImageList imageList1;
        private TextBox zeroTrackBand;
        private TextBox zeroRange;
        private TextBox motionBand;
        private TextBox standstillTime;
        internal Label label11;
        private CheckBox accumulator;
        private CheckBox scaleVisible;
        internal ListBox tareFunctionList;
        internal Label label23;
        internal ListBox powerUpModeList;
        internal Label label24;
        private TabPage tabPage7;
        internal Label label28;
        internal Label label29;
        internal Label label30;
        internal Label label31;
        private TabPage tabPage8;
        private TabPage tabPage9;
	    private Label label32;
        private Label label33;
        private Label label34;
        private ComboBox digitalFilter1;
        private ComboBox digitalFilter2;
        private ComboBox digitalFilter3;
	    internal Label label35;
	    internal Label label36;
	    internal Label label37;
        internal ListBox digitalFilterSensitivityList;
        internal ListBox sampleRateList1;
	    internal ListBox digitalFilterThresholdList;
        private CheckBox rattleTrapEnabled;
	    private Label label38;
	    private Label label39;
	    private Label label40;
	    private TextBox wZero;
	    private TextBox wSpan;
	    private TextBox wVal;
	    private Label label41;
	    private Label label42;
	    private Label label43;
	    private Label label44;
	    private Label label45;
	    private Label label46;
	    private Label label47;
	    private Label label48;
	    private TextBox linWeight1;
	    private TextBox linCount1;
	    private TextBox linWeight2;
	    private TextBox linCount2;
	    private TextBox linWeight3;
	    private TextBox linCount3;
	    private TextBox linWeight4;
	    private TextBox linCount4;
	    private SeparatorLine seperatorLine1;
	    private TextBox weighmentThreshold;
	    private Label label50;
	    private TextBox numberOfWeighments;
	    private Label label51;
	    private TextBox maxWeighment;
	    private Label label52;
	    private TextBox dateOfMaxWeighment;
	    private Label label53;
	    private TabPage tabPage10;
	    internal ListBox analogInputRangeList;
	    internal Label label54;
	    private TextBox rocInterval;
	    private ListBox rocUnitsList;
	    private Label label57;
	    internal ListBox lstTerUnits;
	    internal ListBox lstTerDspDiv;
	    internal ListBox lstTerDecPoint;
        internal TextBox txtTerMultiplier;
        internal Button btnSelectTerMultiplier;
        private ContextMenu scaleListContext;
        private MenuItem configureScaleTypeMenuItem;
        private Panel linearPanel;
        internal ListBox peakHoldList;
        internal Label label62;
        private TextBox aliasTextbox;
	    internal Label label19;
	    internal TextBox txtCapacity;
	    internal Label Label13;
	    private TabPage tabPage11;
	    internal TextBox cUnits3;
	    internal Label label20;
	    internal TextBox cUnits2;
	    internal Label label9;
	    internal TextBox cUnits1;
	    internal Label label25;
        internal TabPage TabPage5;
        internal Button btnSelectSecMultiplier;
        internal TextBox txtSecMultiplier;
        internal Label Label18;
        internal ListBox lstSecUnits;
        internal ListBox lstSecDspDiv;
        internal ListBox lstSecDecPoint;
        internal Label Label5;
        internal Label Label6;
        internal Label Label17;
	    private TabPage tabPage12;
	    internal ListBox lowRangeDisplayDivList;
	    internal ListBox lowRangeDecimalList;
	    internal Label label49;
	    internal Label label60;
	    internal TextBox lowRangeCapacity;
	    internal Label label61;
	    internal ListBox midRangeDisplayDivList;
	    internal ListBox midRangeDecimalList;
	    internal Label label21;
	    internal Label label26;
	    internal TextBox midRangeCapacity;
	    internal Label label27;
        private ComboBox cbDigitalFilter;
	    internal Label label66;
	    internal TextBox txtDampingTime;
	    internal Label label67;
	    private ComboBox sampleRateList;
	    internal TextBox abFilterThreshold;
	    internal Label label69;
        private ComboBox abSensitivity;
        internal Label label70;
	    internal Label label68;
	    internal Label Label7;
	    private TextBox initialZeroRange;
	    internal Label label71;
	    private TextBox minPrintWeight;
	    internal Label label72;
        private CheckBox priUnitsEnabled;
        private CheckBox secUnitsEnabled;
        private CheckBox terUnitsEnabled;
        private IContainer components;
        internal ListBox multiRangeList;
        internal Label label58;
        private ComboBox informatList;
	    internal Label label73;

	    public ScalesControl(Indicator indicator)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		    // Settings are read before the title label is set up, because its tile image and index
		    // come from them.
		    m_settings = AppSettings.Create();
            // Subscribes to settings changes so the control can react after construction.
            m_settings.SettingsChanged += SettingsChanged;

		    lblTitle.TileImage = m_settings.TileBackgrounds;
		    lblTitle.TileImageIndex = m_settings.TileImageIndex;

		    m_indicator = indicator;
			// Keeps the collection itself, not a copy, so scales read from the device show up
			// here.
			m_scales = indicator.Scales;

		    // Builds the list last, after every field it may use has been assigned.
		    LoadScalesList();
		}

		#region "Interface Implementations"

		void ICalibration.Show(IIndicatorComm indicatorComm)
        {
            // Calibration opens only when a scale is selected and its type is AnalogInput, cyleDex
            // or LoadCell; for any other type the call does nothing.
            if (m_currentScale != null)
            {
                if (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.AnalogInput ||
                    m_currentScale.ScaleType == ScaleData.ScaleOperatingType.cyleDex ||
                    m_currentScale.ScaleType == ScaleData.ScaleOperatingType.LoadCell)
                {
                    // The wizard works directly on m_currentScale, and the using block disposes
                    // the dialog once it closes.
                    using (CalibrationWizardForm cw = new CalibrationWizardForm(indicatorComm, m_currentScale))
                    {
                        cw.ShowDialog(this);
                    }

                    // Refreshes the calibration controls from the scale after the wizard closes,
                    // so values changed there are shown.
                    LoadCalibrationControls();
                }
            }
        }

        string IChildPrint.GetPrintData(IPrintController pc)
        {
		    // A null scale or one that does not implement IChildPrint gives null here, and the
		    // method returns an empty string.
		    var childPrint = m_currentScale as IChildPrint;
		    string result = "";
		    if (childPrint != null)
		    {
		        result = childPrint.GetPrintData(pc);
		    }

		    return result;
        }

        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            // Scale settings go first, with errors reported through DownloadScreenErrHandler. If
            // that send fails, no commit is sent and false is returned.
            if (!m_currentScale.SendToIndicator(indicatorComm,  DownloadScreenErrHandler))
			{
				return false;
			}

			// The try block covers only the commit. Exceptions from the settings send above reach
			// the caller.
			try
			{
			    // Sends "KCOMMIT" after all settings. Its result is the method's result; the
			    // numeric and encoding arguments pass straight to SendCommand.
			    return indicatorComm.SendCommand("KCOMMIT", 0, 10000, 5, System.Text.Encoding.UTF8);
			}
			catch (Exception ex)
			{
				// The exception is written to the trace for diagnosis, while the user sees only a
				// generic message and false is returned.
				Trace.WriteLine(ex);
				MessageBox.Show("An error occurred when attempting to communicate with the device. Check the connection and try again.", Application.ProductName);
			}

		    return false;
		}

        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            // The suffix is read before the reload because LoadScalesList rebuilds the list and
            // moves the selection to the first item.
            var suffix = m_currentScale.CommandSuffix;
            // Reads the current scale back from the device into the same ScaleData object.
            m_currentScale.GetFromIndicator(indicatorComm, true);
            LoadScalesList();
            // Finds the item whose Tag matches the saved suffix so the scale that was synced stays
            // selected. If no item matches, the first item stays selected.
            foreach (ListViewItem item in itemsList.Items)
            {
                // The static object.Equals compares the boxed Tag and suffix by value, so matching
                // suffixes count as equal even though they are separate objects.
                if (Equals(item.Tag, suffix))
                {
                    itemsList.SelectedItems.Clear();
                    item.Selected = true;
                    break;
                }
            }
            // Loads the editors from the scale data that was just read. The method returns true
            // whatever the device read did.
            LoadData();
            return true;
        }

        void IChildView.SetView(ChildViewType newView)
        {
            // Layout is suspended so adding or removing the text view and hiding the tabs lay out
            // as one change.
            SuspendLayout();

            // The standard view disposes the text view, so its text is rebuilt from m_scales the
            // next time another view is chosen.
            if (newView == ChildViewType.Standard)
            {
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    tabPanel.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }

                tabSections.Visible = true;
            }
            else
            {
                // A text view that already exists is kept as it is; its text is not refreshed
                // while it stays open.
                if (m_rtfTextView == null)
                {
                    m_rtfTextView = new RichTextBox
                    {
                        Dock = DockStyle.Fill,
                        BorderStyle = BorderStyle.Fixed3D,
                        BackColor = SystemColors.Window,
                        Text = m_scales.GetTextViewData()
                    };


                    tabPanel.Controls.Add(m_rtfTextView);
                    tabSections.Visible = false;
                    m_rtfTextView.Visible = true;
                }
            }

            ResumeLayout(true);
        }

        void IClipboard.Cut()
        {
            // Each clipboard command acts only when the focused control is a text box; otherwise
            // it does nothing.
            TextBoxBase tb = ActiveControl as TextBoxBase;

            // Cut and Copy need selected text, so an empty selection leaves the clipboard
            // unchanged.
            if (tb != null && tb.SelectionLength > 0)
            {
                tb.Cut();
            }
        }

        void IClipboard.Copy()
        {
            TextBoxBase tb = ActiveControl as TextBoxBase;

            if (tb != null && tb.SelectionLength > 0)
            {
                tb.Copy();
            }
        }

        void IClipboard.Paste()
        {
            TextBoxBase tb = ActiveControl as TextBoxBase;

            if (tb != null)
            {
                IDataObject d = Clipboard.GetDataObject();

                // Pastes only when the clipboard holds text, so other clipboard formats are
                // ignored.
                if (d != null && d.GetDataPresent(DataFormats.Text))
                {
                    tb.Paste();
                }
            }
        }

        void IClipboard.Undo()
        {
            TextBoxBase tb = ActiveControl as TextBoxBase;

            if (tb != null && tb.CanUndo)
            {
                tb.Undo();
            }
        }

        bool IClipboard.CanCut { get { TextBoxBase tb = ActiveControl as TextBoxBase; return tb != null && tb.SelectionLength > 0; } }
        bool IClipboard.CanCopy { get { TextBoxBase tb = ActiveControl as TextBoxBase; return tb != null && tb.SelectionLength > 0; } }
        /// <summary>
        /// Checks only the clipboard, not the focused control. It can report true while Paste does
        /// nothing because no text box has focus.
        /// </summary>
        bool IClipboard.CanPaste
        {
            get
            {
                IDataObject d = Clipboard.GetDataObject();
                return d != null && d.GetDataPresent(DataFormats.Text);
            }
        }
        bool IClipboard.CanUndo { get { TextBoxBase tb = ActiveControl as TextBoxBase; return tb != null && tb.CanUndo; } }

        /// <summary>
        /// A direct cast, so a scale that does not implement IReloadDefaults throws
        /// InvalidCastException. A null scale throws NullReferenceException.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_currentScale).ReloadDefaults();
		    // Refills the controls so they show the defaults that were just reloaded.
		    LoadData();
		}

        void IScaleWizard.Show()
        {
            // Runs the same code as pressing the wizard button, with this control as the sender.
            btnWizard_Click(this, EventArgs.Empty);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds the scale list from m_scales, one item per scale, and selects the first item.
        /// </summary>
        private void LoadScalesList()
        {
            // BeginUpdate and EndUpdate batch the clear and the adds into one repaint.
            itemsList.BeginUpdate();
            itemsList.Items.Clear();

		    // Each item stores the scale's CommandSuffix in Tag, which is the key GetFromIndicator
		    // uses to find the item again. For suffix 1 and type LoadCell the text is "Scale 1
		    // [LoadCell]".
		    IEnumerable<ListViewItem> scales = from ScaleData sc in m_scales
		                                       select new ListViewItem
		                                                  {
		                                                      Text = string.Format("Scale {0} [{1}]", sc.CommandSuffix, sc.ScaleType),
		                                                      Tag = sc.CommandSuffix,
		                                                      ImageIndex = 0
		                                                  };

            foreach (ListViewItem item in scales)
            {
                itemsList.Items.Add(item);
            }

            itemsList.EndUpdate();

            // With no scales, nothing is selected.
            if (itemsList.Items.Count > 0)
            {
                itemsList.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Replaces the items of a ListBox or ComboBox with the given strings. Any other
        /// ListControl throws ApplicationException, and the existing selection is lost either way.
        /// </summary>
        private static void LoadListControl(ListControl listControl, String[] list)
        {
            ListBox listBox = listControl as ListBox;
            if (listBox != null)
            {
                listBox.BeginUpdate();
                listBox.Items.Clear();

                // OfType<object> turns the string array into the object array that AddRange
                // expects, and drops null entries.
                listBox.Items.AddRange(list.OfType<object>().ToArray());

                listBox.EndUpdate();
            }
            else
            {
                ComboBox comboBox = listControl as ComboBox;

                if (comboBox != null)
                {
                    comboBox.BeginUpdate();
                    comboBox.Items.Clear();

                    comboBox.Items.AddRange(list.OfType<object>().ToArray());

                    comboBox.EndUpdate();
                }
                else
                {
                    throw new ApplicationException("Control type must be a listbox or combobox");
                }
            }
        }

        /// <summary>
        /// Same as the string overload, but takes its items from the command's human-readable
        /// parameter list. Callers then select the entry that matches the command's current text.
        /// </summary>
        private static void LoadListControl(ListControl listControl, SerialCommandList command)
        {
            ListBox listBox = listControl as ListBox;
            if (listBox != null)
            {
                listBox.BeginUpdate();
                listBox.Items.Clear();

                listBox.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());

                listBox.EndUpdate();
            }
            else
            {
                ComboBox comboBox = listControl as ComboBox;

                if (comboBox != null)
                {
                    comboBox.BeginUpdate();
                    comboBox.Items.Clear();

                    comboBox.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());

                    comboBox.EndUpdate();
                }
                else
                {
                    throw new ApplicationException("Control type must be a listbox or combobox");
                }
            }
        }

        /// <summary>
        /// Fills the range capacity, display division and decimal controls from the SC.RANGE1,
        /// SC.RANGE2 and SC.SPLIT values of the current scale, enabling only the ranges that are in
        /// use.
        /// </summary>
        private void LoadMrmiControls()
        {
            // The previous flag is saved and restored at the end, not cleared, so a caller that
            // was already loading stays in loading state.
            bool oldIsLoading = m_isLoading;

            m_isLoading = true;

            // Both ranges are parsed for every scale type, so text that is not an integer throws
            // FormatException before any control changes.
            int range2 = int.Parse(m_currentScale["SC.RANGE2"].ToString());
            int range1 = int.Parse(m_currentScale["SC.RANGE1"].ToString());

            string range2Format = m_currentScale["SC.RANGE2.FMT"].ToString();
            string range1Format = m_currentScale["SC.RANGE1.FMT"].ToString();

            // Ranges apply only to LoadCell and Total scales with SC.SPLIT not "OFF". Every other
            // case clears and disables all range controls.
            if ((m_currentScale.ScaleType == ScaleData.ScaleOperatingType.LoadCell ||
                 m_currentScale.ScaleType == ScaleData.ScaleOperatingType.Total) &&
                (((SerialCommandList) m_currentScale["SC.SPLIT"]).MachineValue != "OFF"))
            {
                midRangeCapacity.Text = m_currentScale["SC.RANGE2"].ToString();
                midRangeCapacity.Enabled = true;

                // A zero RANGE2 disables both ranges. A non-zero RANGE2 with a zero RANGE1 enables
                // only the mid range.
                if (range2 != 0)
                {
                    midRangeDecimalList.Enabled = true;
                    midRangeDisplayDivList.Enabled = true;
                    lowRangeCapacity.Text = m_currentScale["SC.RANGE1"].ToString();
                    lowRangeCapacity.Enabled = true;

                    LoadListControl(midRangeDisplayDivList, ScaleData.DisplayDivisions);

                    // The returned text selects the display division entry, and the same text is
                    // then replaced in the format string to pick the decimal point entry.
                    string separator = getSelectedDisplayDivisions(midRangeDisplayDivList, range2Format);

                    // FindStringExact returns -1 when nothing matches, which leaves the list with
                    // no selection instead of throwing.
                    midRangeDisplayDivList.SelectedIndex = midRangeDisplayDivList.FindStringExact(separator);

                    LoadListControl(midRangeDecimalList, ScaleData.DecimalPoints);
                    // The decimal point list is matched against the format with the division text
                    // replaced by "8", so one format string drives both lists.
                    midRangeDecimalList.SelectedIndex = midRangeDecimalList.FindStringExact(range2Format.Replace(separator, "8"));

                    if (range1 != 0)
                    {
                        lowRangeDecimalList.Enabled = true;
                        lowRangeDisplayDivList.Enabled = true;

                        LoadListControl(lowRangeDisplayDivList, ScaleData.DisplayDivisions);

                        string separator2 = getSelectedDisplayDivisions(lowRangeDisplayDivList, range1Format);
                        lowRangeDisplayDivList.SelectedIndex = lowRangeDisplayDivList.FindStringExact(separator2);

                        LoadListControl(lowRangeDecimalList, ScaleData.DecimalPoints);
                        lowRangeDecimalList.SelectedIndex = lowRangeDecimalList.FindStringExact(range1Format.Replace(separator2, "8"));
                    }
                    else
                    {
                        lowRangeDecimalList.Enabled = false;
                        lowRangeDisplayDivList.Enabled = false;

                        // Lists are emptied as well as disabled, so a disabled list shows nothing.
                        lowRangeDecimalList.Items.Clear();
                        lowRangeDisplayDivList.Items.Clear();
                    }
                }
                else
                {
                    midRangeDecimalList.Enabled = false;
                    midRangeDisplayDivList.Enabled = false;

                    midRangeDecimalList.Items.Clear();
                    midRangeDisplayDivList.Items.Clear();

                    lowRangeCapacity.Text = "";
                    lowRangeCapacity.Enabled = false;

                    lowRangeDecimalList.Enabled = false;
                    lowRangeDisplayDivList.Enabled = false;

                    lowRangeDecimalList.Items.Clear();
                    lowRangeDisplayDivList.Items.Clear();
                }
            }
            else
            {
                midRangeCapacity.Text = "";
                midRangeCapacity.Enabled = false;

                midRangeDecimalList.Enabled = false;
                midRangeDisplayDivList.Enabled = false;

                midRangeDecimalList.Items.Clear();
                midRangeDisplayDivList.Items.Clear();

                lowRangeCapacity.Text = "";
                lowRangeCapacity.Enabled = false;

                lowRangeDecimalList.Enabled = false;
                lowRangeDisplayDivList.Enabled = false;

                lowRangeDecimalList.Items.Clear();
                lowRangeDisplayDivList.Items.Clear();
            }

            m_isLoading = oldIsLoading;
        }

        /// <summary>
        /// Fills the primary, secondary and tertiary formatting controls, their multipliers and the
        /// SC.ROC controls from the current scale, enabling each control as it goes. Unlike
        /// LoadMrmiControls it does not set m_isLoading itself.
        /// </summary>
        private void LoadAnalogLoadCellFormattingControls()
        {
            lstPriDspDiv.Enabled = true;

            LoadListControl(lstPriDspDiv, ScaleData.DisplayDivisions);

            // The primary format string gives both selections, as in the range loader: first the
            // division entry, then the format with that text replaced by "8" for the decimal point
            // list.
            string displayDivider = getSelectedDisplayDivisions(lstPriDspDiv, m_currentScale["SC.PRI.FMT"].ToString());
            lstPriDspDiv.SelectedIndex = lstPriDspDiv.FindStringExact(displayDivider);

            lstPriDecPoint.Enabled = true;

            LoadListControl(lstPriDecPoint, ScaleData.DecimalPoints);
            lstPriDecPoint.SelectedIndex = lstPriDecPoint.FindStringExact(m_currentScale["SC.PRI.FMT"].ToString().Replace(displayDivider, "8"));

            priUnitsEnabled.Enabled = true;
            // A unit set is checked only when its enabled command's machine value is "ON",
            // compared case-insensitively with the invariant culture; any other value leaves it
            // unchecked.
            priUnitsEnabled.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.PRI.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
            lstPriUnits.Enabled = true;
            // The units list is filled from the command's own readable values, then the current
            // value's text picks the entry. No match leaves it unselected.
            LoadListControl(lstPriUnits, (SerialCommandList)m_currentScale["SC.PRI.UNITS"]);
            lstPriUnits.SelectedIndex = lstPriUnits.FindStringExact(m_currentScale["SC.PRI.UNITS"].ToString());

            lstSecDspDiv.Enabled = true;

            LoadListControl(lstSecDspDiv, ScaleData.DisplayDivisions);

            string separator = getSelectedDisplayDivisions(lstSecDspDiv, m_currentScale["SC.SEC.FMT"].ToString());
            lstSecDspDiv.SelectedIndex = lstSecDspDiv.FindStringExact(separator);

            lstSecDecPoint.Enabled = true;

            LoadListControl(lstSecDecPoint, ScaleData.DecimalPoints);
            lstSecDecPoint.SelectedIndex = lstSecDecPoint.FindStringExact(m_currentScale["SC.SEC.FMT"].ToString().Replace(separator, "8"));

            secUnitsEnabled.Enabled = true;
            secUnitsEnabled.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.SEC.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
            lstSecUnits.Enabled = true;
            LoadListControl(lstSecUnits, (SerialCommandList)m_currentScale["SC.SEC.UNITS"]);
            lstSecUnits.SelectedIndex = lstSecUnits.FindStringExact(m_currentScale["SC.SEC.UNITS"].ToString());

            lstTerDspDiv.Enabled = true;

            LoadListControl(lstTerDspDiv, ScaleData.DisplayDivisions);

            string display = getSelectedDisplayDivisions(lstTerDspDiv, m_currentScale["SC.TER.FMT"].ToString());
            lstTerDspDiv.SelectedIndex = lstTerDspDiv.FindStringExact(display);

            lstTerDecPoint.Enabled = true;

            LoadListControl(lstTerDecPoint, ScaleData.DecimalPoints);
            lstTerDecPoint.SelectedIndex = lstTerDecPoint.FindStringExact(m_currentScale["SC.TER.FMT"].ToString().Replace(display, "8"));

            terUnitsEnabled.Enabled = true;
            terUnitsEnabled.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.TER.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
            lstTerUnits.Enabled = true;
            LoadListControl(lstTerUnits, (SerialCommandList)m_currentScale["SC.TER.UNITS"]);
            lstTerUnits.SelectedIndex = lstTerUnits.FindStringExact(m_currentScale["SC.TER.UNITS"].ToString());

            txtSecMultiplier.Enabled = true;
            // Multipliers are formatted with the current culture, so the decimal separator follows
            // the user's regional settings.
            txtSecMultiplier.Text = m_currentScale["SC.SEC.MULT"].ToString(CultureInfo.CurrentCulture);

            txtTerMultiplier.Enabled = true;
            txtTerMultiplier.Text = m_currentScale["SC.TER.MULT"].ToString(CultureInfo.CurrentCulture);

            btnSelectSecMultiplier.Enabled = true;
            btnSelectTerMultiplier.Enabled = true;


            lstRocDecimal.Enabled = true;

            LoadListControl(lstRocDecimal, ScaleData.DecimalPoints);
            // The decimal point entry for SC.ROC.FMT is found by replacing every "1" in the format
            // with "8".
            lstRocDecimal.SelectedIndex = lstRocDecimal.FindStringExact(m_currentScale["SC.ROC.FMT"].ToString().Replace("1", "8"));

            rocInterval.Enabled = true;
            // SC.ROC.INTERVL is stored as an integer and shown divided by 10.0: a stored 25 is
            // shown as 2.5, or "2,5" in a culture that uses a comma separator. The cast to int
            // throws if the value is not an integer.
            rocInterval.Text = (((int)m_currentScale["SC.ROC.INTERVL"].Value) / 10.0).ToString(CultureInfo.CurrentCulture);
            rocUnitsList.Enabled = true;
            LoadListControl(rocUnitsList, (SerialCommandList)m_currentScale["SC.ROC.UNITS"]);
            // The units list follows the same fill-then-match pattern as the primary, secondary
            // and tertiary units.
            rocUnitsList.SelectedIndex = rocUnitsList.FindStringExact(m_currentScale["SC.ROC.UNITS"].ToString());
        }
        #endregion
    }
}
