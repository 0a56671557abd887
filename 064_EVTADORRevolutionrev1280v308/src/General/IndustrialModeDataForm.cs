using System;
using System.Globalization;
using System.Linq;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v308.Base;

namespace EVTADOR.Revolution.rev1280.v308.General {
    /// <summary>
    /// Provides a user interface for the Indutrial Mode data class
    /// </summary>
    public partial class IndustrialModeDataForm : System.Windows.Forms.Form {
        private readonly IndustrialModeData m_industrialSettings;
        private          bool               m_isLoading;

        /// <summary>
        /// Initializes a new instance of the <see cref="IndustrialModeDataForm"/> class.
        /// </summary>
        /// <param name="indicator">The <see cref="EVTADOR.Revolution.rev1280.v308.Indicator"/> system object.</param>
        public IndustrialModeDataForm( Indicator indicator ) {
            // Controls must exist and the settings must be assigned before the lists and data are
            // loaded into them.
            this.InitializeComponent();
            m_industrialSettings = indicator.GeneralFeatures.IndustrialModeSettings;
            this.LoadLists();
            this.LoadData();
        }

        /// <summary>
        /// Fills the controls from the current settings. The load flag is raised so the change
        /// events fired by these assignments don't write the same values back into the settings.
        /// </summary>
        private void LoadData() {
            m_isLoading = true;

            // FindStringExact returns -1 when the stored text matches no list item, and that index
            // leaves the combo box with no selection rather than throwing. The lists must already
            // be filled by LoadLists, or every lookup gives -1.
            auditAgency.SelectedIndex = auditAgency.FindStringExact( m_industrialSettings["AUDAGNCY"].ToString() );
            snapshot.SelectedIndex    = snapshot.FindStringExact( m_industrialSettings["REG.SNPSHOT"].ToString() );
            mtare.SelectedIndex       = mtare.FindStringExact( m_industrialSettings["REG.MTARE"].ToString() );
            // Written with the current culture so that the int.Parse in underloadLimit_TextChanged
            // reads it back in the same format.
            underloadLimit.Text       = m_industrialSettings["REG.UNDERLOAD"].ToString( CultureInfo.CurrentCulture );
            zeroBaseList.SelectedIndex = zeroBaseList.FindStringExact( m_industrialSettings["REG.OVRBASE"].ToString() );

            // The comparison ignores case, so "yes" or "Yes" also checks the box. Any other stored
            // text, including "NO", leaves it unchecked.
            checkBox_ZTARE.Checked  = String.Compare( m_industrialSettings["REG.ZTARE"].ToString() ,  "YES", true, CultureInfo.InvariantCulture ) == 0;
            checkBox_KTARE.Checked  = String.Compare( m_industrialSettings["REG.KTARE"].ToString() ,  "YES", true, CultureInfo.InvariantCulture ) == 0;
            checkBox_NTARE.Checked  = String.Compare( m_industrialSettings["REG.NTARE"].ToString() ,  "YES", true, CultureInfo.InvariantCulture ) == 0;
            checkBox_CTARE.Checked  = String.Compare( m_industrialSettings["REG.CTARE"].ToString() ,  "YES", true, CultureInfo.InvariantCulture ) == 0;
            checkBox_NEGTOTAL.Checked  = String.Compare( m_industrialSettings["REG.NEGTOTAL"].ToString() ,  "YES", true, CultureInfo.InvariantCulture ) == 0;
            checkBox_PRTMOT.Checked = String.Compare( m_industrialSettings["REG.PRTMOT"].ToString(),        "YES", true, CultureInfo.InvariantCulture ) == 0;
            checkBox_PRINTPT.Checked = String.Compare( m_industrialSettings["REG.PRINTPT"].ToString(),      "YES", true, CultureInfo.InvariantCulture ) == 0;
            checkBox_AZTNET.Checked  = String.Compare( m_industrialSettings["REG.AZTNET"].ToString(),       "YES", true, CultureInfo.InvariantCulture ) == 0;
            checkBox_MANUALCLEARTARE.Checked  = String.Compare( m_industrialSettings["REG.MANUALCLEARTARE"].ToString(),  "YES", true, CultureInfo.InvariantCulture ) == 0;
            checkBox_TAREINMOTION.Checked = String.Compare( m_industrialSettings["REG.TAREINMOTION"].ToString(), "YES", true, CultureInfo.InvariantCulture ) == 0;
            checkBox_ZEROINMOTION.Checked = String.Compare( m_industrialSettings["REG.ZEROINMOTION"].ToString(), "YES", true, CultureInfo.InvariantCulture ) == 0;
            checkBox_DISPLAYCAPACITY.Checked  = String.Compare( m_industrialSettings["REG.DISPLAYCAPACITY"].ToString(),"YES", true, CultureInfo.InvariantCulture ) == 0;
            checkBox_DISPLAYCOUNTBY.Checked  = String.Compare( m_industrialSettings["REG.DISPLAYCOUNTBY"].ToString() , "YES" , true , CultureInfo.InvariantCulture) == 0;
            checkBox_RTARE.Checked  = String.Compare(m_industrialSettings["REG.RTARE"].ToString() , "YES" ,true , CultureInfo.InvariantCulture) == 0;
            checkBox_RKTARE.Checked  = String.Compare(m_industrialSettings["REG.RKTARE"].ToString(), "YES", true, CultureInfo.InvariantCulture) == 0;
            checkBox_HTARE.Checked  = String.Compare(m_industrialSettings["REG.HTARE"].ToString(), "YES", true, CultureInfo.InvariantCulture) == 0;
            checkBox_PRTHLD.Checked  = String.Compare(m_industrialSettings["REG.PRTHLD"].ToString(), "YES", true, CultureInfo.InvariantCulture) == 0;
            // This checkbox is bound to REG.SOURCEZT, not to a key matching its own name.
            checkBox_CHILDZT.Checked  = String.Compare(m_industrialSettings["REG.SOURCEZT"].ToString(), "YES", true, CultureInfo.InvariantCulture) == 0;

            m_isLoading = false;
        }

