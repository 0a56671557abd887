/*
 * Edits the onboard digital I/O points held in a DigitalIo object. For each point it builds a
 * function combo box and a scale combo box, fills each from its parameter's readable choices, and
 * stores that parameter's key in the combo's Tag. A shared change handler writes the chosen text
 * back through that key. LoadData pushes parameter values into the combos after construction, an
 * indicator read and a defaults reload. Printing, sending and the text view take their data from
 * DigitalIo. The constructor must call InitializeComponent, then InitControls, then LoadData,
 * because each step needs what the previous one built.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.v310.cyleDex3.Base;

namespace EVTADOR.Revolution.rev1280.v310.cyleDex3.DigitalIO
{
    /// <summary>
    /// Digital I/O UI
    /// </summary>
    public class DigIoControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
    {
        #region Fields

        /// <summary>
        /// Parameter store indexed by key string; every data read and write in this control goes
        /// through it.
        /// </summary>
        private readonly DigitalIo m_digitalIo;
        /// <summary>
        /// Readonly, so only the constructor sets it. It is true while LoadData's first selections
        /// are made, so the change handler does not write those values back.
        /// </summary>
        private readonly bool m_isLoading;
        /// <summary>
        /// Subscribed to in the constructor and unsubscribed in Dispose.
        /// </summary>
        private readonly AppSettings m_settings;
        /// <summary>
        /// Non-null only while the text view is shown; it is created on entering that view and
        /// disposed on leaving it.
        /// </summary>
        private RichTextBox m_rtfTextView;

        #endregion

        #region IChildView Methods

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // The cast is needed because DigitalIo implements IChildPrint explicitly.
            return ((IChildPrint)m_digitalIo).GetPrintData(pc);
        }

        #region IChildSync

        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            var result = m_digitalIo.GetFromIndicator(indicatorComm, true);
            // Refreshes the combos so they show what was just read. This runs before the result is
            // returned, whether the read succeeded or not.
            LoadData();
            return result;
        }

        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            // DownloadScreenErrHandler is passed as the per-command callback.
            return m_digitalIo.SendToIndicator(indicatorComm, DownloadScreenErrHandler);
        }

        #endregion

        /// <summary>
        /// Set the display mode to either Text view or Normal view
        /// </summary>
        /// <param name="newView"></param>
        void IChildView.SetView(ChildViewType newView)
        {
            // Layout is suspended so that swapping the tab control and the text box shows up as
            // one relayout at ResumeLayout(true).
            SuspendLayout();

            if (newView == ChildViewType.Normal)
            {
                // Disposing the box and setting it to null makes the next switch to text view
                // build a new box with fresh text.
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    Panel2.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }

                tabSections.Visible = true;
            }
            else
            {
                // If the text view is already shown, this call does nothing, so its text is not
                // refreshed.
                if (m_rtfTextView == null)
                {
                    tabSections.Visible = false;

                    m_rtfTextView = new RichTextBox {Dock = DockStyle.Fill, BorderStyle = BorderStyle.None};
                    Panel2.Controls.Add(m_rtfTextView);

                    // The text is a snapshot taken at switch time; later edits do not update it.
                    string results = m_digitalIo.GetTextViewData();

                    m_rtfTextView.Text = results;
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }

            ResumeLayout(true);
        }

        #endregion

        #region Clipboard Methods

        void IClipboard.Copy()
        {
            // Clipboard actions apply only when the focused control is a TextBoxBase, such as the
            // text-view RichTextBox; the drop-down-list combos never match.
            var txt = ActiveControl as TextBoxBase;
            if (txt != null)
            {
                if (txt.SelectionLength > 0)
                {
                    txt.Copy();
                }
            }
        }

        void IClipboard.Cut()
        {
            var txt = ActiveControl as TextBoxBase;
            if (txt != null)
            {
                if (txt.SelectionLength > 0)
                {
                    txt.Cut();
                }
            }
        }

        void IClipboard.Paste()
        {
            var txt = ActiveControl as TextBoxBase;
            if (txt != null)
            {
                // Paste runs only when the clipboard holds text.
                var data = Clipboard.GetDataObject();
                if (data != null && data.GetDataPresent(DataFormats.Text))
                {
                    txt.Paste();
                }
            }
        }

        void IClipboard.Undo()
        {
            var txt = ActiveControl as TextBoxBase;
            if (txt != null)
            {
                if (txt.CanUndo)
                {
                    txt.Undo();
                }
            }
        }

        bool IClipboard.CanCopy
        {
            get
            {
                var txt = ActiveControl as TextBoxBase;
                return txt != null && txt.SelectionLength > 0;
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                var txt = ActiveControl as TextBoxBase;
                return txt != null && txt.SelectionLength > 0;
            }
        }

        /// <summary>
        /// Checks only the clipboard, so it can report true while Paste would do nothing because no
        /// text box has focus.
        /// </summary>
        bool IClipboard.CanPaste
        {
            get
            {
                var data = Clipboard.GetDataObject();
                return (data != null) && data.GetDataPresent(DataFormats.Text);
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                var txt = ActiveControl as TextBoxBase;
                return txt != null && txt.CanUndo;
            }
        }

        #endregion

        #region IReloadDefaults Methods

        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)m_digitalIo).ReloadDefaults();
            // Re-reads the combos so they show the defaults just restored in m_digitalIo.
            LoadData();
        }

        #endregion

        #region UI Events

        /// <summary>
        /// Shared by every function and scale combo; the Tag tells it which parameter to update.
        /// </summary>
        private void cboDigIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                var comboBox = sender as ComboBox;
                if (comboBox != null)
                {
                    // The Tag holds the key that InitControls set, e.g. "IQ3.DIO.2#0" for the
                    // second function combo.
                    var tag = comboBox.Tag.ToString();
                    // Stores the displayed choice text, not the index, as the parameter value.
                    m_digitalIo[tag].Value = comboBox.Text;
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Method to handle any errors from the download screen
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        private bool DownloadScreenErrHandler(string command)
        {
            // Returns false for every command it is given.
            return false;
        }

        /// <summary>
        /// Method to initialize controls
        /// </summary>
        private void InitControls()
        {
            //Positions
            var functionLabel = new Label
                                    {
                                        BackColor = Color.Transparent,
                                        Location = new Point(130, 32),
                                        Name = "functionLabel",
                                        Size = new Size(150, 21),
                                        TabIndex = 0,
                                        Text = "Function",
                                        TextAlign = ContentAlignment.MiddleLeft
                                    };
            // Column header placed above the function combos at x=130; the scale header below sits
            // above x=300.
            TabPage1.Controls.Add(functionLabel);

            var scaleLabel = new Label
                                 {
                                     BackColor = Color.Transparent,
                                     Location = new Point(300, 32),
                                     Name = "scaleLabel",
                                     Size = new Size(100, 21),
                                     TabIndex = 0,
                                     Text = "Scale *",
                                     TextAlign = ContentAlignment.MiddleLeft
                                 };
            TabPage1.Controls.Add(scaleLabel);

            int i;
            // One row per onboard point. Row y = 32 + (i+1)*32, so i=0 gives 64 and i=3 gives 160,
            // leaving y=32 for the headers.
            for (i = 0; i < DigitalIo.MAX_ONBOARD_IO; i++)
            {
                var lbl = new Label
                              {
                                  BackColor = Color.Transparent,
                                  Location = new Point(24, 32 + ((i + 1) * 32)),
                                  Name = string.Format("DIO (onboard) #{0}", i + 1),
                                  Size = new Size(100, 21),
                                  TabIndex = 0,
                                  Text = string.Format("DIO (onboard) #{0}", i + 1),
                                  TextAlign = ContentAlignment.MiddleLeft
                              };
                TabPage1.Controls.Add(lbl);

                var cbox = new ComboBox();
                // For i=0 this gives "IQ3.DIO.1#0", the same key format DigitalIo's print and send
                // code uses.
                var cbQ3ID = string.Format(DigitalIo.ONBOARD_DIGIO_COMMAND, i + 1);
                // The cast throws InvalidCastException if the parameter is not a
                // SerialCommandList. Items are filled before the handler is attached and no item
                // is selected yet, so filling raises no change event.
                LoadList(cbox, (SerialCommandList)m_digitalIo[cbQ3ID]);
                cbox.Tag = cbQ3ID;
                cbox.DropDownStyle = ComboBoxStyle.DropDownList;
                cbox.Location = new Point(130, 32 + ((i + 1) * 32));
                // The name suffix is zero-based while the key is one-based; LoadData finds the
                // combo by this name.
                cbox.Name = string.Format("functionCombo{0}", i);
                cbox.Size = new Size(150, 21);
                cbox.TabIndex = 1;
                cbox.MaxDropDownItems = 20;
                // Attached last, so only later selections reach the handler.
                cbox.SelectedIndexChanged += cboDigIn_SelectedIndexChanged;
                TabPage1.Controls.Add(cbox);

                var cboxx = new ComboBox();
                var scaleID = string.Format(DigitalIo.ONBOARD_DIGIO_SCALE_COMMAND, i + 1);
                LoadList(cboxx, (SerialCommandList)m_digitalIo[scaleID]);
                cboxx.Tag = scaleID;
                cboxx.DropDownStyle = ComboBoxStyle.DropDownList;
                cboxx.Location = new Point(300, 32 + ((i + 1) * 32));
                cboxx.Name = string.Format("scaleCombo{0}", i);
                cboxx.Size = new Size(100, 21);
                cboxx.TabIndex = 1;
                // Shows up to 7 scale choices before the list scrolls.
                cboxx.MaxDropDownItems = 7;
                cboxx.SelectedIndexChanged += cboDigIn_SelectedIndexChanged;
                TabPage1.Controls.Add(cboxx);
            }

            // Placed at y=210, below the last row at y=160.
            var scaleNoteLabel = new Label
                                     {
                                         BackColor = Color.Transparent,
                                         Location = new Point(110, 210),
                                         Name = "scaleNoteLabel",
                                         Size = new Size(300, 21),
                                         TabIndex = 0,
                                         Text = "* Scale setting is ignored for Output functions.",
                                         TextAlign = ContentAlignment.MiddleLeft
                                     };
            TabPage1.Controls.Add(scaleNoteLabel);
        }

        /// <summary>
        /// Method to Load the data from the m_digitalIo to the controls.
        /// </summary>
        private void LoadData()
        {
            object o;
            // For each point, scans every control on the tab and matches by name; labels are only
            // cast to Control and never to ComboBox.
            for (var i = 0; i < DigitalIo.MAX_ONBOARD_IO; i++)
            {
                var funName = string.Format("functionCombo{0}", i);
                var scaleName = string.Format("scaleCombo{0}", i);

                for (var j = 0; j < TabPage1.Controls.Count; j++)
                {
                    o = TabPage1.Controls[j];

                    var source = (Control)o;

                    if (source.Name == funName)
                    {
                        ((ComboBox)source).SelectedIndex = ((ComboBox)source).FindStringExact(m_digitalIo[string.Format("IQ3.DIO.{0}#0", (i + 1))].ToString());
                    }

                    if (source.Name == scaleName)
                    {
                        ((ComboBox)source).SelectedIndex = ((ComboBox)source).FindStringExact(m_digitalIo[string.Format("IQ3.DIO.SCALE.{0}#0", (i + 1))].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Method to load a SerialCommandList to a control
        /// </summary>
        /// <param name="listControl">either a ComboBox or ListBox control</param>
        /// <param name="command">SerialCommandList what had the parameter list</param>
        private void LoadList(ListControl listControl, SerialCommandList command)
        {
            {
                // Clear then AddRange replaces any earlier items. BeginUpdate/EndUpdate hold off
                // repainting until the list is full.
                var lb = listControl as ListBox;
                if (lb != null)
                {
                    lb.BeginUpdate();
                    lb.Items.Clear();
                    lb.Items.AddRange(command.ParameterList.HumanReadableArray);
                    lb.EndUpdate();
                    return;
                }
            }
            {
                var cbo = listControl as ComboBox;
                if (cbo != null)
                {
                    cbo.BeginUpdate();
                    cbo.Items.Clear();
                    cbo.Items.AddRange(command.ParameterList.HumanReadableArray);
                    cbo.EndUpdate();
                    return;
                }
            }

            // Reached only for a ListControl that is neither a ListBox nor a ComboBox.
            throw new ApplicationException("Control type must be a listbox or combobox");
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// C'tor
        /// </summary>
        /// <param name="digitalIo"></param>
        public DigIoControl(DigitalIo digitalIo)
        {
            // Set before anything that can raise selection events.
            m_isLoading = true;
            InitializeComponent();

            m_settings = AppSettings.Create();
            m_settings.SettingsChanged += SettingsChanged;
            // The title's tiling follows the app settings now and again on each SettingsChanged.
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;

            // Must be assigned before InitControls, which reads parameters from it.
            m_digitalIo = digitalIo;
            InitControls();
            // Runs while m_isLoading is still true, so these selections are not written back.
            LoadData();

            m_isLoading = false;
        }

        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }

        #endregion

        #region Destructor

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removes the handler so later settings changes do not reach this disposed
                // control.
                m_settings.SettingsChanged -= SettingsChanged;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Generated Code

        //Required by the Windows UserControl Designer
        private System.ComponentModel.IContainer components;

        internal System.Windows.Forms.Panel Panel1;
        internal System.Windows.Forms.Panel Panel2;
        private ErrorProvider ErrorProvider1;
        internal EVTADOR.Revolution.Library.TileLabel lblTitle;
        /// <summary>
        /// Hidden while the text view is shown and made visible again in normal view.
        /// </summary>
        internal System.Windows.Forms.TabControl tabSections;
        /// <summary>
        /// Holds the labels and combo boxes that InitControls builds and LoadData searches by name.
        /// </summary>
        internal System.Windows.Forms.TabPage TabPage1;

        //NOTE: The following procedure is required by the Windows UserControl Designer
        //It can be modified using the Windows UserControl Designer.
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(DigIoControl));
            Panel1 = new Panel();
            lblTitle = new TileLabel();
            Panel2 = new Panel();
            tabSections = new TabControl();
            TabPage1 = new TabPage();
            ErrorProvider1 = new ErrorProvider(components);
            Panel1.SuspendLayout();
            Panel2.SuspendLayout();
            tabSections.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ErrorProvider1)).BeginInit();
            SuspendLayout();
            //
            //Panel1
            //
            Panel1.BackColor = SystemColors.Control;
            Panel1.Controls.Add(lblTitle);
            Panel1.Dock = DockStyle.Top;
            Panel1.Location = new Point(0, 0);
            Panel1.Name = "Panel1";
            Panel1.Size = new Size(504, 36);
            Panel1.TabIndex = 0;
            //
            //lblTitle
            //
            lblTitle.BackColor = SystemColors.ControlDark;
            lblTitle.Dock = DockStyle.Top;
            lblTitle.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblTitle.ForeColor = SystemColors.ControlLightLight;
            lblTitle.Image = (Image)resources.GetObject("lblTitle.Image");
            lblTitle.ImageAlign = ContentAlignment.MiddleRight;
            lblTitle.Location = new Point(0, 0);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(504, 32);
            lblTitle.TabIndex = 0;
            lblTitle.Text = " Digital I/O";
            lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            //
            //Panel2
            //
            Panel2.AutoScroll = true;
            Panel2.BorderStyle = BorderStyle.Fixed3D;
            Panel2.Controls.Add(tabSections);
            Panel2.Dock = DockStyle.Fill;
            Panel2.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Panel2.Location = new Point(0, 36);
            Panel2.Name = "Panel2";
            Panel2.Size = new Size(504, 440);
            Panel2.TabIndex = 1;
            //
            //tabSections
            //
            tabSections.Controls.Add(TabPage1);
            tabSections.ItemSize = new Size(49, 18);
            tabSections.Location = new Point(4, 4);
            tabSections.Name = "tabSections";
            tabSections.SelectedIndex = 0;
            tabSections.Size = new Size(484, 420);
            tabSections.TabIndex = 0;
            //
            //TabPage1
            //
            TabPage1.AutoScroll = true;
            TabPage1.Location = new Point(4, 22);
            TabPage1.Name = "TabPage1";
            TabPage1.Size = new Size(476, 394);
            TabPage1.TabIndex = 0;
            TabPage1.Text = "I/O Points";
            TabPage1.UseVisualStyleBackColor = true;
            //
            //ErrorProvider1
            //
            ErrorProvider1.ContainerControl = this;
            ErrorProvider1.DataMember = "";
            //
            //DigIoControl
            //
            Controls.Add(Panel2);
            Controls.Add(Panel1);
            Name = "DigIoControl";
            Size = new Size(504, 476);
            Panel1.ResumeLayout(false);
            Panel2.ResumeLayout(false);
            tabSections.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(ErrorProvider1)).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
