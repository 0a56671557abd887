// Stand-in for WizardWorks.WizardWorksControl (WizardWorks wizard library, not served): a plain wizard
// control. It shows a heading with an image, the current page, and a bar of Back/Next/Finish/Cancel
// buttons set up from the current page's ButtonConfiguration. Next and Finish first validate the page;
// each button raises its event, and unless a handler sets CancelAction the button does its own work:
// Next and Back move one page, Finish closes the form with OK, Cancel closes it with Cancel.
// Called members only (073, 101 calibration wizards).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace WizardWorks
{
    /// <summary>What the wizard asks before it is cancelled or its form is closed.</summary>
    public class WizardCancelProperties
    {
        public bool ConfirmOnCancel { get; set; }

        public bool ConfirmOnFormClose { get; set; }

        public string ConfirmWindowTitle { get; set; }

        public string ConfirmationMessage { get; set; }

        /// <summary>Asks the confirmation question; returns whether the user agreed.</summary>
        internal bool Confirm(IWin32Window owner)
        {
            return MessageBox.Show(owner, ConfirmationMessage ?? string.Empty, ConfirmWindowTitle ?? string.Empty,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
    }

    /// <summary>The pages of a wizard, in order.</summary>
    public class WizardPagesCollection : IEnumerable<WizardWorksPage>
    {
        private readonly WizardWorksControl m_owner;
        private readonly List<WizardWorksPage> m_pages = new List<WizardWorksPage>();

        internal WizardPagesCollection(WizardWorksControl owner)
        {
            m_owner = owner;
        }

        public void AddRange(WizardWorksPage[] pages)
        {
            foreach (WizardWorksPage page in pages)
            {
                m_pages.Add(page);
                if (!m_owner.Controls.Contains(page))
                {
                    m_owner.Controls.Add(page);
                }
            }
            m_owner.OnPagesChanged();
        }

        internal int Count => m_pages.Count;

        internal WizardWorksPage this[int index] => m_pages[index];

        public IEnumerator<WizardWorksPage> GetEnumerator() => m_pages.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The wizard control.</summary>
    public class WizardWorksControl : UserControl
    {
        public delegate void NextButtonClickEventHandler(object sender, WizardButtonClickEventArgs e);

        public delegate void BackButtonClickEventHandler(object sender, WizardButtonClickEventArgs e);

        public delegate void CancelButtonClickEventHandler(object sender, WizardButtonClickEventArgs e);

        public delegate void FinishButtonClickEventHandler(object sender, WizardButtonClickEventArgs e);

        private const int ButtonGap = 8;

        private readonly Panel m_header;
        private readonly Label m_headingLabel;
        private readonly Label m_pageHeadingLabel;
        private readonly PictureBox m_image;
        private readonly Panel m_buttonBar;
        private readonly Button m_backButton;
        private readonly Button m_nextButton;
        private readonly Button m_finishButton;
        private readonly Button m_cancelButton;
        private Form m_form;
        private bool m_closing;

        public WizardWorksControl()
        {
            WizardPages = new WizardPagesCollection(this);
            WizardCancelProperties = new WizardCancelProperties();
            CurrentPageIndex = -1;

            m_image = new PictureBox { Dock = DockStyle.Right, Width = 64 };
            m_headingLabel = new Label { Dock = DockStyle.Top, Height = 24, Font = new Font(Font.FontFamily, 11f, FontStyle.Bold) };
            m_pageHeadingLabel = new Label { Dock = DockStyle.Fill, Padding = new Padding(12, 2, 4, 2) };
            m_header = new Panel { Dock = DockStyle.Top, Height = 64, BackColor = SystemColors.Window, Padding = new Padding(6) };
            m_header.Controls.Add(m_pageHeadingLabel);
            m_header.Controls.Add(m_headingLabel);
            m_header.Controls.Add(m_image);

            m_backButton = new Button();
            m_nextButton = new Button();
            m_finishButton = new Button();
            m_cancelButton = new Button();
            m_backButton.Click += (sender, e) => OnBackClick();
            m_nextButton.Click += (sender, e) => OnNextClick();
            m_finishButton.Click += (sender, e) => OnFinishClick();
            m_cancelButton.Click += (sender, e) => OnCancelClick();
            m_buttonBar = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            m_buttonBar.Controls.AddRange(new Control[] { m_backButton, m_nextButton, m_finishButton, m_cancelButton });
            m_buttonBar.Resize += (sender, e) => ArrangeButtons();

            Controls.Add(m_header);
            Controls.Add(m_buttonBar);
            UpdateChrome();
        }

        public event NextButtonClickEventHandler NextButtonClick;

        public event BackButtonClickEventHandler BackButtonClick;

        public event CancelButtonClickEventHandler CancelButtonClick;

        public event FinishButtonClickEventHandler FinishButtonClick;

        public WizardPagesCollection WizardPages { get; }

        /// <summary>The page shown when the wizard first appears.</summary>
        public int InitialPageIndex { get; set; }

        /// <summary>The index of the page shown, or -1 before the wizard appears.</summary>
        public int CurrentPageIndex { get; private set; }

        public string WizardHeading
        {
            get { return m_headingLabel.Text; }
            set { m_headingLabel.Text = value; }
        }

        public bool WizardHeadingVisible
        {
            get { return m_header.Visible; }
            set { m_header.Visible = value; }
        }

        public Image WizardImage
        {
            get { return m_image.Image; }
            set { m_image.Image = value; }
        }

        public PictureBoxSizeMode WizardImageStyle
        {
            get { return m_image.SizeMode; }
            set { m_image.SizeMode = value; }
        }

        public FlatStyle WizardButtonFlatStyle
        {
            get { return m_nextButton.FlatStyle; }
            set
            {
                foreach (Button button in Buttons)
                {
                    button.FlatStyle = value;
                }
            }
        }

        public Font WizardButtonFont
        {
            get { return m_nextButton.Font; }
            set
            {
                foreach (Button button in Buttons)
                {
                    button.Font = value;
                }
            }
        }

        public WizardCancelProperties WizardCancelProperties { get; }

        private Button[] Buttons => new[] { m_backButton, m_nextButton, m_finishButton, m_cancelButton };

        private WizardWorksPage CurrentPage =>
            CurrentPageIndex >= 0 && CurrentPageIndex < WizardPages.Count ? WizardPages[CurrentPageIndex] : null;

        /// <summary>
        /// Shows the page with the given index: the current page's PageExit is raised first (its
        /// CancelAction keeps the wizard where it is), then the new page's PageEnter.
        /// </summary>
        public void NavigateTo(int index)
        {
            if (index < 0 || index >= WizardPages.Count)
            {
                return;
            }
            WizardWorksPage current = CurrentPage;
            if (current != null && index != CurrentPageIndex && !current.RaisePageExit())
            {
                return;
            }
            CurrentPageIndex = index;
            ShowPage(index);
            WizardPages[index].RaisePageEnter();
        }

        /// <summary>Moves to the page after the current one, without validating the current page.</summary>
        public void NextPage()
        {
            NavigateTo(CurrentPageIndex + 1);
        }

        internal void OnPagesChanged()
        {
            ShowPage(CurrentPageIndex >= 0 ? CurrentPageIndex : InitialPageIndex);
        }

        /// <summary>The heading and button bar dock first, so the pages fill the room between them.</summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != m_header && e.Control != m_buttonBar && m_header != null && m_buttonBar != null)
            {
                m_buttonBar.SendToBack();
                m_header.SendToBack();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            m_form = FindForm();
            if (m_form != null)
            {
                m_form.FormClosing += OnFormClosing;
            }
            if (CurrentPageIndex < 0 && WizardPages.Count > 0)
            {
                NavigateTo(Math.Max(0, Math.Min(InitialPageIndex, WizardPages.Count - 1)));
            }
            base.OnLoad(e);
        }

        private void ShowPage(int index)
        {
            for (int i = 0; i < WizardPages.Count; i++)
            {
                WizardPages[i].Visible = i == index;
            }
            if (index >= 0 && index < WizardPages.Count)
            {
                WizardPages[index].BringToFront();
            }
            UpdateChrome();
        }

        /// <summary>Sets the page heading and the buttons from the page shown.</summary>
        private void UpdateChrome()
        {
            WizardWorksPage page = CurrentPage;
            m_pageHeadingLabel.Text = page?.PageHeading ?? string.Empty;
            ButtonConfiguration config = page?.ButtonConfig;
            int last = WizardPages.Count - 1;
            SetButton(m_backButton, config?.BackText ?? "< Back", config?.BackVisible ?? true, config?.BackEnabled ?? CurrentPageIndex > 0);
            SetButton(m_nextButton, config?.NextText ?? "Next >", config?.NextVisible ?? true, config?.NextEnabled ?? CurrentPageIndex < last);
            SetButton(m_finishButton, config?.FinishText ?? "Finish", config?.FinishVisible ?? true, config?.FinishEnabled ?? CurrentPageIndex == last);
            SetButton(m_cancelButton, config?.CancelText ?? "Cancel", config?.CancelVisible ?? true, config?.CancelEnabled ?? true);
            Size size = config?.ButtonSize ?? new Size(88, 24);
            foreach (Button button in Buttons)
            {
                button.Size = size;
            }
            m_buttonBar.Height = size.Height + 16;
            ArrangeButtons();
        }

        private static void SetButton(Button button, string text, bool visible, bool enabled)
        {
            button.Text = text;
            button.Visible = visible;
            button.Enabled = enabled;
        }

        /// <summary>Lines the visible buttons up at the right of the bar: Back and Next together, then Finish and Cancel.</summary>
        private void ArrangeButtons()
        {
            int spacing = CurrentPage?.ButtonConfig?.Spacing ?? 2;
            int x = m_buttonBar.ClientSize.Width - ButtonGap;
            Button[] buttons = Buttons;
            for (int i = buttons.Length - 1; i >= 0; i--)
            {
                Button button = buttons[i];
                if (!button.Visible)
                {
                    continue;
                }
                x -= button.Width;
                button.Location = new Point(x, (m_buttonBar.ClientSize.Height - button.Height) / 2);
                x -= button == m_nextButton ? spacing : ButtonGap;
            }
        }

        private void OnNextClick()
        {
            WizardWorksPage page = CurrentPage;
            if (page != null && !page.RaiseValidatePage())
            {
                return;
            }
            var args = new WizardButtonClickEventArgs();
            NextButtonClick?.Invoke(this, args);
            if (!args.CancelAction)
            {
                NextPage();
            }
        }

        private void OnBackClick()
        {
            var args = new WizardButtonClickEventArgs();
            BackButtonClick?.Invoke(this, args);
            if (!args.CancelAction)
            {
                NavigateTo(CurrentPageIndex - 1);
            }
        }

        private void OnFinishClick()
        {
            WizardWorksPage page = CurrentPage;
            if (page != null && !page.RaiseValidatePage())
            {
                return;
            }
            var args = new WizardButtonClickEventArgs();
            FinishButtonClick?.Invoke(this, args);
            if (!args.CancelAction)
            {
                CloseForm(DialogResult.OK);
            }
        }

        private void OnCancelClick()
        {
            if (WizardCancelProperties.ConfirmOnCancel && !WizardCancelProperties.Confirm(this))
            {
                return;
            }
            var args = new WizardButtonClickEventArgs();
            CancelButtonClick?.Invoke(this, args);
            if (!args.CancelAction)
            {
                CloseForm(DialogResult.Cancel);
            }
        }

        /// <summary>Closes the wizard's form with the given result, unless a handler already set one.</summary>
        private void CloseForm(DialogResult result)
        {
            Form form = FindForm();
            if (form == null)
            {
                return;
            }
            m_closing = true;
            if (form.DialogResult == DialogResult.None)
            {
                form.DialogResult = result;
            }
            if (!form.Modal)
            {
                form.Close();
            }
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (!m_closing && WizardCancelProperties.ConfirmOnFormClose && e.CloseReason == CloseReason.UserClosing &&
                m_form.DialogResult != DialogResult.OK && !WizardCancelProperties.Confirm(m_form))
            {
                e.Cancel = true;
            }
            m_closing = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_form != null)
            {
                m_form.FormClosing -= OnFormClosing;
                m_form = null;
            }
            base.Dispose(disposing);
        }
    }
}