        /// <summary>
        /// Replaces the items of a list box or combo box with the human-readable choices of the
        /// command. Any other control type throws ApplicationException.
        /// </summary>
        private static void LoadList(
            System.Windows.Forms.ListControl       listControl,
            SerialCommandList command
        ) {
            if ( listControl is System.Windows.Forms.ListBox listBox ) {
                listBox.BeginUpdate();
                listBox.Items.Clear();
                listBox.Items.AddRange( command.ParameterList.HumanReadableArray.OfType<Object>().ToArray() );
                listBox.EndUpdate();
            } else if ( listControl is System.Windows.Forms.ComboBox comboBox ) {
                comboBox.BeginUpdate();
                comboBox.Items.Clear();
                comboBox.Items.AddRange( command.ParameterList.HumanReadableArray.OfType<Object>().ToArray() );
                comboBox.EndUpdate();
            }
            else {
                throw new ApplicationException( "Control type must be a list box or combo box" );
            }
        }

        /// <summary>
        /// Each of these four settings must be a SerialCommandList, or the cast throws
        /// InvalidCastException.
        /// </summary>
        private void LoadLists() {
            m_isLoading = true;

            LoadList( snapshot, (SerialCommandList)m_industrialSettings["REG.SNPSHOT"] );
            LoadList( mtare, (SerialCommandList)m_industrialSettings["REG.MTARE"] );
            LoadList( auditAgency,    (SerialCommandList)m_industrialSettings["AUDAGNCY"] );
            LoadList( zeroBaseList,   (SerialCommandList)m_industrialSettings["REG.OVRBASE"] );

            m_isLoading = false;
        }

