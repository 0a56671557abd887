/*
 * A tool window that shows a caller-supplied text in a docked rich text box and remembers its
 * position between runs. The constructor builds the controls, asks a FormPos to restore saved
 * bounds (centering the form as the fallback), and then fills the text. Closing the form, from
 * File > Close or the window frame, saves its bounds through the same FormPos.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.CompilerServices;
using FormPos = EVTADOR.Windows.Forms.FormPos;

namespace EVTADOR.Revolution.Updates
{
    internal partial class DetailsViewerForm : global::System.Windows.Forms.Form
    {
        private FormPos m_formPos;
        private ResourceManager m_Resources;

        public DetailsViewerForm(string DetailsText)
            : base()
        {
            // Subscribed first so that closing from the menu or from the window frame both store
            // the form's bounds.
            Closing += DetailsViewerForm_Closing;

            m_formPos = null;
            m_Resources = null;

            InitializeComponent();

            m_Resources = new ResourceManager(this.GetType());

            // Restoring must come after InitializeComponent, because it reads the form's Name and
            // size, which are set there. With UseDefault true, a form with no saved entry is still
            // placed at the default location, so the call reports success.
            m_formPos = new FormPos(this);
            if (!m_formPos.RestoreForm(true))
            {
                m_formPos.CenterForm();
            }

            // This is a plain Text assignment, so the string appears as written and is not parsed
            // as RTF.
            rtfDetails.Text = DetailsText;

            return;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer-owned components when there are any, then lets the base form
            // release its handle and controls.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Public Properties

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

        [AccessedThroughProperty("mnuFileClose")]
        private MenuItem _mnuFileClose;
        internal virtual MenuItem mnuFileClose
        {
            get
            {
                return _mnuFileClose;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Moves the Click subscription from the old item to the new one, so replacing the
                // item leaves no stale handler and no double call. The assignment in
                // InitializeComponent is what connects File > Close to mnuFileClose_Click.
                EventHandler handler = mnuFileClose_Click;
                MenuItem withEventsField = _mnuFileClose;
                if (withEventsField != null)
                {
                    withEventsField.Click -= handler;
                }
                _mnuFileClose = value;
                withEventsField = _mnuFileClose;
                if (withEventsField != null)
                {
                    withEventsField.Click += handler;
                }
            }
        }


        [AccessedThroughProperty("rtfDetails")]
        private RichTextBox _rtfDetails;
        internal virtual RichTextBox rtfDetails
        {
            get
            {
                return _rtfDetails;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _rtfDetails = value;
            }
        }

        /// <summary>
        /// Builds the File menu and the fill-docked text box. StartPosition is Manual so the
        /// location set by the constructor's restore is kept.
        /// </summary>
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            ResourceManager resources = new ResourceManager(typeof(DetailsViewerForm));
            MainMenu1 = new MainMenu();
            mnuFile = new MenuItem();
            mnuFileClose = new MenuItem();
            rtfDetails = new RichTextBox();
            SuspendLayout();
            //
            //MainMenu1
            //
            MainMenu1.MenuItems.AddRange(new MenuItem[] { mnuFile });
            //
            //mnuFile
            //
            mnuFile.Index = 0;
            mnuFile.MenuItems.AddRange(new MenuItem[] { mnuFileClose });
            mnuFile.Text = "&File";
            //
            //mnuFileClose
            //
            mnuFileClose.Index = 0;
            mnuFileClose.Text = "&Close";
            //
            //rtfDetails
            //
            rtfDetails.Dock = DockStyle.Fill;
            rtfDetails.Name = "rtfDetails";
            rtfDetails.Size = new Size(280, 252);
            rtfDetails.TabIndex = 0;
            rtfDetails.Text = "";
            //
            //DetailsViewerForm
            //
            this.AutoScaleBaseSize = new Size(5, 14);
            ClientSize = new Size(280, 273);
            Controls.AddRange(new Control[] { rtfDetails });
            this.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(0));
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Menu = MainMenu1;
            Name = "DetailsViewerForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "Details Viewer";
            ResumeLayout(false);
        }

        #endregion

        #region Class Events

        private void mnuFileClose_Click(Object sender, EventArgs e)
        {
            Close();
        }

        private void DetailsViewerForm_Closing(Object sender, CancelEventArgs e)
        {
            // Any failure while saving, such as missing settings names or an unwritable file, is
            // discarded so the form still closes.
            try
            {
                m_formPos.SaveForm();
            }
            catch (Exception)
            {
            }
        }
        #endregion
        }
    }
