/*
 * Shows a list of error messages taken from a Stack given to the public constructor, one message
 * per row, with a Close button. The public constructor chains to the private one so the controls
 * exist before it fills lstErrors. It then pops every item, turns it into a string, strips its
 * line breaks and adds it as a row. The button's Click handler is attached by the btnClose
 * property setter when InitializeComponent assigns the button.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using log4net;
using Microsoft.VisualBasic.CompilerServices;

namespace EVTADOR.Revolution
{
    public class DisplayDownloadErrorsForm : Form
    {
        static readonly ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #region Windows Form Designer generated code
        /// <summary>
        /// Private, so the form can only be built through the Stack constructor, which runs this
        /// first.
        /// </summary>
        private DisplayDownloadErrorsForm() : base()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is released only on an explicit Dispose, not during
            // finalization; `is object` is a null test.
            if (disposing && components is object)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private IContainer components;

        private ListBox _lstErrors;

        private Button _btnClose;

        internal virtual ListBox lstErrors
        {
            get
            {
                return _lstErrors;
            }

            // Synchronized makes the setter lock on the form instance while it stores the control.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lstErrors = value;
            }
        }

        internal virtual Button btnClose
        {
            get
            {
                return _btnClose;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Moves the Click subscription from the old button to the new one, so swapping the
                // control never leaves a handler on a discarded button or attaches it twice.
                var withEventsField_btnClose = _btnClose;
                if (withEventsField_btnClose is object)
                {
                    withEventsField_btnClose.Click -= btnClose_Click;
                }

                _btnClose = value;
                if (_btnClose is object)
                {
                    _btnClose.Click += btnClose_Click;
                }
            }
        }

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayDownloadErrorsForm));
            lstErrors = new ListBox();
            btnClose = new Button();
            SuspendLayout();
            // 
            // lstErrors
            // 
            lstErrors.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
            lstErrors.IntegralHeight = false;
            lstErrors.Location = new System.Drawing.Point(0, 0);
            lstErrors.Name = "lstErrors";
            lstErrors.Size = new System.Drawing.Size(312, 232);
            lstErrors.TabIndex = 0;
            // 
            // btnClose
            // 
            btnClose.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            btnClose.ImeMode = ImeMode.NoControl;
            btnClose.Location = new System.Drawing.Point(208, 240);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(96, 32);
            btnClose.TabIndex = 1;
            btnClose.Text = "&Close";
            // 
            // DisplayDownloadErrorsForm
            // 
            AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            ClientSize = new System.Drawing.Size(312, 278);
            Controls.Add(btnClose);
            Controls.Add(lstErrors);
            Font = new System.Drawing.Font("Tahoma", 8.25f);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "DisplayDownloadErrorsForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Download Errors";
            ResumeLayout(false);
        }

        #endregion

        private void btnClose_Click(object sender, EventArgs e)
        {
            if (m_logger.IsInfoEnabled)
            {
                m_logger.Info("Entering btnClose_Click");
            }

            try
            {
                Close();
            }
            finally
            {
                if (m_logger.IsInfoEnabled)
                {
                    m_logger.Info("Exiting btnClose_Click");
                }
            }
        }

        public DisplayDownloadErrorsForm(Stack ErrorStack) : this()
        {
            if (m_logger.IsInfoEnabled)
            {
                m_logger.Info("Entering New");
            }

            try
            {
                // Pops until empty, so the caller's Stack is left empty and the newest entry is
                // listed first: pushing "a" then "b" shows b above a. A null stack throws here.
                while (ErrorStack.Count > 0)
                {
                    // Removing CR and LF keeps a multi-line message on one list row, e.g.
                    // "Line1\r\nLine2" becomes "Line1Line2".
                    lstErrors.Items.Add(Conversions.ToString(ErrorStack.Pop()).Replace("\n", "").Replace("\r", ""));
                }
            }
            finally
            {
                if (m_logger.IsInfoEnabled)
                {
                    m_logger.Info("Exiting New");
                }
            }
        }
    }
}