        /// <summary>
        /// Handles the click event for the OK button.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">An <see cref="EventArgs"/> with arguments for the event.</param>
        private void okButton_Click( object sender , System.EventArgs e ) {
            // Closes the modal dialog. Nothing is committed here, because each control already
            // wrote its value into the settings when it changed.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Handles the click event for the reset to default button
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">An <see cref="EventArgs"/> with arguments for the event.</param>
        private void resetButton_Click( object sender , System.EventArgs e ) {
            ( (IReloadDefaults)m_industrialSettings ).ReloadDefaults();
            // Refreshes the controls after defaults are restored. LoadData raises the load flag,
            // so this refresh does not write back into the settings.
            this.LoadData();
        }

        /// <summary>
        /// Handles the selected index changed event for the snapshot combo box.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">An <see cref="EventArgs"/> with arguments for the event.</param>
        private void snapshot_SelectedIndexChanged( object sender , System.EventArgs e ) {
            if ( m_isLoading ) {
                return;
            }

            // Stores the displayed item text, which is the human-readable choice taken from the
            // parameter list.
            m_industrialSettings["REG.SNPSHOT"].Value = snapshot.Text;
        }

        /// <summary>
        /// Handles the leave event for the underload limit text box.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">An <see cref="EventArgs"/> with arguments for the event.</param>
        private void underloadLimit_Leave( object sender , EventArgs e ) {
            // Replaces whatever is typed with the last value the setting accepted. For example,
            // after "12a" is rejected, the box shows the earlier value again. The resulting
            // TextChanged parses that value and clears the error mark.
            underloadLimit.Text = m_industrialSettings["REG.UNDERLOAD"].ToString( CultureInfo.CurrentCulture );
        }

        /// <summary>
        /// Handles the text changed event for the underload limit text box.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">An <see cref="EventArgs"/> with arguments for the event.</param>
        private void underloadLimit_TextChanged( object sender , EventArgs e ) {
            // Runs on every keystroke, so typing "150" stores 1, then 15, then 150.
            if ( !m_isLoading ) {
                try {
                    // Uses NumberStyles.Integer under the current culture: a leading sign is
                    // accepted, but "1,000" or "" throws. On failure the setting keeps its
                    // previous value.
                    m_industrialSettings["REG.UNDERLOAD"].Value =
                        int.Parse( underloadLimit.Text , CultureInfo.CurrentCulture );
                    errorProvider1.SetError( (System.Windows.Forms.Control)sender , String.Empty );
                } catch ( Exception ex ) {
                    // Any exception, from parsing or from the assignment, is shown as an error
                    // mark next to the box rather than raised.
                    errorProvider1.SetError( (System.Windows.Forms.Control)sender , ex.Message );
                }
            }
        }

        /// <summary>
        /// Handles the selected index changed event for the zero base list control.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">An <see cref="EventArgs"/> with arguments for the event.</param>
        private void zeroBaseList_SelectedIndexChanged( object sender , EventArgs e ) {
            if ( !m_isLoading ) {
                m_industrialSettings["REG.OVRBASE"].Value = zeroBaseList.Text;
            }
        }

        /// <summary>
        /// Handles the selected index changed event for the audit agency list control.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">An <see cref="EventArgs"/> with arguments for the event.</param>
        private void auditAgency_SelectedIndexChanged( object sender , EventArgs e ) {
            if ( !m_isLoading ) {
                m_industrialSettings["AUDAGNCY"].Value = auditAgency.Text;
            }
        }

        /// <summary>
        /// Handles the selected index changed event for the mtare list control.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">An <see cref="EventArgs"/> with arguments for the event.</param>
        private void mtare_SelectedIndexChanged( object sender , EventArgs e ) {
            if ( !m_isLoading ) {
                m_industrialSettings["REG.MTARE"].Value = mtare.Text;
            }
        }

        /// <summary>
        /// Converts the checked state to "YES" or "NO" and stores what the parameter list's
        /// GetHumanReadable returns for that text. Skipped while loading, so filling the form does
        /// not overwrite the settings.
        /// </summary>
        private void SetCheckboxSetting(System.Windows.Forms.CheckBox checkBox, SerialCommandList command ) {
            if (!m_isLoading) {
                var yes = checkBox.Checked ? "YES" : "NO";
                command.Value = command.ParameterList.GetHumanReadable( yes );
            }
        }

        private void checkBox_PRTMOT_CheckedChanged( object sender, EventArgs e ) {
            SetCheckboxSetting( checkBox_PRTMOT , (SerialCommandList)m_industrialSettings["REG.PRTMOT"] );
        }

        private void checkBox_TAREINMOTION_CheckedChanged( object sender, EventArgs e ) {
            SetCheckboxSetting( checkBox_TAREINMOTION , (SerialCommandList)m_industrialSettings["REG.TAREINMOTION"] );
        }

        private void checkBox_ZEROINMOTION_CheckedChanged( object sender, EventArgs e ) {
            SetCheckboxSetting( checkBox_ZEROINMOTION , (SerialCommandList)m_industrialSettings["REG.ZEROINMOTION"] );
        }

        private void checkBox_ZTARE_CheckedChanged( object sender, EventArgs e ) {
            SetCheckboxSetting( checkBox_ZTARE , (SerialCommandList)m_industrialSettings["REG.ZTARE"] );
        }

        private void checkBox_NTARE_CheckedChanged( object sender , EventArgs e ) {
            SetCheckboxSetting( checkBox_NTARE, (SerialCommandList)m_industrialSettings["REG.NTARE"] );
        }

        private void checkBox_KTARE_CheckedChanged( object sender, EventArgs e ) {
            SetCheckboxSetting( checkBox_KTARE , (SerialCommandList)m_industrialSettings["REG.KTARE"] );
        }

        private void checkBox_MANUALCLEARTARE_CheckedChanged( object sender, EventArgs e ) {
            SetCheckboxSetting( checkBox_MANUALCLEARTARE , (SerialCommandList)m_industrialSettings["REG.MANUALCLEARTARE"] );
        }
        private void checkBox_NEGTOTAL_CheckedChanged( object sender , EventArgs e ) {
            SetCheckboxSetting( checkBox_NEGTOTAL , (SerialCommandList)m_industrialSettings["REG.NEGTOTAL"] );
        }

        private void checkBox_AZTNET_CheckedChanged( object sender, EventArgs e ) {
            SetCheckboxSetting( checkBox_AZTNET , (SerialCommandList)m_industrialSettings["REG.AZTNET"] );
        }

        private void checkBox_CTARE_CheckedChanged( object sender, EventArgs e ) {
            SetCheckboxSetting( checkBox_CTARE, (SerialCommandList)m_industrialSettings["REG.CTARE"] );
        }

        private void checkBox_PRINTPT_CheckedChanged( object sender, EventArgs e ) {
            SetCheckboxSetting( checkBox_PRINTPT , (SerialCommandList)m_industrialSettings["REG.PRINTPT"] );
        }

        private void checkBox_DISPLAYCAPACITY_CheckedChanged( object sender , EventArgs e ) {
            SetCheckboxSetting( checkBox_DISPLAYCAPACITY , (SerialCommandList)m_industrialSettings["REG.DISPLAYCAPACITY"] );
        }

        private void checkBox_DISPLAYCOUNTBY_CheckedChanged( object sender, EventArgs e ) {
            SetCheckboxSetting( checkBox_DISPLAYCOUNTBY, (SerialCommandList)m_industrialSettings["REG.DISPLAYCOUNTBY"] );
        }

        private void checkBox_RTARE_CheckedChanged( object sender, EventArgs e ) {
            SetCheckboxSetting( checkBox_RTARE, (SerialCommandList)m_industrialSettings["REG.RTARE"] );
        }

        private void checkBox_RKTARE_CheckedChanged( object sender, EventArgs e ) {
            SetCheckboxSetting( checkBox_RKTARE, (SerialCommandList)m_industrialSettings["REG.RKTARE"] );
        }

        private void checkBox_HTARE_CheckedChanged( object sender , EventArgs e ) {
            SetCheckboxSetting( checkBox_HTARE, (SerialCommandList)m_industrialSettings["REG.HTARE"] );
        }

        private void checkBox_PRTHLD_CheckedChanged( object sender, EventArgs e ) {
            SetCheckboxSetting(checkBox_PRTHLD, (SerialCommandList)m_industrialSettings["REG.PRTHLD"]);
        }

        private void checkBox_CHILDZT_CheckedChanged( object sender, EventArgs e ) {
            SetCheckboxSetting(checkBox_CHILDZT, (SerialCommandList)m_industrialSettings["REG.SOURCEZT"]);
        }
    }
}
