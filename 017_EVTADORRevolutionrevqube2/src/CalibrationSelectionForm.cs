// From 073_EVTADORRevolutionrev1280v307cyle/src/CalibrationSelectionForm.cs, namespace renamed.
using System;
using System.Windows.Forms;

namespace EVTADOR.Revolution.revqube2
{
    public partial class CalibrationSelectionForm : Form
    {
        /// <summary>
        /// Holds the choice made by whichever button was clicked. It stays at the enum's default
        /// value until one of the button handlers sets it, and it is read back through
        /// CalibrationSelection.
        /// </summary>
        CalSelection m_calSelection;

        public CalibrationSelectionForm()
        {
            InitializeComponent();
        }

        private void uxCancel_Click(object sender, EventArgs e)
        {
            m_calSelection = CalSelection.None;
            // Setting DialogResult closes a modal dialog and becomes the value ShowDialog returns.
            // The selection is set to None first, so a caller that reads CalibrationSelection
            // after a cancel sees no choice.
            this.DialogResult = DialogResult.Cancel;
        }

        private void uxStandard_Click(object sender, EventArgs e)
        {
            m_calSelection = CalSelection.Standard;
            // OK closes the dialog. The caller then reads CalibrationSelection to tell which
            // calibration button was pressed.
            this.DialogResult = DialogResult.OK;
        }

        private void uxTempZero_Click(object sender, EventArgs e)
        {
            m_calSelection = CalSelection.TempZero;
            this.DialogResult = DialogResult.OK;
        }

        private void uxTheoretical_Click(object sender, EventArgs e)
        {
            m_calSelection = CalSelection.Theoretical;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Read-only result for the caller, meaningful once ShowDialog has returned.
        /// </summary>
        public CalSelection CalibrationSelection
        {
            get
            {
                return m_calSelection;
            }
        }
    }
}
