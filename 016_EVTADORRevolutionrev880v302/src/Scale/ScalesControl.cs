/*
 * Edits one ScaleData parameter set through a tabbed WinForms control. LoadData copies each keyed
 * command of m_currentScale, such as "SC.GRADS", into text boxes, list boxes and a check box. Each
 * control's change handler writes the edited value back to the scale under the same key, while
 * m_isLoading keeps the handlers from writing during loads. Text boxes validate on every keystroke
 * and flag failures through ErrorProvider1, then redisplay the stored value on Leave so a refused
 * entry is dropped. The host drives the control through interfaces for view switching, printing,
 * clipboard, defaults, indicator sync and a calibration wizard, and each path that changes the
 * scale reloads the controls afterwards.
 */
namespace EVTADOR.Revolution.rev880.v302.Scale
{
    using Library;
    using Calibration;

    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Xml;
    using System.Globalization;

    using Interfaces;
    using Base;

    /// <summary>
    /// Owns no scale data of its own: every value shown is read from m_currentScale by string key,
    /// and every edit is pushed straight back into it, so the scale object is the single source the
    /// Leave handlers restore from.
    /// </summary>
    public class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, ICalibration
    {
        /// <summary>
        /// Scale whose commands are read and written by key. Every handler and loader returns early
        /// while it is null, which also covers events raised during InitializeComponent before the
        /// constructor assigns it.
        /// </summary>
        private ScaleData          m_currentScale;
        /// <summary>
        /// True while controls are filled from the scale, so that SelectedIndexChanged, TextChanged
        /// and CheckedChanged handlers neither write the displayed values back nor recompute
        /// capacity. Leave handlers do not test it.
        /// </summary>
        private bool               m_isLoading;

        /// <summary>
        /// Source of the title tile image. It is subscribed to in the constructor and unsubscribed
        /// in Dispose, so the settings object keeps no handler that points at a disposed control.
        /// </summary>
        private AppSettings        m_Settings;

        /// <summary>
        /// Designer container that owns ErrorProvider1 and imageList1; Dispose disposes it when it
        /// is not null.
        /// </summary>
        private System.ComponentModel.Container components = null;



        #region controls

        /// <summary>
        /// InitializeComponent does not create this box. SetView builds it for the text view, and
        /// disposes and nulls it on return to the graphic view, so null means the tab view is
        /// showing.
        /// </summary>
        private System.Windows.Forms.RichTextBox m_rtfTextView;
        /// <summary>
        /// Shows the per-box error icon. Each TextChanged handler sets "Value out of range" on
        /// failure and an empty string on success, and each Leave handler clears it.
        /// </summary>
        internal System.Windows.Forms.ErrorProvider ErrorProvider1;
        internal System.Windows.Forms.Panel Panel1;
        internal System.Windows.Forms.Panel Panel2;
        internal EVTADOR.Revolution.Library.TileLabel lblTitle;
        internal System.Windows.Forms.TabControl tabSections;
        internal System.Windows.Forms.TabPage TabPage1;
        internal System.Windows.Forms.ListBox lstOverload;
        internal System.Windows.Forms.TextBox txtGraduations;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.Label Label12;
        internal System.Windows.Forms.Label Label13;
        internal System.Windows.Forms.Label Label14;
        internal System.Windows.Forms.Label Label16;
        internal System.Windows.Forms.TabPage TabPage2;
        internal System.Windows.Forms.TabControl tabFormatting;
        internal System.Windows.Forms.TabPage TabPage4;
        internal System.Windows.Forms.ListBox lstPriUnits;
        internal System.Windows.Forms.ListBox lstPriDspDiv;
        internal System.Windows.Forms.ListBox lstPriDecPoint;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.TabPage TabPage5;
        internal System.Windows.Forms.TabPage TabPage3;

        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Mirrors the text of txtGraduations on the Primary/Range 1 page; the txtGraduations
        /// handlers and PrimaryTab_Paint update it.
        /// </summary>
        private EVTADOR.Revolution.Library.GradientLabel lblPrimaryGrads;
        private System.Windows.Forms.Label label20;
        /// <summary>
        /// Shows the result of CalculateCapacities, and is left blank whenever that product cannot
        /// be computed from the current selections.
        /// </summary>
        private EVTADOR.Revolution.Library.GradientLabel lblPrimaryCapacity;
        private System.Windows.Forms.Panel tabPanel;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TextBox zeroTrackBand;
        private System.Windows.Forms.TextBox zeroRange;
        private System.Windows.Forms.TextBox motionBand;
        private System.Windows.Forms.TextBox standstillTime;
        internal System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox accumulator;
        internal System.Windows.Forms.ListBox tareFunctionList;
        internal System.Windows.Forms.Label label23;
        internal System.Windows.Forms.ListBox powerUpModeList;
        internal System.Windows.Forms.Label label24;
        private System.Windows.Forms.TabPage tabPage8;
        internal System.Windows.Forms.Label label35;
        internal System.Windows.Forms.Label label36;
        internal System.Windows.Forms.Label label37;
        internal System.Windows.Forms.ListBox digitalFilterSensitivityList;
        internal System.Windows.Forms.ListBox sampleRateList;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox wZero;
        private System.Windows.Forms.TextBox wSpan;
        private System.Windows.Forms.TextBox wVal;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label49;
        /// <summary>
        /// The five weight and count pairs are read-only and have no change handlers, so only
        /// LoadCalibrationControls fills them, at load time and after the calibration wizard
        /// closes.
        /// </summary>
        private System.Windows.Forms.TextBox linWeight1;
        private System.Windows.Forms.TextBox linCount1;
        private System.Windows.Forms.TextBox linWeight2;
        private System.Windows.Forms.TextBox linCount2;
        private System.Windows.Forms.TextBox linWeight3;
        private System.Windows.Forms.TextBox linCount3;
        private System.Windows.Forms.TextBox linWeight4;
        private System.Windows.Forms.TextBox linCount4;
        private System.Windows.Forms.TextBox linWeight5;
        private System.Windows.Forms.TextBox linCount5;
        private EVTADOR.Revolution.Library.SeparatorLine seperatorLine1;
        private System.Windows.Forms.Panel linearPanel;
        /// <summary>
        /// Read-only in the designer, yet its TextChanged still fires when a loader sets Text;
        /// m_isLoading stops that from writing back to SC.LC.CZ.
        /// </summary>
        private System.Windows.Forms.TextBox zeroReference;
        private System.Windows.Forms.Label label66;
        internal System.Windows.Forms.TextBox zeroThresholdTextBox;
        internal System.Windows.Forms.Label label8;
        /// <summary>
        /// Unlike the other lists, its items do not come from a parameter list;
        /// LoadFilteringControls generates them from the integer range of SC.DSPRATE.
        /// </summary>
        internal System.Windows.Forms.ListBox displayRateList;
        internal System.Windows.Forms.Label label7;
        internal System.Windows.Forms.ListBox secondaryUnitsList;
        internal System.Windows.Forms.ListBox secondaryDisplayDivisionList;
        internal System.Windows.Forms.ListBox secondaryDecimalPointList;
        internal System.Windows.Forms.Label label5;
        internal System.Windows.Forms.Label label6;
        internal System.Windows.Forms.Label label10;
        private System.Windows.Forms.TabPage tabPage6;
        internal System.Windows.Forms.ListBox tertiaryDisplayDivisionList;
        internal System.Windows.Forms.ListBox tertiaryDecimalPointList;
        internal System.Windows.Forms.Label label15;
        internal System.Windows.Forms.Label label17;
        /// <summary>
        /// Its selection decides, through ModifyFormForMultiRange, which graduation, secondary and
        /// range controls are enabled.
        /// </summary>
        internal System.Windows.Forms.ListBox splitList;
        internal System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox filterThresholdTextBox;
        private System.Windows.Forms.Label filterThresholdRangeLabel;
        internal System.Windows.Forms.TextBox range1CapacityTextBox;
        internal System.Windows.Forms.Label label19;
        internal System.Windows.Forms.TextBox range2CapacityTextBox;
        internal System.Windows.Forms.Label label21;
        internal System.Windows.Forms.TextBox range3CapacityTextBox;
        internal System.Windows.Forms.Label label22;


        #endregion


        /// <summary>
        /// InitializeComponent must run first, because the settings lines and LoadData touch
        /// controls it creates. m_currentScale is assigned before LoadData, since LoadData returns
        /// at once while the scale is null.
        /// </summary>
        public
        ScalesControl(ScaleData scaleData)
            : base()
        {
            //  Required by the Windows Form Designer
            InitializeComponent();

            m_Settings = AppSettings.Create();
            m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);

            this.lblTitle.TileImage = m_Settings.TileBackgrounds;
            this.lblTitle.TileImageIndex = m_Settings.TileImageIndex;

            m_currentScale = scaleData;

            LoadData();
        }


