/*
 * Edits eight macro keys, each a caption and a data string, held in a MonitorMacroKeyCollection.
 * The constructor hooks Closing, builds the controls and then calls LoadMacros, which creates the
 * collection, makes index 0 current and checks the first radio button. Choosing a radio button
 * sets m_currentIndex and copies that entry into the two text boxes with m_isLoading raised, so
 * the TextChanged handlers do not write the loaded values back. Typing writes straight into the
 * current entry, and the collection's SaveKeys runs only from the Closing handler. The data box is
 * enabled only while the caption is non-empty.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using log4net;
using Microsoft.VisualBasic;

namespace EVTADOR.Revolution
{
    public class EditMacroKeysForm : Form
    {
        /// <summary>
        /// Per-class logger; every handler below logs entry and exit at Info level inside
        /// try/finally, so the exit line is written even when the body throws.
        /// </summary>
        static readonly ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Created in LoadMacros and edited in place; indexed by m_currentIndex from 0 to 7.
        /// </summary>
        private MonitorMacroKeyCollection m_Macros;
        /// <summary>
        /// Zero-based entry that the text boxes show and edit: optMacroN maps to N - 1, so
        /// optMacro5 gives 4.
        /// </summary>
        private int m_currentIndex;
        /// <summary>
        /// True only while LoadMacroData fills the text boxes, telling the TextChanged handlers to
        /// leave the collection alone.
        /// </summary>
        private bool m_isLoading;

        /// <summary>
        /// InitializeComponent must run before LoadMacros, which reads the text boxes and checks
        /// optMacro1. Closing is hooked first, so any close after construction saves.
        /// </summary>
        public EditMacroKeysForm() : base()
        {
            Closing += EditMacroKeysForm_Closing;
            InitializeComponent();
            LoadMacros();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Releases the components container, which owns ToolTip1, only on an explicit Dispose and
        /// not from finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components is object)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private IContainer components;

        private Label _Label2;

        private Label _Label3;

        private GroupBox _GroupBox1;

        private RadioButton _optMacro1;

        private Button _btnClose;

        private Button _btnHelp;

        private RadioButton _optMacro8;

        private RadioButton _optMacro7;

        private RadioButton _optMacro6;

        private RadioButton _optMacro5;

        private RadioButton _optMacro4;

        private RadioButton _optMacro3;

        private RadioButton _optMacro2;

        internal virtual Label Label2
        {
            get
            {
                return _Label2;
            }

            // Setters like this one only store the control; Synchronized makes each of them lock
            // on the form instance.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label2 = value;
            }
        }

        internal virtual Label Label3
        {
            get
            {
                return _Label3;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label3 = value;
            }
        }

        internal virtual GroupBox GroupBox1
        {
            get
            {
                return _GroupBox1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _GroupBox1 = value;
            }
        }

        internal virtual RadioButton optMacro1
        {
            get
            {
                return _optMacro1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // All eight radio button setters attach the same optMacro_CheckedChanged handler
                // and detach it from the button being replaced, so replacing a button never
                // doubles the handler.
                var withEventsField_optMacro1 = _optMacro1;
                if (withEventsField_optMacro1 is object)
                {
                    withEventsField_optMacro1.CheckedChanged -= optMacro_CheckedChanged;
                }

                _optMacro1 = value;
                if (_optMacro1 is object)
                {
                    _optMacro1.CheckedChanged += optMacro_CheckedChanged;
                }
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

        internal virtual Button btnHelp
        {
            get
            {
                return _btnHelp;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _btnHelp = value;
            }
        }

        internal virtual RadioButton optMacro8
        {
            get
            {
                return _optMacro8;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var withEventsField_optMacro8 = _optMacro8;
                if (withEventsField_optMacro8 is object)
                {
                    withEventsField_optMacro8.CheckedChanged -= optMacro_CheckedChanged;
                }

                _optMacro8 = value;
                if (_optMacro8 is object)
                {
                    _optMacro8.CheckedChanged += optMacro_CheckedChanged;
                }
            }
        }

        internal virtual RadioButton optMacro7
        {
            get
            {
                return _optMacro7;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var withEventsField_optMacro7 = _optMacro7;
                if (withEventsField_optMacro7 is object)
                {
                    withEventsField_optMacro7.CheckedChanged -= optMacro_CheckedChanged;
                }

                _optMacro7 = value;
                if (_optMacro7 is object)
                {
                    _optMacro7.CheckedChanged += optMacro_CheckedChanged;
                }
            }
        }

        internal virtual RadioButton optMacro6
        {
            get
            {
                return _optMacro6;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var withEventsField_optMacro6 = _optMacro6;
                if (withEventsField_optMacro6 is object)
                {
                    withEventsField_optMacro6.CheckedChanged -= optMacro_CheckedChanged;
                }

                _optMacro6 = value;
                if (_optMacro6 is object)
                {
                    _optMacro6.CheckedChanged += optMacro_CheckedChanged;
                }
            }
        }

        internal virtual RadioButton optMacro5
        {
            get
            {
                return _optMacro5;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var withEventsField_optMacro5 = _optMacro5;
                if (withEventsField_optMacro5 is object)
                {
                    withEventsField_optMacro5.CheckedChanged -= optMacro_CheckedChanged;
                }

                _optMacro5 = value;
                if (_optMacro5 is object)
                {
                    _optMacro5.CheckedChanged += optMacro_CheckedChanged;
                }
            }
        }

        internal virtual RadioButton optMacro4
        {
            get
            {
                return _optMacro4;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var withEventsField_optMacro4 = _optMacro4;
                if (withEventsField_optMacro4 is object)
                {
                    withEventsField_optMacro4.CheckedChanged -= optMacro_CheckedChanged;
                }

                _optMacro4 = value;
                if (_optMacro4 is object)
                {
                    _optMacro4.CheckedChanged += optMacro_CheckedChanged;
                }
            }
        }

        internal virtual RadioButton optMacro3
        {
            get
            {
                return _optMacro3;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var withEventsField_optMacro3 = _optMacro3;
                if (withEventsField_optMacro3 is object)
                {
                    withEventsField_optMacro3.CheckedChanged -= optMacro_CheckedChanged;
                }

                _optMacro3 = value;
                if (_optMacro3 is object)
                {
                    _optMacro3.CheckedChanged += optMacro_CheckedChanged;
                }
            }
        }

        internal virtual RadioButton optMacro2
        {
            get
            {
                return _optMacro2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var withEventsField_optMacro2 = _optMacro2;
                if (withEventsField_optMacro2 is object)
                {
                    withEventsField_optMacro2.CheckedChanged -= optMacro_CheckedChanged;
                }

                _optMacro2 = value;
                if (_optMacro2 is object)
                {
                    _optMacro2.CheckedChanged += optMacro_CheckedChanged;
                }
            }
        }

        private TextBox _txtMacroText;

        private TextBox _txtMacroData;

        internal virtual TextBox txtMacroText
        {
            get
            {
                return _txtMacroText;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // TextChanged is live from the moment InitializeComponent assigns the box, which
                // happens before m_Macros is created in LoadMacros.
                var withEventsField_txtMacroText = _txtMacroText;
                if (withEventsField_txtMacroText is object)
                {
                    withEventsField_txtMacroText.TextChanged -= txtMacroText_TextChanged;
                }

                _txtMacroText = value;
                if (_txtMacroText is object)
                {
                    _txtMacroText.TextChanged += txtMacroText_TextChanged;
                }
            }
        }

        internal virtual TextBox txtMacroData
        {
            get
            {
                return _txtMacroData;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var withEventsField_txtMacroData = _txtMacroData;
                if (withEventsField_txtMacroData is object)
                {
                    withEventsField_txtMacroData.TextChanged -= txtMacroData_TextChanged;
                }

                _txtMacroData = value;
                if (_txtMacroData is object)
                {
                    _txtMacroData.TextChanged += txtMacroData_TextChanged;
                }
            }
        }

        private ToolTip _ToolTip1;

        /// <summary>
        /// Holds the tooltip on the data box that explains entering control characters with a
        /// caret.
        /// </summary>
        internal virtual ToolTip ToolTip1
        {
            get
            {
                return _ToolTip1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ToolTip1 = value;
            }
        }

        /// <summary>
        /// Each control is assigned through its property, which is what wires the event handlers.
        /// The eight radio buttons share GroupBox1 as their container, so checking one clears the
        /// others. MaxLength limits the caption to 15 characters and the data to 40.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            components = new Container();
            Label2 = new Label();
            Label3 = new Label();
            txtMacroText = new TextBox();
            txtMacroData = new TextBox();
            btnClose = new Button();
            btnHelp = new Button();
            GroupBox1 = new GroupBox();
            optMacro8 = new RadioButton();
            optMacro7 = new RadioButton();
            optMacro6 = new RadioButton();
            optMacro5 = new RadioButton();
            optMacro4 = new RadioButton();
            optMacro3 = new RadioButton();
            optMacro2 = new RadioButton();
            optMacro1 = new RadioButton();
            ToolTip1 = new ToolTip(components);
            GroupBox1.SuspendLayout();
            SuspendLayout();
            //
            // Label2
            //
            Label2.ImeMode = ImeMode.NoControl;
            Label2.Location = new System.Drawing.Point(24, 72);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(120, 16);
            Label2.TabIndex = 9;
            Label2.Text = "Caption";
            //
            // Label3
            //
            Label3.ImeMode = ImeMode.NoControl;
            Label3.Location = new System.Drawing.Point(168, 72);
            Label3.Name = "Label3";
            Label3.Size = new System.Drawing.Size(216, 16);
            Label3.TabIndex = 10;
            Label3.Text = "Data";
            //
            // txtMacroText
            //
            txtMacroText.Location = new System.Drawing.Point(24, 88);
            txtMacroText.MaxLength = 15;
            txtMacroText.Name = "txtMacroText";
            txtMacroText.Size = new System.Drawing.Size(120, 21);
            txtMacroText.TabIndex = 11;
            txtMacroText.Text = "";
            //
            // txtMacroData
            //
            txtMacroData.Location = new System.Drawing.Point(168, 88);
            txtMacroData.MaxLength = 40;
            txtMacroData.Name = "txtMacroData";
            txtMacroData.Size = new System.Drawing.Size(216, 21);
            txtMacroData.TabIndex = 12;
            txtMacroData.Text = "";
            ToolTip1.SetToolTip(txtMacroData, "Control characters are entered by typing a caret (^) followed by the letter corresponding to the ASCII control code.");
            //
            // btnClose
            //
            btnClose.ImeMode = ImeMode.NoControl;
            btnClose.Location = new System.Drawing.Point(320, 128);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(88, 24);
            btnClose.TabIndex = 13;
            btnClose.Text = "&Close";
            //
            // btnHelp
            //
            btnHelp.ImeMode = ImeMode.NoControl;
            btnHelp.Location = new System.Drawing.Point(8, 128);
            btnHelp.Name = "btnHelp";
            btnHelp.Size = new System.Drawing.Size(88, 24);
            btnHelp.TabIndex = 14;
            btnHelp.Text = "&Help";
            //
            // GroupBox1
            //
            GroupBox1.Controls.Add(optMacro8);
            GroupBox1.Controls.Add(optMacro7);
            GroupBox1.Controls.Add(optMacro6);
            GroupBox1.Controls.Add(optMacro5);
            GroupBox1.Controls.Add(optMacro4);
            GroupBox1.Controls.Add(optMacro3);
            GroupBox1.Controls.Add(optMacro2);
            GroupBox1.Controls.Add(optMacro1);
            GroupBox1.FlatStyle = FlatStyle.System;
            GroupBox1.Location = new System.Drawing.Point(8, 8);
            GroupBox1.Name = "GroupBox1";
            GroupBox1.Size = new System.Drawing.Size(400, 56);
            GroupBox1.TabIndex = 15;
            GroupBox1.TabStop = false;
            GroupBox1.Text = "Macro Key";
            //
            // optMacro8
            //
            optMacro8.ImeMode = ImeMode.NoControl;
            optMacro8.Location = new System.Drawing.Point(352, 24);
            optMacro8.Name = "optMacro8";
            optMacro8.Size = new System.Drawing.Size(40, 16);
            optMacro8.TabIndex = 15;
            optMacro8.Text = "8";
            //
            // optMacro7
            //
            optMacro7.ImeMode = ImeMode.NoControl;
            optMacro7.Location = new System.Drawing.Point(304, 24);
            optMacro7.Name = "optMacro7";
            optMacro7.Size = new System.Drawing.Size(40, 16);
            optMacro7.TabIndex = 14;
            optMacro7.Text = "7";
            //
            // optMacro6
            //
            optMacro6.ImeMode = ImeMode.NoControl;
            optMacro6.Location = new System.Drawing.Point(256, 24);
            optMacro6.Name = "optMacro6";
            optMacro6.Size = new System.Drawing.Size(40, 16);
            optMacro6.TabIndex = 13;
            optMacro6.Text = "6";
            //
            // optMacro5
            //
            optMacro5.ImeMode = ImeMode.NoControl;
            optMacro5.Location = new System.Drawing.Point(208, 24);
            optMacro5.Name = "optMacro5";
            optMacro5.Size = new System.Drawing.Size(40, 16);
            optMacro5.TabIndex = 12;
            optMacro5.Text = "5";
            //
            // optMacro4
            //
            optMacro4.ImeMode = ImeMode.NoControl;
            optMacro4.Location = new System.Drawing.Point(160, 24);
            optMacro4.Name = "optMacro4";
            optMacro4.Size = new System.Drawing.Size(40, 16);
            optMacro4.TabIndex = 11;
            optMacro4.Text = "4";
            //
            // optMacro3
            //
            optMacro3.ImeMode = ImeMode.NoControl;
            optMacro3.Location = new System.Drawing.Point(112, 24);
            optMacro3.Name = "optMacro3";
            optMacro3.Size = new System.Drawing.Size(40, 16);
            optMacro3.TabIndex = 10;
            optMacro3.Text = "3";
            //
            // optMacro2
            //
            optMacro2.ImeMode = ImeMode.NoControl;
            optMacro2.Location = new System.Drawing.Point(64, 24);
            optMacro2.Name = "optMacro2";
            optMacro2.Size = new System.Drawing.Size(40, 16);
            optMacro2.TabIndex = 9;
            optMacro2.Text = "2";
            //
            // optMacro1
            //
            optMacro1.ImeMode = ImeMode.NoControl;
            optMacro1.Location = new System.Drawing.Point(16, 24);
            optMacro1.Name = "optMacro1";
            optMacro1.Size = new System.Drawing.Size(40, 16);
            optMacro1.TabIndex = 8;
            optMacro1.Text = "1";
            //
            // EditMacroKeysForm
            //
            AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            ClientSize = new System.Drawing.Size(418, 160);
            Controls.Add(GroupBox1);
            Controls.Add(btnHelp);
            Controls.Add(btnClose);
            Controls.Add(txtMacroData);
            Controls.Add(txtMacroText);
            Controls.Add(Label3);
            Controls.Add(Label2);
            Font = new System.Drawing.Font("Tahoma", 8.25f);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ImeMode = ImeMode.NoControl;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "EditMacroKeysForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Edit Macro Keys";
            GroupBox1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Copies entry Index into both boxes. Setting txtMacroText still runs its TextChanged
        /// handler, which updates txtMacroData.Enabled even though it skips the write-back, so a
        /// stored empty caption leaves the data box disabled.
        /// </summary>
        private void LoadMacroData(int Index)
        {
            if (m_logger.IsInfoEnabled)
            {
                m_logger.Info("Entering LoadMacroData");
            }

            try
            {
                m_isLoading = true;
                // The caption is loaded before the data, so the data box's Enabled state is
                // settled before its contents change.
                txtMacroText.Text = m_Macros[Index].KeyText;
                txtMacroData.Text = m_Macros[Index].KeyMacro;
                m_isLoading = false;
            }
            finally
            {
                if (m_logger.IsInfoEnabled)
                {
                    m_logger.Info("Exiting LoadMacroData");
                }
            }
        }

        private void LoadMacros()
        {
            if (m_logger.IsInfoEnabled)
            {
                m_logger.Info("Entering LoadMacros");
            }

            try
            {
                // Any entries come from the collection itself; this form only reads and edits
                // them.
                m_Macros = new MonitorMacroKeyCollection();
                m_currentIndex = 0;
                LoadMacroData(m_currentIndex);
                // Checking optMacro1 raises CheckedChanged, which reloads index 0 a second time.
                // The direct LoadMacroData call above still covers a button that is already
                // checked and so raises no event.
                optMacro1.Checked = true;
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
        /// Maps the sender to its index and reloads the boxes. Checked is not tested, so the button
        /// being cleared also raises this handler and reloads its own entry along the way.
        /// </summary>
        private void optMacro_CheckedChanged(object sender, EventArgs e)
        {
            if (m_logger.IsInfoEnabled)
            {
                m_logger.Info("Entering optMacro_CheckedChanged");
            }

            try
            {
                // Separate ifs rather than else-if; at most one matches because each sender is a
                // distinct button.
                if (ReferenceEquals(sender, optMacro1))
                {
                    m_currentIndex = 0;
                }

                if (ReferenceEquals(sender, optMacro2))
                {
                    m_currentIndex = 1;
                }

                if (ReferenceEquals(sender, optMacro3))
                {
                    m_currentIndex = 2;
                }

                if (ReferenceEquals(sender, optMacro4))
                {
                    m_currentIndex = 3;
                }

                if (ReferenceEquals(sender, optMacro5))
                {
                    m_currentIndex = 4;
                }

                if (ReferenceEquals(sender, optMacro6))
                {
                    m_currentIndex = 5;
                }

                if (ReferenceEquals(sender, optMacro7))
                {
                    m_currentIndex = 6;
                }

                if (ReferenceEquals(sender, optMacro8))
                {
                    m_currentIndex = 7;
                }

                // If the sender matches none of the eight buttons, the previous index is reloaded
                // unchanged.
                LoadMacroData(m_currentIndex);
            }
            finally
            {
                if (m_logger.IsInfoEnabled)
                {
                    m_logger.Info("Exiting optMacro_CheckedChanged");
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            if (m_logger.IsInfoEnabled)
            {
                m_logger.Info("Entering btnClose_Click");
            }

            try
            {
                // Close raises Closing, so this path also saves through EditMacroKeysForm_Closing.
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

        /// <summary>
        /// Runs on every close path, whether the Close button or the title bar. This handler never
        /// sets e.Cancel, so it does not stop the close, and any exception from SaveKeys propagates
        /// out of it.
        /// </summary>
        private void EditMacroKeysForm_Closing(object sender, CancelEventArgs e)
        {
            if (m_logger.IsInfoEnabled)
            {
                m_logger.Info("Entering EditMacroKeysForm_Closing");
            }

            try
            {
                m_Macros.SaveKeys();
            }
            finally
            {
                if (m_logger.IsInfoEnabled)
                {
                    m_logger.Info("Exiting EditMacroKeysForm_Closing");
                }
            }
        }

        private void txtMacroText_TextChanged(object sender, EventArgs e)
        {
            if (m_logger.IsInfoEnabled)
            {
                m_logger.Info("Entering txtMacroText_TextChanged");
            }

            try
            {
                // Skipped while loading, so switching keys does not copy the just-loaded caption
                // back into the collection as an edit.
                if (!m_isLoading)
                {
                    m_Macros[m_currentIndex].KeyText = txtMacroText.Text;
                }

                // Runs even while loading. Clearing the caption disables the data box but leaves
                // the stored data as it was; for example, caption "" with data "abc" keeps "abc".
                txtMacroData.Enabled = txtMacroText.Text.Length > 0;
            }
            finally
            {
                if (m_logger.IsInfoEnabled)
                {
                    m_logger.Info("Exiting txtMacroText_TextChanged");
                }
            }
        }

        private void txtMacroData_TextChanged(object sender, EventArgs e)
        {
            if (m_logger.IsInfoEnabled)
            {
                m_logger.Info("Entering txtMacroData_TextChanged");
            }

            try
            {
                // Like the caption handler, this writes only user edits, and it has no enable
                // logic.
                if (!m_isLoading)
                {
                    m_Macros[m_currentIndex].KeyMacro = txtMacroData.Text;
                }
            }
            finally
            {
                if (m_logger.IsInfoEnabled)
                {
                    m_logger.Info("Exiting txtMacroData_TextChanged");
                }
            }
        }
    }
}