        /// <summary>
        /// Writes the check state to SC.ACCUM as the parameter list's human-readable form of the
        /// machine words ON or OFF. These are the same words LoadGeneralControls compares
        /// MachineValue against when it sets Checked. The cast requires SC.ACCUM to hold a
        /// SerialCommandList.
        /// </summary>
        private void
        accumulator_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading
            ||  m_currentScale == null)
            {
                return;
            }

            var
            cmd = (SerialCommandList)m_currentScale["SC.ACCUM"];
            if (accumulator.Checked)
            {
                cmd.Value = cmd.ParameterList.GetHumanReadable("ON");
            }
            else
            {
                cmd.Value = cmd.ParameterList.GetHumanReadable("OFF");
            }
        }

        /// <summary>
        /// Primary capacity is graduations times display division times the multiplier derived from
        /// the decimal point choice, formatted with N and the derived precision. For example,
        /// graduations "10000", division "5" and decimal point "0.00" give multiplier 0.01 and
        /// precision "2", so 10000*5*0.01 = 500 is shown as 500.00, grouped per the current
        /// culture. It reads the controls' text, not the scale.
        /// </summary>
        private void
        CalculateCapacities()
        {
            // Skipped during loads, so the label is first filled when PrimaryTab_Paint or a later
            // edit calls this again.
            if (m_isLoading)
            {
                return;
            }

            string
            displayedPrecision = string.Empty;
            double
            decimalMultiplier = 1;

            // Runs outside the try. An empty selection contains no '.' and no trailing zero, so it
            // yields precision "0" and multiplier 1.
            ParseDecimalPointInfo(this.lstPriDecPoint.Text, ref displayedPrecision, ref decimalMultiplier);

            try
            {
                // int.Parse throws on empty or non-numeric text, for example before a division is
                // selected; the catch below turns any such failure into a blank label.
                double
                capacity = int.Parse(this.txtGraduations.Text, CultureInfo.CurrentCulture)
                                           * int.Parse(this.lstPriDspDiv.Text, CultureInfo.CurrentCulture)
                                           * decimalMultiplier;

                this.lblPrimaryCapacity.Text = string.Format("{0:N" + displayedPrecision + "}", capacity);
            }
            catch
            {
                // A blank label, not an error icon, marks a capacity that cannot be computed.
                this.lblPrimaryCapacity.Text = string.Empty;
            }
        }

        /// <summary>
        /// Passed to SendToIndicator as its per-command error callback. It ignores the command and
        /// returns false for every one.
        /// </summary>
        private bool
        DownloadScreenErrHandler(string Command)
        {
            // This screen raises errors only.
            //
            return false;
        }

        /// <summary>
        /// Stores the selected human-readable text; the sender is the list itself, and a null cast
        /// result leaves the scale untouched.
        /// </summary>
        private void
        digitalFilterSensitivityList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading
            ||  m_currentScale == null)
            {
                return;
            }

            var
            listBox = sender as ListBox;

            if (listBox != null)
            {
                m_currentScale["SC.DFSENS"].Value = listBox.Text;
            }
        }

        /// <summary>
        /// Items are decimal integers built by LoadFilteringControls with the current culture, so
        /// the selected text parses back to the same number: item "3" writes 3 to SC.DSPRATE.
        /// </summary>
        private void
        displayRateList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading
            ||  m_currentScale == null)
            {
                return;
            }

            m_currentScale["SC.DSPRATE"].Value = int.Parse(this.displayRateList.Text, CultureInfo.CurrentCulture);
        }


        /// <summary>
        /// Runs on every keystroke. The text is parsed with the current culture and assigned to
        /// SC.DFTHRH. The catch takes failures from either the parse or the assignment, so empty or
        /// non-numeric text also shows "Value out of range". The accepted bounds appear in
        /// filterThresholdRangeLabel.
        /// </summary>
        private void
        filterThresholdTextBox_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading
            ||  m_currentScale == null)
            {
                return;
            }

            var
            textBox = sender as TextBox;

            if (textBox != null)
            {
                try
                {
                    m_currentScale["SC.DFTHRH"].Value = int.Parse(textBox.Text, CultureInfo.CurrentCulture);

                    ErrorProvider1.SetError(textBox, string.Empty);
                }
                catch
                {
                    ErrorProvider1.SetError(textBox, "Value out of range");
                }
            }
        }

        /// <summary>
        /// When focus leaves the box, rewrites it from the stored command, discarding any text that
        /// never parsed or was refused. Setting Text raises TextChanged again, which parses the
        /// redisplayed value and writes it back.
        /// </summary>
        private void
        filterThresholdTextBox_Leave(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
            {
                return;
            }

            var
            textBox = sender as TextBox;

            if (textBox != null)
            {
                textBox.Text = m_currentScale["SC.DFTHRH"].ToString(CultureInfo.CurrentCulture);

                ErrorProvider1.SetError(textBox, string.Empty);
            }
        }

        // Get a print-ready version of the data shown in the form
        //
        string
        IChildPrint.GetPrintData(IPrintController pc)
        {
            var
            printData = string.Empty;

            // GetInterface with ignoreCase true tests at runtime, by name, whether the scale
            // implements IChildPrint. When it does not, the empty string is returned.
            if (m_currentScale.GetType().GetInterface("IChildPrint", true) != null)
            {
                printData = ((IChildPrint)m_currentScale).GetPrintData(pc);
            }

            return printData;
        }

        /// <summary>
        /// Reads the scale from the indicator, passing true to the scale's GetFromIndicator, and
        /// then refills every control. It reports true whatever the read did.
        /// </summary>
        bool
        IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            m_currentScale.GetFromIndicator(indicatorComm, true);

            LoadData();

            return true;
        }

        /// <summary>
        /// The result comes straight from the scale's SendToIndicator, which receives
        /// DownloadScreenErrHandler as its callback.
        /// </summary>
        bool
        IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            return m_currentScale.SendToIndicator(indicatorComm, this.DownloadScreenErrHandler);
        }

        /// <summary>
        /// Any view other than ControllerGraphics hides tabSections and shows a docked RichTextBox,
        /// filled once from GetTextViewData. Creation is guarded by a null check, so requesting the
        /// text view while it already shows keeps the old text. Returning to ControllerGraphics
        /// removes and disposes the box and shows the tabs again. Layout is suspended around the
        /// swap and resumed with a forced layout.
        /// </summary>
        void
        IChildView.SetView(ChildViewType newView)
        {
            this.SuspendLayout();

            if (newView == ChildViewType.ControllerGraphics)
            {
                // The box is removed from tabPanel before it is disposed, and the field is nulled
                // so that the next text-view request builds a fresh box.
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    this.tabPanel.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }

                this.tabSections.Visible = true;
            }

            else if (m_rtfTextView == null)
            {
                tabSections.Visible = false;

                m_rtfTextView = new RichTextBox();
                m_rtfTextView.Dock = DockStyle.Fill;
                m_rtfTextView.BorderStyle = BorderStyle.Fixed3D;
                this.tabPanel.Controls.Add(m_rtfTextView);
                // The text reflects the scale at the moment of switching; edits made later in the
                // tabs do not reach this box.
                string
                textData = m_currentScale.GetTextViewData();
                m_rtfTextView.Text = textData;

                m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
                m_rtfTextView.Visible = true;
            }

            this.ResumeLayout(true);
        }


        /// <summary>
        /// Only an active TextBoxBase with a non-empty selection counts. That includes
        /// m_rtfTextView, since RichTextBox derives from TextBoxBase; a list box or check box
        /// reports false.
        /// </summary>
        bool
        IClipboard.CanCopy
        {
            get
            {
                var
                b = false;

                if (ActiveControl is TextBoxBase
                &&  ((TextBoxBase)ActiveControl).SelectionLength > 0)
                {
                    b = true;
                }

                return b;
            }
        }


        /// <summary>
        /// Applies the same test as CanCopy: an active text box with at least one selected
        /// character.
        /// </summary>
        bool
        IClipboard.CanCut
        {
            get
            {
                var
                b = false;

                // Just check the activecontrol for now
                if (ActiveControl is TextBoxBase
                &&  ((TextBoxBase)ActiveControl).SelectionLength > 0)
                {
                    b = true;
                }

                return b;
            }
        }



        /// <summary>
        /// Checks only the clipboard, not the active control. Paste also requires an active
        /// TextBoxBase, so CanPaste can be true while Paste does nothing.
        /// </summary>
        bool
        IClipboard.CanPaste
        {
            get
            {
                // Check to see if the clipboard has text.
                return Clipboard.ContainsText();
            }
        }


        /// <summary>
        /// Relies on the active box's own undo buffer; no undo state is kept by this control.
        /// </summary>
        bool
        IClipboard.CanUndo
        {
            get
            {
                var
                b = false;

                if (ActiveControl is TextBoxBase
                &&  ((TextBoxBase)ActiveControl).CanUndo)
                {
                    b = true;
                }

                return b;
            }
        }


        /// <summary>
        /// Repeats the CanCopy test, so calling it while CanCopy is false has no effect.
        /// </summary>
        void
        IClipboard.Copy()
        {
            if (ActiveControl is TextBoxBase)
            {
                var
                o = (TextBoxBase)ActiveControl;
                if (o.SelectionLength > 0)
                {
                    o.Copy();
                }
            }
        }


        /// <summary>
        /// Removing the selection changes the box's text, so its TextChanged handler validates and
        /// stores the remainder just as typing would.
        /// </summary>
        void
        IClipboard.Cut()
        {
            if (ActiveControl is TextBoxBase)
            {
                var
                o = (TextBoxBase)ActiveControl;
                if (o.SelectionLength > 0)
                {
                    o.Cut();
                }
            }
        }

        /// <summary>
        /// Pasted text arrives through the box's TextChanged handler, so it is parsed and checked
        /// like typed input.
        /// </summary>
        void
        IClipboard.Paste()
        {
            if (ActiveControl is TextBoxBase
            &&  Clipboard.ContainsText())
            {
                ((TextBoxBase)ActiveControl).Paste();
            }
        }

        /// <summary>
        /// An undo also raises TextChanged, so the restored text is written back to the scale.
        /// </summary>
        void
        IClipboard.Undo()
        {
            if (ActiveControl is TextBoxBase)
            {
                var
                o = (TextBoxBase)ActiveControl;
                if (o.CanUndo)
                {
                    o.Undo();
                }
            }
        }

        /// <summary>
        /// Resets the scale through its own IReloadDefaults, which the cast requires ScaleData to
        /// implement, and then refills the controls so they show the defaults.
        /// </summary>
        void
        IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)m_currentScale).ReloadDefaults();
            LoadData();
        }

        /// <summary>
        /// Saves and restores m_isLoading rather than clearing it, so it works both inside LoadData
        /// and on its own after the calibration wizard. The read-only boxes' TextChanged handlers
        /// see the flag and skip writing the values back.
        /// </summary>
        private void
        LoadCalibrationControls()
        {
            if (m_currentScale == null)
            {
                return;
            }

            var
            loading = m_isLoading;
            m_isLoading = true;

            this.wZero.Enabled = true;
            this.wZero.Text = m_currentScale["SC.LC.CD"].ToString(CultureInfo.CurrentCulture);

            this.wSpan.Enabled = true;
            this.wSpan.Text = m_currentScale["SC.LC.CW"].ToString(CultureInfo.CurrentCulture);

            this.wVal.Enabled = true;
            this.wVal.Text = m_currentScale["SC.WVAL"].ToString(CultureInfo.CurrentCulture);

            this.zeroReference.Enabled = true;
            this.zeroReference.Text = m_currentScale["SC.LC.CZ"].ToString(CultureInfo.CurrentCulture);

            // Rows labelled 1 to 5 show SC.WLIN.V1 to V5 as weights beside SC.WLIN.F1 to F5 as
            // counts.
            this.linearPanel.Visible = true;
            this.linWeight1.Text = m_currentScale["SC.WLIN.V1"].ToString(CultureInfo.CurrentCulture);
            this.linWeight2.Text = m_currentScale["SC.WLIN.V2"].ToString(CultureInfo.CurrentCulture);
            this.linWeight3.Text = m_currentScale["SC.WLIN.V3"].ToString(CultureInfo.CurrentCulture);
            this.linWeight4.Text = m_currentScale["SC.WLIN.V4"].ToString(CultureInfo.CurrentCulture);
            this.linWeight5.Text = m_currentScale["SC.WLIN.V5"].ToString(CultureInfo.CurrentCulture);

            this.linCount1.Text = m_currentScale["SC.WLIN.F1"].ToString(CultureInfo.CurrentCulture);
            this.linCount2.Text = m_currentScale["SC.WLIN.F2"].ToString(CultureInfo.CurrentCulture);
            this.linCount3.Text = m_currentScale["SC.WLIN.F3"].ToString(CultureInfo.CurrentCulture);
            this.linCount4.Text = m_currentScale["SC.WLIN.F4"].ToString(CultureInfo.CurrentCulture);
            this.linCount5.Text = m_currentScale["SC.WLIN.F5"].ToString(CultureInfo.CurrentCulture);

            m_isLoading = loading;
        }

        /// <summary>
        /// Fills the general, formatting, filtering and calibration controls, then sets the
        /// multi-range enabled states from SC.SPLIT. Unlike the section loaders, it ends with
        /// m_isLoading false regardless of its earlier value. CalculateCapacities is skipped
        /// throughout, so the capacity label waits for the next paint or edit.
        /// </summary>
        private void 
        LoadData()
        {
            if (m_currentScale == null)
            {
                return;
            }

            m_isLoading = true;

            LoadGeneralControls();
            LoadFormattingControls();
            LoadFilteringControls();
            LoadCalibrationControls();

            ModifyFormForMultiRange();

            m_isLoading = false;
        }

        /// <summary>
        /// Each list is refilled from its command's parameter list, and the entry matching the
        /// command's string value is selected. FindStringExact returns -1 on no match, which leaves
        /// the list with no selection.
        /// </summary>
        private void
        LoadFilteringControls()
        {
            if (m_currentScale == null)
            {
                return;
            }

            var
            loading = m_isLoading;
            m_isLoading = true;

            this.digitalFilterSensitivityList.Enabled = true;
            LoadListControl(this.digitalFilterSensitivityList, (SerialCommandList)m_currentScale["SC.DFSENS"]);
            this.digitalFilterSensitivityList.SelectedIndex = this.digitalFilterSensitivityList.FindStringExact(m_currentScale["SC.DFSENS"].ToString());

            this.filterThresholdTextBox.Enabled = true;
            var
            filterThresholdCmd = (SerialCommandInt)m_currentScale["SC.DFTHRH"];
            this.filterThresholdTextBox.Text = filterThresholdCmd.ToString(CultureInfo.CurrentCulture);
            // The bounds come from the same integer command the text box writes to, for example
            // MinValue 0 and MaxValue 99 give "Range:0 - 99".
            this.filterThresholdRangeLabel.Text = string.Format("Range:{0} - {1}",
                                                                filterThresholdCmd.MinValue,
                                                                filterThresholdCmd.MaxValue);

            this.sampleRateList.Enabled = true;
            LoadListControl(this.sampleRateList, (SerialCommandList)m_currentScale["SC.SMPRAT"]);
            this.sampleRateList.SelectedIndex = this.sampleRateList.FindStringExact(m_currentScale["SC.SMPRAT"].ToString());

            this.displayRateList.Enabled = true;
            var
            cmd = (SerialCommandInt)m_currentScale["SC.DSPRATE"];
            this.displayRateList.Items.Clear();
            // Adds one item per integer from MinValue to MaxValue inclusive, so bounds 1 and 4
            // give "1", "2", "3" and "4". If MaxValue is below MinValue the list stays empty and
            // nothing is selected.
            for (var i = cmd.MinValue; i <= cmd.MaxValue; i++)
            {
                this.displayRateList.Items.Add(i.ToString(CultureInfo.CurrentCulture));
            }

            this.displayRateList.SelectedIndex = this.displayRateList.FindStringExact(m_currentScale["SC.DSPRATE"].ToString());

            m_isLoading = loading;
        }

        /// <summary>
        /// Loads primary, secondary and tertiary decimal point, display division and units lists,
        /// plus the three range capacity boxes. Primary capacity is not computed here because the
        /// loading flag blocks CalculateCapacities.
        /// </summary>
        private void
        LoadFormattingControls()
        {
            if (m_currentScale == null)
            {
                return;
            }

            var
            loading = m_isLoading;
            m_isLoading = true;

            LoadListControl(this.lstPriDecPoint, (SerialCommandList)m_currentScale["SC.PRI.DECPNT"]);
            this.lstPriDecPoint.SelectedIndex = this.lstPriDecPoint.FindStringExact(m_currentScale["SC.PRI.DECPNT"].ToString());

            LoadListControl(this.lstPriDspDiv, (SerialCommandList)m_currentScale["SC.PRI.DSPDIV"]);
            this.lstPriDspDiv.SelectedIndex = this.lstPriDspDiv.FindStringExact(m_currentScale["SC.PRI.DSPDIV"].ToString());

            LoadListControl(this.lstPriUnits, (SerialCommandList)m_currentScale["SC.PRI.UNITS"]);
            this.lstPriUnits.SelectedIndex = this.lstPriUnits.FindStringExact(m_currentScale["SC.PRI.UNITS"].ToString());

            LoadListControl(this.secondaryDecimalPointList, (SerialCommandList)m_currentScale["SC.SEC.DECPNT"]);
            this.secondaryDecimalPointList.SelectedIndex = this.secondaryDecimalPointList.FindStringExact(m_currentScale["SC.SEC.DECPNT"].ToString());

            LoadListControl(this.secondaryDisplayDivisionList, (SerialCommandList)m_currentScale["SC.SEC.DSPDIV"]);
            this.secondaryDisplayDivisionList.SelectedIndex = this.secondaryDisplayDivisionList.FindStringExact(m_currentScale["SC.SEC.DSPDIV"].ToString());

            LoadListControl(this.secondaryUnitsList, (SerialCommandList)m_currentScale["SC.SEC.UNITS"]);
            this.secondaryUnitsList.SelectedIndex = this.secondaryUnitsList.FindStringExact(m_currentScale["SC.SEC.UNITS"].ToString());

            LoadListControl(this.tertiaryDecimalPointList, (SerialCommandList)m_currentScale["SC.TER.DECPNT"]);
            this.tertiaryDecimalPointList.SelectedIndex = this.tertiaryDecimalPointList.FindStringExact(m_currentScale["SC.TER.DECPNT"].ToString());

            LoadListControl(this.tertiaryDisplayDivisionList, (SerialCommandList)m_currentScale["SC.TER.DSPDIV"]);
            this.tertiaryDisplayDivisionList.SelectedIndex = this.tertiaryDisplayDivisionList.FindStringExact(m_currentScale["SC.TER.DSPDIV"].ToString());

            this.range1CapacityTextBox.Text = m_currentScale["SC.RANGE1.MAX"].ToString(CultureInfo.CurrentCulture);
            this.range2CapacityTextBox.Text = m_currentScale["SC.RANGE2.MAX"].ToString(CultureInfo.CurrentCulture);
            this.range3CapacityTextBox.Text = m_currentScale["SC.RANGE3.MAX"].ToString(CultureInfo.CurrentCulture);

            m_isLoading = loading;
        }

        /// <summary>
        /// Loads the General page. Text boxes take the command's culture-formatted string, and
        /// lists are refilled and then selected by exact match.
        /// </summary>
        private void 
        LoadGeneralControls()
        {
            if (m_currentScale == null)
            {
                return;
            }

            var
            loading = m_isLoading;
            m_isLoading = true;

            this.txtGraduations.Text = m_currentScale["SC.GRADS"].ToString(CultureInfo.CurrentCulture);
            this.zeroThresholdTextBox.Text = m_currentScale["SC.THRESH"].ToString(CultureInfo.CurrentCulture);
            this.zeroTrackBand.Text = m_currentScale["SC.ZTRKBND"].ToString(CultureInfo.CurrentCulture);
            this.zeroRange.Text = m_currentScale["SC.ZRANGE"].ToString(CultureInfo.CurrentCulture);
            this.motionBand.Text = m_currentScale["SC.MOTBAND"].ToString(CultureInfo.CurrentCulture);

            LoadListControl(this.lstOverload, (SerialCommandList)m_currentScale["SC.OVRLOAD"]);
            this.lstOverload.SelectedIndex = this.lstOverload.FindStringExact(m_currentScale["SC.OVRLOAD"].ToString());

            this.standstillTime.Text = m_currentScale["SC.SSTIME"].ToString(CultureInfo.CurrentCulture);
            
            // Checked only when the machine value equals ON, ignoring case. The CheckedChanged
            // event this raises is ignored because of the loading flag.
            this.accumulator.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.ACCUM"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

            LoadListControl(this.tareFunctionList, (SerialCommandList)m_currentScale["SC.TAREFN"]);
            this.tareFunctionList.SelectedIndex = this.tareFunctionList.FindStringExact(m_currentScale["SC.TAREFN"].ToString());

            LoadListControl(this.powerUpModeList, (SerialCommandList)m_currentScale["SC.PWRUPMD"]);
            this.powerUpModeList.SelectedIndex = this.powerUpModeList.FindStringExact(m_currentScale["SC.PWRUPMD"].ToString());

            LoadListControl(this.splitList, (SerialCommandList)m_currentScale["SC.SPLIT"]);
            this.splitList.SelectedIndex = this.splitList.FindStringExact(m_currentScale["SC.SPLIT"].ToString());

            m_isLoading = loading;
        }

        /// <summary>
        /// Replaces all items with the command's human-readable parameter strings; BeginUpdate and
        /// EndUpdate suppress redraw during the refill. It accepts a ListBox or ComboBox and throws
        /// ApplicationException for any other ListControl. Clearing the items drops the selection,
        /// which is why callers set SelectedIndex afterwards.
        /// </summary>
        private void 
        LoadListControl(ListControl listControl, SerialCommandList command)
        {
            var
            listBox = listControl as ListBox;
            if (listBox != null)
            {
                listBox.BeginUpdate();
                listBox.Items.Clear();
                listBox.Items.AddRange(command.ParameterList.HumanReadableArray);
                listBox.EndUpdate();
            }

            else
            {
                var
                comboBox = listControl as ComboBox;
                if (comboBox != null)
                {
                    comboBox.BeginUpdate();
                    comboBox.Items.Clear();
                    comboBox.Items.AddRange(command.ParameterList.HumanReadableArray);
                    comboBox.EndUpdate();
                }
                else
                {
                    throw new ApplicationException("Control type must be a listbox or combobox");
                }
            }
        }

        /// <summary>
        /// Stores the selected overload text; an empty selection writes an empty string.
        /// </summary>
        private void 
        lstOverload_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading
            ||  m_currentScale == null)
            {
                return;
            }

            m_currentScale["SC.OVRLOAD"].Value = this.lstOverload.Text;
        }

        /// <summary>
        /// Writes the choice first, then recomputes capacity from the controls, so the multiplier
        /// and precision follow the new decimal point at once.
        /// </summary>
        private void 
        lstPriDecPoint_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading
            ||  m_currentScale == null)
            {
                return;
            }

            m_currentScale["SC.PRI.DECPNT"].Value = this.lstPriDecPoint.Text;
            CalculateCapacities();
        }

        /// <summary>
        /// Display division is the middle factor of the capacity product, so a new choice rescales
        /// the label directly: 10000 graduations at division 2 instead of 5 gives 20000 instead of
        /// 50000, before the decimal multiplier.
        /// </summary>
        private void 
        lstPriDspDiv_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading
            ||  m_currentScale == null)
            {
                return;
            }

            m_currentScale["SC.PRI.DSPDIV"].Value = this.lstPriDspDiv.Text;
            CalculateCapacities();
        }

        /// <summary>
        /// Also recomputes capacity, although units is not one of its factors.
        /// </summary>
        private void 
        lstPriUnits_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading
            ||  m_currentScale == null)
            {
                return;
            }

           m_currentScale["SC.PRI.UNITS"].Value = this.lstPriUnits.Text;
           CalculateCapacities();
        }

        /// <summary>
        /// Makes an exact, case-sensitive comparison of SC.SPLIT's machine value with OFF. OFF
        /// enables graduations and secondary units and disables the tertiary lists and all three
        /// range capacity boxes. Any other value reverses each of those seven states. It is called
        /// from LoadData and after each split selection.
        /// </summary>
        private void
        ModifyFormForMultiRange()
        {
            if (m_currentScale == null)
            {
                return;
            }

            if (((SerialCommandList)m_currentScale["SC.SPLIT"]).MachineValue == "OFF")
            {
                this.txtGraduations.Enabled = true;
                this.secondaryUnitsList.Enabled = true;

                this.tertiaryDecimalPointList.Enabled = false;
                this.tertiaryDisplayDivisionList.Enabled = false;
                this.range1CapacityTextBox.Enabled = false;
                this.range2CapacityTextBox.Enabled = false;
                this.range3CapacityTextBox.Enabled = false;
            }
            else
            {
                this.txtGraduations.Enabled = false;
                this.secondaryUnitsList.Enabled = false;

                this.tertiaryDecimalPointList.Enabled = true;
                this.tertiaryDisplayDivisionList.Enabled = true;
                this.range1CapacityTextBox.Enabled = true;
                this.range2CapacityTextBox.Enabled = true;
                this.range3CapacityTextBox.Enabled = true;
            }
        }

        /// <summary>
        /// Restores SC.MOTBAND's stored value into the box and clears its error, dropping any
        /// unparsed text.
        /// </summary>
        private void 
        motionBand_Leave(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
            {
                return;
            }

            var
            textBox = sender as TextBox;

            if (textBox != null)
            {
                textBox.Text = m_currentScale["SC.MOTBAND"].ToString(CultureInfo.CurrentCulture);

                ErrorProvider1.SetError(textBox, string.Empty);
            }
        }

        /// <summary>
        /// The text must parse as an integer in the current culture: "12" is stored, while "1.5" or
        /// an empty box throws and shows the error icon, leaving the scale's previous value in
        /// place.
        /// </summary>
        private void
        motionBand_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading
            ||  m_currentScale == null)
            {
                return;
            }

            var
            textBox = sender as TextBox;

            if (textBox != null)
            {
                try
                {
                    m_currentScale["SC.MOTBAND"].Value = int.Parse(textBox.Text, CultureInfo.CurrentCulture);

                    ErrorProvider1.SetError(textBox, string.Empty);
                }
                catch
                {
                    ErrorProvider1.SetError(textBox, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Derives display precision and multiplier from the selection text. With a '.', precision
        /// is the count of characters after the first '.', and the multiplier is 10 to the minus
        /// precision: "0.000" has '.' at index 1 and length 5, giving precision 3 and multiplier
        /// 0.001. Without a '.', precision is "0" and trailing zeros pick the multiplier: "...00"
        /// gives 100, "...0" gives 10, anything else 1.
        /// </summary>
        private void 
        ParseDecimalPointInfo(string decimalPointSelection, ref string displayedPrecision, ref double decimalMultiplier)
        {
            var
            decimalIndex = decimalPointSelection.IndexOf(".", 0);

            if (decimalIndex == -1)
            {
                displayedPrecision = "0";

                // The two-zero suffix is tested before the one-zero suffix so that "100" takes
                // 100, not 10. At most two zeros count, so "1000" also gives 100.
                if (decimalPointSelection.EndsWith("00"))
                {
                    decimalMultiplier = 100f;
                }
                else if (decimalPointSelection.EndsWith("0"))
                {
                    decimalMultiplier = 10f;
                }
                else
                {
                    decimalMultiplier = 1f;
                }
            }
            else
            {
                var
                precision = decimalPointSelection.Length - decimalIndex - 1;

                displayedPrecision = precision.ToString();

                decimalMultiplier = Math.Pow(10f, 0 - precision);
            }
        }

        /// <summary>
        /// Stores the selected power-up mode text; a sender that is not a ListBox changes nothing.
        /// </summary>
        private void
        powerUpModeList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading
            ||  m_currentScale == null)
            {
                return;
            }

            var
            listBox = sender as ListBox;

            if (listBox != null)
            {
                m_currentScale["SC.PWRUPMD"].Value = listBox.Text;
            }
        }

        /// <summary>
        /// Each repaint of the Primary/Range 1 page refreshes the graduation label and capacity.
        /// This keeps them current after loads, during which CalculateCapacities was skipped.
        /// </summary>
        private void 
        PrimaryTab_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            lblPrimaryGrads.Text = txtGraduations.Text;

            CalculateCapacities();
        }

        /// <summary>
        /// Parses and stores SC.RANGE1.MAX on each keystroke; the designer limits the box to seven
        /// characters, so typed digits stay within int range.
        /// </summary>
        private void
        range1CapacityTextBox_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading
            ||  m_currentScale == null)
            {
                return;
            }

            var
            textBox = sender as TextBox;

            if (textBox != null)
            {
                try
                {
                    m_currentScale["SC.RANGE1.MAX"].Value = int.Parse(textBox.Text, CultureInfo.CurrentCulture);

                    ErrorProvider1.SetError(textBox, string.Empty);
                }
                catch
                {
                    ErrorProvider1.SetError(textBox, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Restores the stored range 1 capacity and clears the error, so invalid text does not
        /// outlive focus.
        /// </summary>
        private void
        range1CapacityTextBox_Leave(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
            {
                return;
            }

            var
            textBox = sender as TextBox;

            if (textBox != null)
            {
                textBox.Text = m_currentScale["SC.RANGE1.MAX"].ToString(CultureInfo.CurrentCulture);

                ErrorProvider1.SetError(textBox, string.Empty);
            }
        }

        /// <summary>
        /// Same validation as range 1, for SC.RANGE2.MAX on the Secondary/Range 2 page.
        /// </summary>
        private void
        range2CapacityTextBox_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading
            ||  m_currentScale == null)
            {
                return;
            }

            var
            textBox = sender as TextBox;

            if (textBox != null)
            {
                try
                {
                    m_currentScale["SC.RANGE2.MAX"].Value = int.Parse(textBox.Text, CultureInfo.CurrentCulture);

                    ErrorProvider1.SetError(textBox, string.Empty);
                }
                catch
                {
                    ErrorProvider1.SetError(textBox, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Restores SC.RANGE2.MAX into the box when focus leaves.
        /// </summary>
        private void
        range2CapacityTextBox_Leave(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
            {
                return;
            }

            var
            textBox = sender as TextBox;

            if (textBox != null)
            {
                textBox.Text = m_currentScale["SC.RANGE2.MAX"].ToString(CultureInfo.CurrentCulture);

                ErrorProvider1.SetError(textBox, string.Empty);
            }
        }
        

        /// <summary>
        /// Same validation as range 1, for SC.RANGE3.MAX on the Range 3 page.
        /// </summary>
        private void
        range3CapacityTextBox_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading
            ||  m_currentScale == null)
            {
                return;
            }

            var
            textBox = sender as TextBox;

            if (textBox != null)
            {
                try
                {
                    m_currentScale["SC.RANGE3.MAX"].Value = int.Parse(textBox.Text, CultureInfo.CurrentCulture);

                    ErrorProvider1.SetError(textBox, string.Empty);
                }
                catch
                {
                    ErrorProvider1.SetError(textBox, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Restores SC.RANGE3.MAX into the box when focus leaves.
        /// </summary>
        private void
        range3CapacityTextBox_Leave(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
            {
                return;
            }

            var
            textBox = sender as TextBox;

            if (textBox != null)
            {
                textBox.Text = m_currentScale["SC.RANGE3.MAX"].ToString(CultureInfo.CurrentCulture);

                ErrorProvider1.SetError(textBox, string.Empty);
            }
        }
        
        /// <summary>
        /// Stores the selected sample rate text under SC.SMPRAT.
        /// </summary>
        private void
        sampleRateList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading
            ||  m_currentScale == null)
            {
                return;
            }

            var
            listBox = sender as ListBox;

            if (listBox != null)
            {
                m_currentScale["SC.SMPRAT"].Value = listBox.Text;
            }
        }

        /// <summary>
        /// Secondary formatting does not feed CalculateCapacities, which covers only the primary
        /// selections, so nothing is recomputed here.
        /// </summary>
        private void
        secondaryDecimalPointList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading
            ||  m_currentScale == null)
            {
                return;
            }

            m_currentScale["SC.SEC.DECPNT"].Value = this.secondaryDecimalPointList.Text;
        }

        /// <summary>
        /// Stores the secondary display division text; no capacity is shown for the secondary
        /// range.
        /// </summary>
        private void
        secondaryDisplayDivisionList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading
            ||  m_currentScale == null)
            {
                return;
            }

            m_currentScale["SC.SEC.DSPDIV"].Value = this.secondaryDisplayDivisionList.Text;
        }

        /// <summary>
        /// Stores the secondary units text. The list is disabled whenever SC.SPLIT is not OFF.
        /// </summary>
        private void
        secondaryUnitsList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading
            ||  m_currentScale == null)
            {
                return;
            }

            m_currentScale["SC.SEC.UNITS"].Value = this.secondaryUnitsList.Text;
        }

        // Refreshes the title background whenever the application
        // settings change.
        //
        private void
        SettingsChanged(object sender, System.EventArgs e)
        {
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;
        }

        /// <summary>
        /// Writes the choice, then lets ModifyFormForMultiRange re-read SC.SPLIT's machine value.
        /// The enabled states therefore follow what the scale stored, not the displayed text.
        /// </summary>
        private void
        splitList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading
            ||  m_currentScale == null)
            {
                return;
            }

            m_currentScale["SC.SPLIT"].Value = this.splitList.Text;
            ModifyFormForMultiRange();
        }

        /// <summary>
        /// Restores the stored standstill time and clears the error when focus leaves.
        /// </summary>
        private void 
        standstillTime_Leave(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
            {
                return;
            }

            var
            textBox = sender as TextBox;

            if (textBox != null)
            {
                textBox.Text = m_currentScale["SC.SSTIME"].ToString(CultureInfo.CurrentCulture);

                ErrorProvider1.SetError(textBox, string.Empty);
            }
        }

        /// <summary>
        /// Integer parse in the current culture; failures from the parse or the assignment both
        /// show the same error text.
        /// </summary>
        private void 
        standstillTime_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading
            ||  m_currentScale == null)
            {
                return;
            }

            var
            textBox = sender as TextBox;

            if (textBox != null)
            {
                try
                {
                    m_currentScale["SC.SSTIME"].Value = int.Parse(textBox.Text, CultureInfo.CurrentCulture);

                    ErrorProvider1.SetError(textBox, string.Empty);
                }
                catch
                {
                    ErrorProvider1.SetError(textBox, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Stores the selected tare function text under SC.TAREFN.
        /// </summary>
        private void
        tareFunctionList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading
            ||  m_currentScale == null)
            {
                return;
            }

            var
            listBox = sender as ListBox;

            if (listBox != null)
            {
                m_currentScale["SC.TAREFN"].Value = listBox.Text;
            }
        }

        /// <summary>
        /// Stores the Range 3 decimal point text; the list is enabled only when SC.SPLIT is not
        /// OFF.
        /// </summary>
        private void
        tertiaryDecimalPointList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading
            ||  m_currentScale == null)
            {
                return;
            }

            m_currentScale["SC.TER.DECPNT"].Value = this.tertiaryDecimalPointList.Text;
        }

        /// <summary>
        /// Stores the Range 3 display division text under SC.TER.DSPDIV.
        /// </summary>
        private void
        tertiaryDisplayDivisionList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading
            ||  m_currentScale == null)
            {
                return;
            }

            m_currentScale["SC.TER.DSPDIV"].Value = this.tertiaryDisplayDivisionList.Text;
        }

        /// <summary>
        /// Only a successful write updates lblPrimaryGrads and the capacity; after a failure both
        /// keep their last values until Leave restores the box.
        /// </summary>
        private void 
        txtGraduations_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading
            ||  m_currentScale == null)
            {
                return;
            }

            var
            textBox = sender as TextBox;

            if (textBox != null)
            {
                try
                {
                    m_currentScale["SC.GRADS"].Value = int.Parse(textBox.Text, CultureInfo.CurrentCulture);

                    ErrorProvider1.SetError(textBox, string.Empty);

                    lblPrimaryGrads.Text = txtGraduations.Text;
                    CalculateCapacities();
                }
                catch
                {
                    ErrorProvider1.SetError(textBox, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Restores the text, then the mirrored label, then the capacity, in that order so that
        /// CalculateCapacities reads the restored graduation count.
        /// </summary>
        private void 
        txtGraduations_Leave(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
            {
                return;
            }

            var
            textBox = sender as TextBox;

            if (textBox != null)
            {
                textBox.Text = m_currentScale["SC.GRADS"].ToString(CultureInfo.CurrentCulture);
                lblPrimaryGrads.Text = textBox.Text;

                CalculateCapacities();

                ErrorProvider1.SetError(textBox, string.Empty);
            }
        }

        /// <summary>
        /// The box is read-only, so this runs only when code sets Text. The loading flag blocks
        /// those writes, and Leave rewrites the box from SC.LC.CW.
        /// </summary>
        private void 
        wSpan_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading
            ||  m_currentScale == null)
            {
                return;
            }

            var
            textBox = sender as TextBox;

            if (textBox != null)
            {
                try
                {
                    m_currentScale["SC.LC.CW"].Value = int.Parse(textBox.Text, CultureInfo.CurrentCulture);

                    ErrorProvider1.SetError(textBox, string.Empty);
                }
                catch
                {
                    ErrorProvider1.SetError(textBox, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Rewrites the span box from SC.LC.CW and clears any error icon.
        /// </summary>
        private void 
        wSpan_Leave(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
            {
                return;
            }

            var
            textBox = sender as TextBox;

            if (textBox != null)
            {
                textBox.Text = m_currentScale["SC.LC.CW"].ToString(CultureInfo.CurrentCulture);

                ErrorProvider1.SetError(textBox, string.Empty);
            }
        }


        /// <summary>
        /// Unlike most boxes, this one parses a double in the current culture: "2.5" is accepted
        /// under en-US, while de-DE expects "2,5".
        /// </summary>
        private void 
        wVal_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading
            ||  m_currentScale == null)
            {
                return;
            }

            var
            textBox = sender as TextBox;

            if (textBox != null)
            {
                try
                {
                    m_currentScale["SC.WVAL"].Value = double.Parse(textBox.Text, CultureInfo.CurrentCulture);

                    ErrorProvider1.SetError(textBox, string.Empty);
                }
                catch
                {
                    ErrorProvider1.SetError(textBox, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Restores SC.WVAL using the same culture it was parsed with, so the displayed decimal
        /// separator matches.
        /// </summary>
        private void 
        wVal_Leave(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
            {
                return;
            }

            var
            textBox = sender as TextBox;

            if (textBox != null)
            {
                textBox.Text = m_currentScale["SC.WVAL"].ToString(CultureInfo.CurrentCulture);

                ErrorProvider1.SetError(textBox, string.Empty);
            }
        }


        /// <summary>
        /// Integer parse for SC.LC.CD; because the box is read-only, typing cannot reach this
        /// handler.
        /// </summary>
        private void 
        wZero_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading
            ||  m_currentScale == null)
            {
                return;
            }

            var
            textBox = sender as TextBox;

            if (textBox != null)
            {
                try
                {
                    m_currentScale["SC.LC.CD"].Value = int.Parse(textBox.Text, CultureInfo.CurrentCulture);

                    ErrorProvider1.SetError(textBox, string.Empty);
                }
                catch
                {
                    ErrorProvider1.SetError(textBox, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Rewrites the zero box from SC.LC.CD when focus leaves.
        /// </summary>
        private void 
        wZero_Leave(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
            {
                return;
            }

            var
            textBox = sender as TextBox;

            if (textBox != null)
            {
                textBox.Text = m_currentScale["SC.LC.CD"].ToString(CultureInfo.CurrentCulture);

                ErrorProvider1.SetError(textBox, string.Empty);
            }
        }

        /// <summary>
        /// Parses a double, so fractional zero ranges such as "0.5" under en-US are stored as
        /// typed.
        /// </summary>
        private void 
        zeroRange_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading
            ||  m_currentScale == null)
            {
                return;
            }

            var
            textBox = sender as TextBox;

            if (textBox != null)
            {
                try
                {
                    m_currentScale["SC.ZRANGE"].Value = double.Parse(textBox.Text, CultureInfo.CurrentCulture);

                    ErrorProvider1.SetError(textBox, string.Empty);
                }
                catch
                {
                    ErrorProvider1.SetError(textBox, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Restores the stored zero range in current-culture format.
        /// </summary>
        private void 
        zeroRange_Leave(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
            {
                return;
            }

            var
            textBox = sender as TextBox;

            if (textBox != null)
            {
                textBox.Text = m_currentScale["SC.ZRANGE"].ToString(CultureInfo.CurrentCulture);

                ErrorProvider1.SetError(textBox, string.Empty);
            }
        }

        /// <summary>
        /// Integer parse for SC.LC.CZ; the box is read-only, so only code that sets Text raises
        /// this.
        /// </summary>
        private void 
        zeroReference_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading
            ||  m_currentScale == null)
            {
                return;
            }

            var
            textBox = sender as TextBox;

            if (textBox != null)
            {
                try
                {
                    m_currentScale["SC.LC.CZ"].Value = int.Parse(textBox.Text, CultureInfo.CurrentCulture);

                    ErrorProvider1.SetError(textBox, string.Empty);
                }
                catch
                {
                    ErrorProvider1.SetError(textBox, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Rewrites the zero reference from SC.LC.CZ and clears the error.
        /// </summary>
        private void 
        zeroReference_Leave(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
            {
                return;
            }

            var
            textBox = sender as TextBox;

            if (textBox != null)
            {
                textBox.Text = m_currentScale["SC.LC.CZ"].ToString(CultureInfo.CurrentCulture);

                ErrorProvider1.SetError(textBox, string.Empty);
            }
        }

        /// <summary>
        /// Integer parse for SC.THRESH; the designer caps the box at seven characters.
        /// </summary>
        private void
        zeroThresholdTextBox_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading
            ||  m_currentScale == null)
            {
                return;
            }

            var
            textBox = sender as TextBox;

            if (textBox != null)
            {
                try
                {
                    m_currentScale["SC.THRESH"].Value = int.Parse(textBox.Text, CultureInfo.CurrentCulture);

                    ErrorProvider1.SetError(textBox, string.Empty);
                }
                catch
                {
                    ErrorProvider1.SetError(textBox, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Restores the stored zero threshold and clears the error.
        /// </summary>
        private void
        zeroThresholdTextBox_Leave(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
            {
                return;
            }

            var
            textBox = sender as TextBox;

            if (textBox != null)
            {
                textBox.Text = m_currentScale["SC.THRESH"].ToString(CultureInfo.CurrentCulture);

                ErrorProvider1.SetError(textBox, string.Empty);
            }
        }

        /// <summary>
        /// Parses a double for SC.ZTRKBND, so a decimal band is accepted in the current culture's
        /// format.
        /// </summary>
        private void 
        zeroTrackBand_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading
            ||  m_currentScale == null)
            {
                return;
            }

            var
            textBox = sender as TextBox;

            if (textBox != null)
            {
                try
                {
                    m_currentScale["SC.ZTRKBND"].Value = double.Parse(textBox.Text, CultureInfo.CurrentCulture);

                    ErrorProvider1.SetError(textBox, string.Empty);
                }
                catch
                {
                    ErrorProvider1.SetError(textBox, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Restores the stored zero track band and clears the error when focus leaves.
        /// </summary>
        private void 
        zeroTrackBand_Leave(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
            {
                return;
            }

            var
            textBox = sender as TextBox;

            if (textBox != null)
            {
                textBox.Text = m_currentScale["SC.ZTRKBND"].ToString(CultureInfo.CurrentCulture);

                ErrorProvider1.SetError(textBox, string.Empty);
            }
        }



        #region ICalibration

        // This routine creates, populates, and sinks the linearity
        // Calibration Wizard
        //
        public void Show(IIndicatorComm indicatorComm)
        {
            // Does nothing when there is no scale. The wizard receives the same ScaleData instance
            // and the indicator link, runs modally with this control as owner, and is disposed by
            // the using block when it closes.
            if (m_currentScale != null)
            {
                using (var
                       calibrationForm = new CalibrationWizardForm(indicatorComm, m_currentScale))
                {
                    calibrationForm.ShowDialog(this);
                }

                // Have to update the cal info on loads
                LoadCalibrationControls();
            }
        }

        #endregion


        /// <summary>
        /// Designer layout. A title panel is docked at the top, and a fill panel holds tabSections
        /// with the General, Filtering, Formatting and Calibration pages; Formatting nests pages
        /// for primary, secondary and Range 3. Each text box's TextChanged and Leave and each
        /// list's SelectedIndexChanged is wired to the handlers above, and the calibration boxes
        /// are read-only. m_currentScale is still null here, so any handler fired during setup
        /// returns early.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScalesControl));
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.tabPanel = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.splitList = new System.Windows.Forms.ListBox();
            this.label18 = new System.Windows.Forms.Label();
            this.zeroThresholdTextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.powerUpModeList = new System.Windows.Forms.ListBox();
            this.label24 = new System.Windows.Forms.Label();
            this.tareFunctionList = new System.Windows.Forms.ListBox();
            this.label23 = new System.Windows.Forms.Label();
            this.accumulator = new System.Windows.Forms.CheckBox();
            this.standstillTime = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.motionBand = new System.Windows.Forms.TextBox();
            this.zeroRange = new System.Windows.Forms.TextBox();
            this.zeroTrackBand = new System.Windows.Forms.TextBox();
            this.lstOverload = new System.Windows.Forms.ListBox();
            this.txtGraduations = new System.Windows.Forms.TextBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.Label12 = new System.Windows.Forms.Label();
            this.Label13 = new System.Windows.Forms.Label();
            this.Label14 = new System.Windows.Forms.Label();
            this.Label16 = new System.Windows.Forms.Label();
            this.TabPage3 = new System.Windows.Forms.TabPage();
            this.filterThresholdRangeLabel = new System.Windows.Forms.Label();
            this.filterThresholdTextBox = new System.Windows.Forms.TextBox();
            this.displayRateList = new System.Windows.Forms.ListBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.sampleRateList = new System.Windows.Forms.ListBox();
            this.label36 = new System.Windows.Forms.Label();
            this.digitalFilterSensitivityList = new System.Windows.Forms.ListBox();
            this.label35 = new System.Windows.Forms.Label();
            this.TabPage2 = new System.Windows.Forms.TabPage();
            this.tabFormatting = new System.Windows.Forms.TabControl();
            this.TabPage4 = new System.Windows.Forms.TabPage();
            this.range1CapacityTextBox = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.lblPrimaryGrads = new EVTADOR.Revolution.Library.GradientLabel();
            this.label9 = new System.Windows.Forms.Label();
            this.lblPrimaryCapacity = new EVTADOR.Revolution.Library.GradientLabel();
            this.lstPriUnits = new System.Windows.Forms.ListBox();
            this.lstPriDspDiv = new System.Windows.Forms.ListBox();
            this.lstPriDecPoint = new System.Windows.Forms.ListBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.TabPage5 = new System.Windows.Forms.TabPage();
            this.range2CapacityTextBox = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.secondaryUnitsList = new System.Windows.Forms.ListBox();
            this.secondaryDisplayDivisionList = new System.Windows.Forms.ListBox();
            this.secondaryDecimalPointList = new System.Windows.Forms.ListBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.range3CapacityTextBox = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.tertiaryDisplayDivisionList = new System.Windows.Forms.ListBox();
            this.tertiaryDecimalPointList = new System.Windows.Forms.ListBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.zeroReference = new System.Windows.Forms.TextBox();
            this.label66 = new System.Windows.Forms.Label();
            this.linearPanel = new System.Windows.Forms.Panel();
            this.label42 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.seperatorLine1 = new EVTADOR.Revolution.Library.SeparatorLine();
            this.linWeight5 = new System.Windows.Forms.TextBox();
            this.linCount5 = new System.Windows.Forms.TextBox();
            this.linWeight4 = new System.Windows.Forms.TextBox();
            this.linCount4 = new System.Windows.Forms.TextBox();
            this.linWeight3 = new System.Windows.Forms.TextBox();
            this.linCount3 = new System.Windows.Forms.TextBox();
            this.linWeight2 = new System.Windows.Forms.TextBox();
            this.linCount2 = new System.Windows.Forms.TextBox();
            this.linCount1 = new System.Windows.Forms.TextBox();
            this.linWeight1 = new System.Windows.Forms.TextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.wVal = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.wSpan = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.wZero = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.tabPanel.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.TabPage3.SuspendLayout();
            this.TabPage2.SuspendLayout();
            this.tabFormatting.SuspendLayout();
            this.TabPage4.SuspendLayout();
            this.TabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.linearPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
            this.ErrorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("ErrorProvider1.Icon")));
            // 
            // Panel1
            // 
            this.Panel1.Controls.Add(this.lblTitle);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(656, 36);
            this.Panel1.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(656, 32);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = " Scale";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Panel2
            // 
            this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel2.Controls.Add(this.tabPanel);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.Location = new System.Drawing.Point(0, 36);
            this.Panel2.Name = "Panel2";
            this.Panel2.Padding = new System.Windows.Forms.Padding(4);
            this.Panel2.Size = new System.Drawing.Size(656, 444);
            this.Panel2.TabIndex = 1;
            // 
            // tabPanel
            // 
            this.tabPanel.AutoScroll = true;
            this.tabPanel.Controls.Add(this.tabSections);
            this.tabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPanel.Location = new System.Drawing.Point(4, 4);
            this.tabPanel.Name = "tabPanel";
            this.tabPanel.Size = new System.Drawing.Size(644, 432);
            this.tabPanel.TabIndex = 7;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.TabPage1);
            this.tabSections.Controls.Add(this.TabPage3);
            this.tabSections.Controls.Add(this.TabPage2);
            this.tabSections.Controls.Add(this.tabPage8);
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(0, 0);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(484, 420);
            this.tabSections.TabIndex = 4;
            // 
            // TabPage1
            // 
            this.TabPage1.BackColor = System.Drawing.Color.Transparent;
            this.TabPage1.Controls.Add(this.splitList);
            this.TabPage1.Controls.Add(this.label18);
            this.TabPage1.Controls.Add(this.zeroThresholdTextBox);
            this.TabPage1.Controls.Add(this.label8);
            this.TabPage1.Controls.Add(this.powerUpModeList);
            this.TabPage1.Controls.Add(this.label24);
            this.TabPage1.Controls.Add(this.tareFunctionList);
            this.TabPage1.Controls.Add(this.label23);
            this.TabPage1.Controls.Add(this.accumulator);
            this.TabPage1.Controls.Add(this.standstillTime);
            this.TabPage1.Controls.Add(this.label11);
            this.TabPage1.Controls.Add(this.motionBand);
            this.TabPage1.Controls.Add(this.zeroRange);
            this.TabPage1.Controls.Add(this.zeroTrackBand);
            this.TabPage1.Controls.Add(this.lstOverload);
            this.TabPage1.Controls.Add(this.txtGraduations);
            this.TabPage1.Controls.Add(this.Label4);
            this.TabPage1.Controls.Add(this.Label12);
            this.TabPage1.Controls.Add(this.Label13);
            this.TabPage1.Controls.Add(this.Label14);
            this.TabPage1.Controls.Add(this.Label16);
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new System.Drawing.Size(476, 394);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "General";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // splitList
            // 
            this.splitList.Location = new System.Drawing.Point(264, 287);
            this.splitList.Name = "splitList";
            this.splitList.Size = new System.Drawing.Size(184, 56);
            this.splitList.TabIndex = 20;
            this.splitList.SelectedIndexChanged += new System.EventHandler(this.splitList_SelectedIndexChanged);
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label18.Location = new System.Drawing.Point(264, 271);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(184, 16);
            this.label18.TabIndex = 19;
            this.label18.Text = "Multi-Range/Multi-Interval";
            // 
            // zeroThresholdTextBox
            // 
            this.zeroThresholdTextBox.Location = new System.Drawing.Point(21, 303);
            this.zeroThresholdTextBox.MaxLength = 7;
            this.zeroThresholdTextBox.Name = "zeroThresholdTextBox";
            this.zeroThresholdTextBox.Size = new System.Drawing.Size(184, 21);
            this.zeroThresholdTextBox.TabIndex = 12;
            this.zeroThresholdTextBox.TextChanged += new System.EventHandler(this.zeroThresholdTextBox_TextChanged);
            this.zeroThresholdTextBox.Leave += new System.EventHandler(this.zeroThresholdTextBox_Leave);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label8.Location = new System.Drawing.Point(21, 287);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(184, 16);
            this.label8.TabIndex = 11;
            this.label8.Text = "Zero Threshold";
            // 
            // powerUpModeList
            // 
            this.powerUpModeList.Location = new System.Drawing.Point(264, 202);
            this.powerUpModeList.Name = "powerUpModeList";
            this.powerUpModeList.Size = new System.Drawing.Size(184, 56);
            this.powerUpModeList.TabIndex = 18;
            this.powerUpModeList.SelectedIndexChanged += new System.EventHandler(this.powerUpModeList_SelectedIndexChanged);
            // 
            // label24
            // 
            this.label24.BackColor = System.Drawing.Color.Transparent;
            this.label24.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label24.Location = new System.Drawing.Point(264, 186);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(184, 16);
            this.label24.TabIndex = 17;
            this.label24.Text = "Power Up Mode";
            // 
            // tareFunctionList
            // 
            this.tareFunctionList.Location = new System.Drawing.Point(264, 117);
            this.tareFunctionList.Name = "tareFunctionList";
            this.tareFunctionList.Size = new System.Drawing.Size(184, 56);
            this.tareFunctionList.TabIndex = 16;
            this.tareFunctionList.SelectedIndexChanged += new System.EventHandler(this.tareFunctionList_SelectedIndexChanged);
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label23.Location = new System.Drawing.Point(264, 101);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(184, 16);
            this.label23.TabIndex = 15;
            this.label23.Text = "Tare Function";
            // 
            // accumulator
            // 
            this.accumulator.BackColor = System.Drawing.Color.Transparent;
            this.accumulator.Location = new System.Drawing.Point(24, 256);
            this.accumulator.Name = "accumulator";
            this.accumulator.Size = new System.Drawing.Size(184, 16);
            this.accumulator.TabIndex = 10;
            this.accumulator.Text = "Accumulator";
            this.accumulator.UseVisualStyleBackColor = false;
            this.accumulator.CheckedChanged += new System.EventHandler(this.accumulator_CheckedChanged);
            // 
            // standstillTime
            // 
            this.standstillTime.Location = new System.Drawing.Point(24, 224);
            this.standstillTime.Name = "standstillTime";
            this.standstillTime.Size = new System.Drawing.Size(184, 21);
            this.standstillTime.TabIndex = 9;
            this.standstillTime.TextChanged += new System.EventHandler(this.standstillTime_TextChanged);
            this.standstillTime.Leave += new System.EventHandler(this.standstillTime_Leave);
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label11.Location = new System.Drawing.Point(24, 208);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(184, 16);
            this.label11.TabIndex = 8;
            this.label11.Text = "Standstill Time";
            // 
            // motionBand
            // 
            this.motionBand.Location = new System.Drawing.Point(24, 176);
            this.motionBand.Name = "motionBand";
            this.motionBand.Size = new System.Drawing.Size(184, 21);
            this.motionBand.TabIndex = 7;
            this.motionBand.TextChanged += new System.EventHandler(this.motionBand_TextChanged);
            this.motionBand.Leave += new System.EventHandler(this.motionBand_Leave);
            // 
            // zeroRange
            // 
            this.zeroRange.Location = new System.Drawing.Point(24, 128);
            this.zeroRange.Name = "zeroRange";
            this.zeroRange.Size = new System.Drawing.Size(184, 21);
            this.zeroRange.TabIndex = 5;
            this.zeroRange.TextChanged += new System.EventHandler(this.zeroRange_TextChanged);
            this.zeroRange.Leave += new System.EventHandler(this.zeroRange_Leave);
            // 
            // zeroTrackBand
            // 
            this.zeroTrackBand.Location = new System.Drawing.Point(24, 80);
            this.zeroTrackBand.Name = "zeroTrackBand";
            this.zeroTrackBand.Size = new System.Drawing.Size(184, 21);
            this.zeroTrackBand.TabIndex = 3;
            this.zeroTrackBand.TextChanged += new System.EventHandler(this.zeroTrackBand_TextChanged);
            this.zeroTrackBand.Leave += new System.EventHandler(this.zeroTrackBand_Leave);
            // 
            // lstOverload
            // 
            this.lstOverload.Location = new System.Drawing.Point(264, 32);
            this.lstOverload.Name = "lstOverload";
            this.lstOverload.Size = new System.Drawing.Size(184, 56);
            this.lstOverload.TabIndex = 14;
            this.lstOverload.SelectedIndexChanged += new System.EventHandler(this.lstOverload_SelectedIndexChanged);
            // 
            // txtGraduations
            // 
            this.txtGraduations.Location = new System.Drawing.Point(24, 32);
            this.txtGraduations.MaxLength = 7;
            this.txtGraduations.Name = "txtGraduations";
            this.txtGraduations.Size = new System.Drawing.Size(184, 21);
            this.txtGraduations.TabIndex = 1;
            this.txtGraduations.TextChanged += new System.EventHandler(this.txtGraduations_TextChanged);
            this.txtGraduations.Leave += new System.EventHandler(this.txtGraduations_Leave);
            // 
            // Label4
            // 
            this.Label4.BackColor = System.Drawing.Color.Transparent;
            this.Label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label4.Location = new System.Drawing.Point(264, 16);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(184, 16);
            this.Label4.TabIndex = 13;
            this.Label4.Text = "&Overload Range";
            // 
            // Label12
            // 
            this.Label12.BackColor = System.Drawing.Color.Transparent;
            this.Label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label12.Location = new System.Drawing.Point(24, 112);
            this.Label12.Name = "Label12";
            this.Label12.Size = new System.Drawing.Size(184, 16);
            this.Label12.TabIndex = 4;
            this.Label12.Text = "&Zero Range";
            // 
            // Label13
            // 
            this.Label13.BackColor = System.Drawing.Color.Transparent;
            this.Label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label13.Location = new System.Drawing.Point(24, 16);
            this.Label13.Name = "Label13";
            this.Label13.Size = new System.Drawing.Size(184, 16);
            this.Label13.TabIndex = 0;
            this.Label13.Text = "&Graduations";
            // 
            // Label14
            // 
            this.Label14.BackColor = System.Drawing.Color.Transparent;
            this.Label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label14.Location = new System.Drawing.Point(24, 160);
            this.Label14.Name = "Label14";
            this.Label14.Size = new System.Drawing.Size(184, 16);
            this.Label14.TabIndex = 6;
            this.Label14.Text = "&Motion Band";
            // 
            // Label16
            // 
            this.Label16.BackColor = System.Drawing.Color.Transparent;
            this.Label16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label16.Location = new System.Drawing.Point(24, 64);
            this.Label16.Name = "Label16";
            this.Label16.Size = new System.Drawing.Size(184, 16);
            this.Label16.TabIndex = 2;
            this.Label16.Text = "Zero Track &Band";
            // 
            // TabPage3
            // 
            this.TabPage3.BackColor = System.Drawing.Color.Transparent;
            this.TabPage3.Controls.Add(this.filterThresholdRangeLabel);
            this.TabPage3.Controls.Add(this.filterThresholdTextBox);
            this.TabPage3.Controls.Add(this.displayRateList);
            this.TabPage3.Controls.Add(this.label7);
            this.TabPage3.Controls.Add(this.label37);
            this.TabPage3.Controls.Add(this.sampleRateList);
            this.TabPage3.Controls.Add(this.label36);
            this.TabPage3.Controls.Add(this.digitalFilterSensitivityList);
            this.TabPage3.Controls.Add(this.label35);
            this.TabPage3.Location = new System.Drawing.Point(4, 22);
            this.TabPage3.Name = "TabPage3";
            this.TabPage3.Size = new System.Drawing.Size(476, 394);
            this.TabPage3.TabIndex = 2;
            this.TabPage3.Text = "Filtering";
            this.TabPage3.UseVisualStyleBackColor = true;
            this.TabPage3.Visible = false;
            // 
            // filterThresholdRangeLabel
            // 
            this.filterThresholdRangeLabel.AutoSize = true;
            this.filterThresholdRangeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.filterThresholdRangeLabel.Location = new System.Drawing.Point(264, 59);
            this.filterThresholdRangeLabel.Name = "filterThresholdRangeLabel";
            this.filterThresholdRangeLabel.Size = new System.Drawing.Size(41, 13);
            this.filterThresholdRangeLabel.TabIndex = 17;
            this.filterThresholdRangeLabel.Text = "label19";
            // 
            // filterThresholdTextBox
            // 
            this.filterThresholdTextBox.Location = new System.Drawing.Point(264, 35);
            this.filterThresholdTextBox.Name = "filterThresholdTextBox";
            this.filterThresholdTextBox.Size = new System.Drawing.Size(184, 21);
            this.filterThresholdTextBox.TabIndex = 16;
            this.filterThresholdTextBox.TextChanged += new System.EventHandler(this.filterThresholdTextBox_TextChanged);
            this.filterThresholdTextBox.Leave += new System.EventHandler(this.filterThresholdTextBox_Leave);
            // 
            // displayRateList
            // 
            this.displayRateList.Location = new System.Drawing.Point(264, 119);
            this.displayRateList.Name = "displayRateList";
            this.displayRateList.Size = new System.Drawing.Size(184, 108);
            this.displayRateList.TabIndex = 15;
            this.displayRateList.SelectedIndexChanged += new System.EventHandler(this.displayRateList_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label7.Location = new System.Drawing.Point(264, 103);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(184, 16);
            this.label7.TabIndex = 14;
            this.label7.Text = "Display Rate (100 ms intervals)";
            // 
            // label37
            // 
            this.label37.BackColor = System.Drawing.Color.Transparent;
            this.label37.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label37.Location = new System.Drawing.Point(261, 16);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(184, 16);
            this.label37.TabIndex = 10;
            this.label37.Text = "Digital Filter Threshold";
            // 
            // sampleRateList
            // 
            this.sampleRateList.Location = new System.Drawing.Point(24, 119);
            this.sampleRateList.Name = "sampleRateList";
            this.sampleRateList.Size = new System.Drawing.Size(184, 108);
            this.sampleRateList.TabIndex = 13;
            this.sampleRateList.SelectedIndexChanged += new System.EventHandler(this.sampleRateList_SelectedIndexChanged);
            // 
            // label36
            // 
            this.label36.BackColor = System.Drawing.Color.Transparent;
            this.label36.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label36.Location = new System.Drawing.Point(24, 103);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(184, 16);
            this.label36.TabIndex = 12;
            this.label36.Text = "Sample Rate";
            // 
            // digitalFilterSensitivityList
            // 
            this.digitalFilterSensitivityList.Location = new System.Drawing.Point(27, 35);
            this.digitalFilterSensitivityList.Name = "digitalFilterSensitivityList";
            this.digitalFilterSensitivityList.Size = new System.Drawing.Size(184, 56);
            this.digitalFilterSensitivityList.TabIndex = 9;
            this.digitalFilterSensitivityList.SelectedIndexChanged += new System.EventHandler(this.digitalFilterSensitivityList_SelectedIndexChanged);
            // 
            // label35
            // 
            this.label35.BackColor = System.Drawing.Color.Transparent;
            this.label35.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label35.Location = new System.Drawing.Point(24, 16);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(184, 16);
            this.label35.TabIndex = 8;
            this.label35.Text = "Digital Filter Sensitivity";
            // 
            // TabPage2
            // 
            this.TabPage2.BackColor = System.Drawing.Color.Transparent;
            this.TabPage2.Controls.Add(this.tabFormatting);
            this.TabPage2.Location = new System.Drawing.Point(4, 22);
            this.TabPage2.Name = "TabPage2";
            this.TabPage2.Size = new System.Drawing.Size(476, 394);
            this.TabPage2.TabIndex = 1;
            this.TabPage2.Text = "Formatting";
            this.TabPage2.UseVisualStyleBackColor = true;
            this.TabPage2.Visible = false;
            // 
            // tabFormatting
            // 
            this.tabFormatting.Controls.Add(this.TabPage4);
            this.tabFormatting.Controls.Add(this.TabPage5);
            this.tabFormatting.Controls.Add(this.tabPage6);
            this.tabFormatting.ItemSize = new System.Drawing.Size(48, 18);
            this.tabFormatting.Location = new System.Drawing.Point(32, 24);
            this.tabFormatting.Name = "tabFormatting";
            this.tabFormatting.SelectedIndex = 0;
            this.tabFormatting.Size = new System.Drawing.Size(416, 344);
            this.tabFormatting.TabIndex = 0;
            // 
            // TabPage4
            // 
            this.TabPage4.BackColor = System.Drawing.Color.Transparent;
            this.TabPage4.Controls.Add(this.range1CapacityTextBox);
            this.TabPage4.Controls.Add(this.label19);
            this.TabPage4.Controls.Add(this.label20);
            this.TabPage4.Controls.Add(this.lblPrimaryGrads);
            this.TabPage4.Controls.Add(this.label9);
            this.TabPage4.Controls.Add(this.lblPrimaryCapacity);
            this.TabPage4.Controls.Add(this.lstPriUnits);
            this.TabPage4.Controls.Add(this.lstPriDspDiv);
            this.TabPage4.Controls.Add(this.lstPriDecPoint);
            this.TabPage4.Controls.Add(this.Label3);
            this.TabPage4.Controls.Add(this.Label2);
            this.TabPage4.Controls.Add(this.Label1);
            this.TabPage4.Location = new System.Drawing.Point(4, 22);
            this.TabPage4.Name = "TabPage4";
            this.TabPage4.Size = new System.Drawing.Size(408, 318);
            this.TabPage4.TabIndex = 0;
            this.TabPage4.Text = "Primary/Range 1";
            this.TabPage4.UseVisualStyleBackColor = true;
            this.TabPage4.Paint += new System.Windows.Forms.PaintEventHandler(this.PrimaryTab_Paint);
            // 
            // range1CapacityTextBox
            // 
            this.range1CapacityTextBox.Location = new System.Drawing.Point(224, 200);
            this.range1CapacityTextBox.MaxLength = 7;
            this.range1CapacityTextBox.Name = "range1CapacityTextBox";
            this.range1CapacityTextBox.Size = new System.Drawing.Size(152, 21);
            this.range1CapacityTextBox.TabIndex = 17;
            this.range1CapacityTextBox.TextChanged += new System.EventHandler(this.range1CapacityTextBox_TextChanged);
            this.range1CapacityTextBox.Leave += new System.EventHandler(this.range1CapacityTextBox_Leave);
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label19.Location = new System.Drawing.Point(224, 184);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(152, 16);
            this.label19.TabIndex = 16;
            this.label19.Text = "&Range 1 Capacity";
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label20.Location = new System.Drawing.Point(224, 24);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(54, 16);
            this.label20.TabIndex = 8;
            this.label20.Text = "Capacity:";
            // 
            // lblPrimaryGrads
            // 
            this.lblPrimaryGrads.BackColor = System.Drawing.Color.Transparent;
            this.lblPrimaryGrads.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblPrimaryGrads.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblPrimaryGrads.ColorRight = System.Drawing.SystemColors.Control;
            this.lblPrimaryGrads.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblPrimaryGrads.EnableColorBorder = true;
            this.lblPrimaryGrads.EnableGradient = true;
            this.lblPrimaryGrads.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPrimaryGrads.Location = new System.Drawing.Point(104, 20);
            this.lblPrimaryGrads.Name = "lblPrimaryGrads";
            this.lblPrimaryGrads.Size = new System.Drawing.Size(80, 21);
            this.lblPrimaryGrads.TabIndex = 7;
            this.lblPrimaryGrads.Text = "10000";
            this.lblPrimaryGrads.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label9.Location = new System.Drawing.Point(32, 24);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(68, 16);
            this.label9.TabIndex = 6;
            this.label9.Text = "Graduations:";
            // 
            // lblPrimaryCapacity
            // 
            this.lblPrimaryCapacity.BackColor = System.Drawing.Color.Transparent;
            this.lblPrimaryCapacity.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblPrimaryCapacity.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblPrimaryCapacity.ColorRight = System.Drawing.SystemColors.Control;
            this.lblPrimaryCapacity.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblPrimaryCapacity.EnableColorBorder = true;
            this.lblPrimaryCapacity.EnableGradient = true;
            this.lblPrimaryCapacity.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPrimaryCapacity.Location = new System.Drawing.Point(284, 20);
            this.lblPrimaryCapacity.Name = "lblPrimaryCapacity";
            this.lblPrimaryCapacity.Size = new System.Drawing.Size(92, 21);
            this.lblPrimaryCapacity.TabIndex = 9;
            this.lblPrimaryCapacity.Text = "10000";
            this.lblPrimaryCapacity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lstPriUnits
            // 
            this.lstPriUnits.Location = new System.Drawing.Point(224, 72);
            this.lstPriUnits.Name = "lstPriUnits";
            this.lstPriUnits.Size = new System.Drawing.Size(152, 69);
            this.lstPriUnits.TabIndex = 15;
            this.lstPriUnits.SelectedIndexChanged += new System.EventHandler(this.lstPriUnits_SelectedIndexChanged);
            // 
            // lstPriDspDiv
            // 
            this.lstPriDspDiv.Location = new System.Drawing.Point(32, 200);
            this.lstPriDspDiv.Name = "lstPriDspDiv";
            this.lstPriDspDiv.Size = new System.Drawing.Size(152, 56);
            this.lstPriDspDiv.TabIndex = 7;
            this.lstPriDspDiv.SelectedIndexChanged += new System.EventHandler(this.lstPriDspDiv_SelectedIndexChanged);
            // 
            // lstPriDecPoint
            // 
            this.lstPriDecPoint.Location = new System.Drawing.Point(32, 72);
            this.lstPriDecPoint.Name = "lstPriDecPoint";
            this.lstPriDecPoint.Size = new System.Drawing.Size(152, 95);
            this.lstPriDecPoint.TabIndex = 2;
            this.lstPriDecPoint.SelectedIndexChanged += new System.EventHandler(this.lstPriDecPoint_SelectedIndexChanged);
            // 
            // Label3
            // 
            this.Label3.BackColor = System.Drawing.Color.Transparent;
            this.Label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label3.Location = new System.Drawing.Point(224, 56);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(152, 16);
            this.Label3.TabIndex = 4;
            this.Label3.Text = "&Units";
            // 
            // Label2
            // 
            this.Label2.BackColor = System.Drawing.Color.Transparent;
            this.Label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label2.Location = new System.Drawing.Point(32, 184);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(152, 16);
            this.Label2.TabIndex = 2;
            this.Label2.Text = "&Display Division";
            // 
            // Label1
            // 
            this.Label1.BackColor = System.Drawing.Color.Transparent;
            this.Label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label1.Location = new System.Drawing.Point(32, 56);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(152, 16);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "Decimal &Point";
            // 
            // TabPage5
            // 
            this.TabPage5.BackColor = System.Drawing.Color.Transparent;
            this.TabPage5.Controls.Add(this.range2CapacityTextBox);
            this.TabPage5.Controls.Add(this.label21);
            this.TabPage5.Controls.Add(this.secondaryUnitsList);
            this.TabPage5.Controls.Add(this.secondaryDisplayDivisionList);
            this.TabPage5.Controls.Add(this.secondaryDecimalPointList);
            this.TabPage5.Controls.Add(this.label5);
            this.TabPage5.Controls.Add(this.label6);
            this.TabPage5.Controls.Add(this.label10);
            this.TabPage5.Location = new System.Drawing.Point(4, 22);
            this.TabPage5.Name = "TabPage5";
            this.TabPage5.Size = new System.Drawing.Size(408, 318);
            this.TabPage5.TabIndex = 1;
            this.TabPage5.Text = "Secondary/Range 2";
            this.TabPage5.UseVisualStyleBackColor = true;
            this.TabPage5.Visible = false;
            // 
            // range2CapacityTextBox
            // 
            this.range2CapacityTextBox.Location = new System.Drawing.Point(224, 200);
            this.range2CapacityTextBox.MaxLength = 7;
            this.range2CapacityTextBox.Name = "range2CapacityTextBox";
            this.range2CapacityTextBox.Size = new System.Drawing.Size(152, 21);
            this.range2CapacityTextBox.TabIndex = 23;
            this.range2CapacityTextBox.TextChanged += new System.EventHandler(this.range2CapacityTextBox_TextChanged);
            this.range2CapacityTextBox.Leave += new System.EventHandler(this.range2CapacityTextBox_Leave);
            // 
            // label21
            // 
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label21.Location = new System.Drawing.Point(224, 184);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(152, 16);
            this.label21.TabIndex = 22;
            this.label21.Text = "&Range 2 Capacity";
            // 
            // secondaryUnitsList
            // 
            this.secondaryUnitsList.Location = new System.Drawing.Point(224, 72);
            this.secondaryUnitsList.Name = "secondaryUnitsList";
            this.secondaryUnitsList.Size = new System.Drawing.Size(152, 69);
            this.secondaryUnitsList.TabIndex = 21;
            this.secondaryUnitsList.SelectedIndexChanged += new System.EventHandler(this.secondaryUnitsList_SelectedIndexChanged);
            // 
            // secondaryDisplayDivisionList
            // 
            this.secondaryDisplayDivisionList.Location = new System.Drawing.Point(32, 200);
            this.secondaryDisplayDivisionList.Name = "secondaryDisplayDivisionList";
            this.secondaryDisplayDivisionList.Size = new System.Drawing.Size(152, 56);
            this.secondaryDisplayDivisionList.TabIndex = 20;
            this.secondaryDisplayDivisionList.SelectedIndexChanged += new System.EventHandler(this.secondaryDisplayDivisionList_SelectedIndexChanged);
            // 
            // secondaryDecimalPointList
            // 
            this.secondaryDecimalPointList.Location = new System.Drawing.Point(32, 75);
            this.secondaryDecimalPointList.Name = "secondaryDecimalPointList";
            this.secondaryDecimalPointList.Size = new System.Drawing.Size(152, 95);
            this.secondaryDecimalPointList.TabIndex = 17;
            this.secondaryDecimalPointList.SelectedIndexChanged += new System.EventHandler(this.secondaryDecimalPointList_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(224, 56);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(152, 16);
            this.label5.TabIndex = 19;
            this.label5.Text = "&Units";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(32, 184);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(152, 16);
            this.label6.TabIndex = 18;
            this.label6.Text = "&Display Division";
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label10.Location = new System.Drawing.Point(32, 56);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(152, 16);
            this.label10.TabIndex = 16;
            this.label10.Text = "Decimal &Point";
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.range3CapacityTextBox);
            this.tabPage6.Controls.Add(this.label22);
            this.tabPage6.Controls.Add(this.tertiaryDisplayDivisionList);
            this.tabPage6.Controls.Add(this.tertiaryDecimalPointList);
            this.tabPage6.Controls.Add(this.label15);
            this.tabPage6.Controls.Add(this.label17);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(408, 318);
            this.tabPage6.TabIndex = 2;
            this.tabPage6.Text = "Range 3";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // range3CapacityTextBox
            // 
            this.range3CapacityTextBox.Location = new System.Drawing.Point(224, 200);
            this.range3CapacityTextBox.MaxLength = 7;
            this.range3CapacityTextBox.Name = "range3CapacityTextBox";
            this.range3CapacityTextBox.Size = new System.Drawing.Size(152, 21);
            this.range3CapacityTextBox.TabIndex = 26;
            this.range3CapacityTextBox.TextChanged += new System.EventHandler(this.range3CapacityTextBox_TextChanged);
            this.range3CapacityTextBox.Leave += new System.EventHandler(this.range3CapacityTextBox_Leave);
            // 
            // label22
            // 
            this.label22.BackColor = System.Drawing.Color.Transparent;
            this.label22.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label22.Location = new System.Drawing.Point(224, 184);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(152, 16);
            this.label22.TabIndex = 25;
            this.label22.Text = "&Range 3 Capacity";
            // 
            // tertiaryDisplayDivisionList
            // 
            this.tertiaryDisplayDivisionList.Location = new System.Drawing.Point(32, 200);
            this.tertiaryDisplayDivisionList.Name = "tertiaryDisplayDivisionList";
            this.tertiaryDisplayDivisionList.Size = new System.Drawing.Size(152, 56);
            this.tertiaryDisplayDivisionList.TabIndex = 24;
            this.tertiaryDisplayDivisionList.SelectedIndexChanged += new System.EventHandler(this.tertiaryDisplayDivisionList_SelectedIndexChanged);
            // 
            // tertiaryDecimalPointList
            // 
            this.tertiaryDecimalPointList.Location = new System.Drawing.Point(32, 75);
            this.tertiaryDecimalPointList.Name = "tertiaryDecimalPointList";
            this.tertiaryDecimalPointList.Size = new System.Drawing.Size(152, 95);
            this.tertiaryDecimalPointList.TabIndex = 22;
            this.tertiaryDecimalPointList.SelectedIndexChanged += new System.EventHandler(this.tertiaryDecimalPointList_SelectedIndexChanged);
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label15.Location = new System.Drawing.Point(32, 184);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(152, 16);
            this.label15.TabIndex = 23;
            this.label15.Text = "&Display Division";
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label17.Location = new System.Drawing.Point(32, 56);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(152, 16);
            this.label17.TabIndex = 21;
            this.label17.Text = "Decimal &Point";
            // 
            // tabPage8
            // 
            this.tabPage8.Controls.Add(this.zeroReference);
            this.tabPage8.Controls.Add(this.label66);
            this.tabPage8.Controls.Add(this.linearPanel);
            this.tabPage8.Controls.Add(this.wVal);
            this.tabPage8.Controls.Add(this.label40);
            this.tabPage8.Controls.Add(this.wSpan);
            this.tabPage8.Controls.Add(this.label39);
            this.tabPage8.Controls.Add(this.wZero);
            this.tabPage8.Controls.Add(this.label38);
            this.tabPage8.Location = new System.Drawing.Point(4, 22);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Size = new System.Drawing.Size(476, 394);
            this.tabPage8.TabIndex = 3;
            this.tabPage8.Text = "Calibration";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // zeroReference
            // 
            this.zeroReference.Location = new System.Drawing.Point(264, 80);
            this.zeroReference.Name = "zeroReference";
            this.zeroReference.ReadOnly = true;
            this.zeroReference.Size = new System.Drawing.Size(184, 21);
            this.zeroReference.TabIndex = 52;
            this.zeroReference.TextChanged += new System.EventHandler(this.zeroReference_TextChanged);
            this.zeroReference.Leave += new System.EventHandler(this.zeroReference_Leave);
            // 
            // label66
            // 
            this.label66.BackColor = System.Drawing.Color.Transparent;
            this.label66.Location = new System.Drawing.Point(264, 64);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(184, 16);
            this.label66.TabIndex = 51;
            this.label66.Text = "Zero Reference";
            // 
            // linearPanel
            // 
            this.linearPanel.BackColor = System.Drawing.Color.Transparent;
            this.linearPanel.Controls.Add(this.label42);
            this.linearPanel.Controls.Add(this.label41);
            this.linearPanel.Controls.Add(this.seperatorLine1);
            this.linearPanel.Controls.Add(this.linWeight5);
            this.linearPanel.Controls.Add(this.linCount5);
            this.linearPanel.Controls.Add(this.linWeight4);
            this.linearPanel.Controls.Add(this.linCount4);
            this.linearPanel.Controls.Add(this.linWeight3);
            this.linearPanel.Controls.Add(this.linCount3);
            this.linearPanel.Controls.Add(this.linWeight2);
            this.linearPanel.Controls.Add(this.linCount2);
            this.linearPanel.Controls.Add(this.linCount1);
            this.linearPanel.Controls.Add(this.linWeight1);
            this.linearPanel.Controls.Add(this.label49);
            this.linearPanel.Controls.Add(this.label48);
            this.linearPanel.Controls.Add(this.label47);
            this.linearPanel.Controls.Add(this.label46);
            this.linearPanel.Controls.Add(this.label45);
            this.linearPanel.Controls.Add(this.label44);
            this.linearPanel.Controls.Add(this.label43);
            this.linearPanel.Location = new System.Drawing.Point(8, 128);
            this.linearPanel.Name = "linearPanel";
            this.linearPanel.Size = new System.Drawing.Size(456, 216);
            this.linearPanel.TabIndex = 50;
            // 
            // label42
            // 
            this.label42.BackColor = System.Drawing.Color.Transparent;
            this.label42.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label42.Location = new System.Drawing.Point(24, 40);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(48, 16);
            this.label42.TabIndex = 31;
            this.label42.Text = "Points";
            // 
            // label41
            // 
            this.label41.BackColor = System.Drawing.Color.Transparent;
            this.label41.Location = new System.Drawing.Point(16, 8);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(112, 16);
            this.label41.TabIndex = 30;
            this.label41.Text = "Linear Calibration";
            // 
            // seperatorLine1
            // 
            this.seperatorLine1.BackColor = System.Drawing.Color.Transparent;
            this.seperatorLine1.Location = new System.Drawing.Point(152, 16);
            this.seperatorLine1.Name = "seperatorLine1";
            this.seperatorLine1.Size = new System.Drawing.Size(296, 8);
            this.seperatorLine1.TabIndex = 49;
            // 
            // linWeight5
            // 
            this.linWeight5.Location = new System.Drawing.Point(136, 168);
            this.linWeight5.Name = "linWeight5";
            this.linWeight5.ReadOnly = true;
            this.linWeight5.Size = new System.Drawing.Size(96, 21);
            this.linWeight5.TabIndex = 48;
            // 
            // linCount5
            // 
            this.linCount5.Location = new System.Drawing.Point(248, 168);
            this.linCount5.Name = "linCount5";
            this.linCount5.ReadOnly = true;
            this.linCount5.Size = new System.Drawing.Size(96, 21);
            this.linCount5.TabIndex = 47;
            // 
            // linWeight4
            // 
            this.linWeight4.Location = new System.Drawing.Point(136, 144);
            this.linWeight4.Name = "linWeight4";
            this.linWeight4.ReadOnly = true;
            this.linWeight4.Size = new System.Drawing.Size(96, 21);
            this.linWeight4.TabIndex = 46;
            // 
            // linCount4
            // 
            this.linCount4.Location = new System.Drawing.Point(248, 144);
            this.linCount4.Name = "linCount4";
            this.linCount4.ReadOnly = true;
            this.linCount4.Size = new System.Drawing.Size(96, 21);
            this.linCount4.TabIndex = 45;
            // 
            // linWeight3
            // 
            this.linWeight3.Location = new System.Drawing.Point(136, 120);
            this.linWeight3.Name = "linWeight3";
            this.linWeight3.ReadOnly = true;
            this.linWeight3.Size = new System.Drawing.Size(96, 21);
            this.linWeight3.TabIndex = 44;
            // 
            // linCount3
            // 
            this.linCount3.Location = new System.Drawing.Point(248, 120);
            this.linCount3.Name = "linCount3";
            this.linCount3.ReadOnly = true;
            this.linCount3.Size = new System.Drawing.Size(96, 21);
            this.linCount3.TabIndex = 43;
            // 
            // linWeight2
            // 
            this.linWeight2.Location = new System.Drawing.Point(136, 96);
            this.linWeight2.Name = "linWeight2";
            this.linWeight2.ReadOnly = true;
            this.linWeight2.Size = new System.Drawing.Size(96, 21);
            this.linWeight2.TabIndex = 42;
            // 
            // linCount2
            // 
            this.linCount2.Location = new System.Drawing.Point(248, 96);
            this.linCount2.Name = "linCount2";
            this.linCount2.ReadOnly = true;
            this.linCount2.Size = new System.Drawing.Size(96, 21);
            this.linCount2.TabIndex = 41;
            // 
            // linCount1
            // 
            this.linCount1.Location = new System.Drawing.Point(248, 72);
            this.linCount1.Name = "linCount1";
            this.linCount1.ReadOnly = true;
            this.linCount1.Size = new System.Drawing.Size(96, 21);
            this.linCount1.TabIndex = 40;
            // 
            // linWeight1
            // 
            this.linWeight1.Location = new System.Drawing.Point(136, 72);
            this.linWeight1.Name = "linWeight1";
            this.linWeight1.ReadOnly = true;
            this.linWeight1.Size = new System.Drawing.Size(96, 21);
            this.linWeight1.TabIndex = 39;
            // 
            // label49
            // 
            this.label49.BackColor = System.Drawing.Color.Transparent;
            this.label49.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label49.Location = new System.Drawing.Point(24, 168);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(48, 16);
            this.label49.TabIndex = 38;
            this.label49.Text = "5";
            this.label49.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label48
            // 
            this.label48.BackColor = System.Drawing.Color.Transparent;
            this.label48.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label48.Location = new System.Drawing.Point(24, 144);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(48, 16);
            this.label48.TabIndex = 37;
            this.label48.Text = "4";
            this.label48.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label47
            // 
            this.label47.BackColor = System.Drawing.Color.Transparent;
            this.label47.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label47.Location = new System.Drawing.Point(24, 120);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(48, 16);
            this.label47.TabIndex = 36;
            this.label47.Text = "3";
            this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label46
            // 
            this.label46.BackColor = System.Drawing.Color.Transparent;
            this.label46.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label46.Location = new System.Drawing.Point(24, 96);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(48, 16);
            this.label46.TabIndex = 35;
            this.label46.Text = "2";
            this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label45
            // 
            this.label45.BackColor = System.Drawing.Color.Transparent;
            this.label45.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label45.Location = new System.Drawing.Point(24, 72);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(48, 16);
            this.label45.TabIndex = 34;
            this.label45.Text = "1";
            this.label45.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label44
            // 
            this.label44.BackColor = System.Drawing.Color.Transparent;
            this.label44.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label44.Location = new System.Drawing.Point(248, 40);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(48, 16);
            this.label44.TabIndex = 33;
            this.label44.Text = "Count";
            // 
            // label43
            // 
            this.label43.BackColor = System.Drawing.Color.Transparent;
            this.label43.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label43.Location = new System.Drawing.Point(136, 40);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(48, 16);
            this.label43.TabIndex = 32;
            this.label43.Text = "Weight";
            // 
            // wVal
            // 
            this.wVal.Location = new System.Drawing.Point(24, 80);
            this.wVal.Name = "wVal";
            this.wVal.ReadOnly = true;
            this.wVal.Size = new System.Drawing.Size(184, 21);
            this.wVal.TabIndex = 29;
            this.wVal.TextChanged += new System.EventHandler(this.wVal_TextChanged);
            this.wVal.Leave += new System.EventHandler(this.wVal_Leave);
            // 
            // label40
            // 
            this.label40.BackColor = System.Drawing.Color.Transparent;
            this.label40.Location = new System.Drawing.Point(24, 64);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(184, 16);
            this.label40.TabIndex = 28;
            this.label40.Text = "Weight Value";
            // 
            // wSpan
            // 
            this.wSpan.Location = new System.Drawing.Point(264, 32);
            this.wSpan.Name = "wSpan";
            this.wSpan.ReadOnly = true;
            this.wSpan.Size = new System.Drawing.Size(184, 21);
            this.wSpan.TabIndex = 27;
            this.wSpan.TextChanged += new System.EventHandler(this.wSpan_TextChanged);
            this.wSpan.Leave += new System.EventHandler(this.wSpan_Leave);
            // 
            // label39
            // 
            this.label39.BackColor = System.Drawing.Color.Transparent;
            this.label39.Location = new System.Drawing.Point(264, 16);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(184, 16);
            this.label39.TabIndex = 26;
            this.label39.Text = "Weight Span";
            // 
            // wZero
            // 
            this.wZero.Location = new System.Drawing.Point(24, 32);
            this.wZero.Name = "wZero";
            this.wZero.ReadOnly = true;
            this.wZero.Size = new System.Drawing.Size(184, 21);
            this.wZero.TabIndex = 25;
            this.wZero.TextChanged += new System.EventHandler(this.wZero_TextChanged);
            this.wZero.Leave += new System.EventHandler(this.wZero_Leave);
            // 
            // label38
            // 
            this.label38.BackColor = System.Drawing.Color.Transparent;
            this.label38.Location = new System.Drawing.Point(24, 16);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(184, 16);
            this.label38.TabIndex = 0;
            this.label38.Text = "Weight Zero";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            // 
            // ScalesControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Name = "ScalesControl";
            this.Size = new System.Drawing.Size(656, 480);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.tabPanel.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.TabPage1.PerformLayout();
            this.TabPage3.ResumeLayout(false);
            this.TabPage3.PerformLayout();
            this.TabPage2.ResumeLayout(false);
            this.tabFormatting.ResumeLayout(false);
            this.TabPage4.ResumeLayout(false);
            this.TabPage4.PerformLayout();
            this.TabPage5.ResumeLayout(false);
            this.TabPage5.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.tabPage8.ResumeLayout(false);
            this.tabPage8.PerformLayout();
            this.linearPanel.ResumeLayout(false);
            this.linearPanel.PerformLayout();
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Removing the handler with a new delegate instance works because delegates compare equal
        /// by target and method. Without it, m_Settings would keep calling SettingsChanged on this
        /// disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }
}
