/*
 * Shows one drop-down per option-card slot of the indicator and keeps the indicator's
 * HardwareCards in step with it. The constructor builds the slot rows from the current OptionCards
 * count. GetFromIndicator reads the "HARDWARE" reply, loads it into HardwareCards and refreshes
 * the drop-downs, and the Load event refreshes them too. Picking a card writes it into OptionCards
 * under the combo's Tag and reloads the comm port, digital IO, field bus and analog out children.
 * SetView swaps the drop-downs for a RichTextBox holding the cards' text view and back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev1280.v308.Hardware
{
    public partial class HardwareControl : UserControl, IChildView, IChildSync
    {
        /// <summary>
        /// Shared model: every method reads or writes its HardwareCards.
        /// </summary>
        private readonly Indicator m_indicator;
        /// <summary>
        /// Non-null only while the text view is shown; SetView uses this as its state flag.
        /// </summary>
        private RichTextBox m_rtfTextView;

        public HardwareControl(Indicator indicator)
        {
            // Must run before InitControls, which adds rows to hardwarePanel created here.
            InitializeComponent();
            m_indicator = indicator;
            InitControls();
        }

        #region IChildSync Members

        public bool SendToIndicator(IIndicatorComm indicatorComm)
        {
            return true;
        }

        public bool GetFromIndicator(IIndicatorComm indicatorComm)
        {
            var card = indicatorComm.GetData("HARDWARE", 0, false, true, Encoding.UTF8);
            // Keeps the text after the first '=', so "A=B" becomes "B"; with no '=' IndexOf gives
            // -1, and the whole string is kept.
            card = card.Substring(card.IndexOf("=", StringComparison.Ordinal) + 1);
            // A "??" reply counts as failure and leaves the cards unchanged.
            if (card == "??")
                return false;

            m_indicator.HardwareCards.LoadCards(card);
            // Cards are loaded first so LoadData reads the new values.
            LoadData();
            return true;
        }

        #endregion

        #region IChildView Members

        /// <summary>
        /// Set the control's properties based on if it is a Tree or Text View
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            SuspendLayout();
            // ControllerGraphics means the drop-down view; any other value means the text view.
            if (newView == ChildViewType.ControllerGraphics)
            {
                // Set up Tree View
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    // Clean up RichTextBox, make removed controls visible
                    hardwarePanel.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    // The text box is removed before this loop, so only the slot labels and combos
                    // are shown again.
                    foreach (Control c in hardwarePanel.Controls)
                    {
                        c.Visible = true;
                    }
                    m_rtfTextView = null;
                }

            }
            else
            {
                // Set up Text View
                if (m_rtfTextView == null)
                {
                    // The null check stops a second text box being added; its text is filled once
                    // here, so later card changes show only after the view is toggled.
                    m_rtfTextView = new RichTextBox { Dock = DockStyle.Fill };
                    m_rtfTextView.BorderStyle = BorderStyle.Fixed3D;
                    // Clean up controls
                    foreach (Control c in hardwarePanel.Controls)
                    {
                        c.Visible = false;
                    }
                    hardwarePanel.Controls.Add(m_rtfTextView);
                    var curLine = m_indicator.HardwareCards.GetTextViewData();
                    m_rtfTextView.Text = curLine;
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }

            ResumeLayout(true);
        }

        #endregion
        
        #region Private Methods
        private void LoadData()
        {
            // Show the selected card of each slot
            for (int i = 0; i < m_indicator.HardwareCards.OptionCards.Count; i++)
            {
                // Keys run "#0", "#1"…, matching the Tag given to each combo in InitControls.
                var port = string.Format("#{0}", i);
                for (int j = 0; j < hardwarePanel.Controls.Count; j++)
                {
                    var c = hardwarePanel.Controls[j];
                    // Labels have no Tag, so this yields null and they are skipped.
                    var targetPort = (string)c.Tag;
                    if (targetPort != port)
                        continue;

                    // Setting SelectedValue to a different value raises SelectedIndexChanged, so
                    // HardwareSelection writes the card back and reloads the dependent lists.
                    var card = m_indicator.HardwareCards.OptionCards[port];
                    ((ComboBox) c).SelectedValue = card;

                }

            }

        }

        private void InitControls()
        {
            // Create Slot Controls
            for (int i = 0; i < m_indicator.HardwareCards.OptionCards.Count; i++)
            {
                var port = string.Format("#{0}", i);
                // Rows sit 32 pixels apart: slot index 2 is placed at y = 96.
                var label = new Label
                {
                    Location = new System.Drawing.Point(24, 32 + i * 32),
                    Name = string.Format("Hardware Slot {0}", i + 1),
                    Text = string.Format("Slot {0}", i+1),
                    Size = new System.Drawing.Size(100, 21),
                    TabIndex = 0
                };
                var combo = new ComboBox
                {
                    Location = new System.Drawing.Point(130, 32 + i * 32),
                    Size = new System.Drawing.Size(150, 21),
                    Tag = port,
                    TabIndex = i,
                    // Bound at once, before the handler is attached: bound only once the screen
                    // is shown, the list would select its first card and store it in the slot.
                    BindingContext = new BindingContext(),
                };
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
                // Each enum value is paired with its DescriptionAttribute text, so every
                // OptionCard value must carry that attribute for .Description to be read.
                combo.DataSource = System.Enum.GetValues(typeof(HardwareCollection.OptionCard)).Cast<System.Enum>().Select(
                    value => new
                    {
                        (System.Attribute.GetCustomAttribute(value.GetType().GetField(value.ToString()),
                                                             typeof(DescriptionAttribute)) as DescriptionAttribute)
                                .Description, value
                    }).ToList();
                // These names must match the anonymous type's members, Description and value,
                // exactly.
                combo.DisplayMember = "Description";
                combo.ValueMember = "value";
                combo.SelectedIndexChanged += HardwareSelection;
                hardwarePanel.Controls.Add(label);
                hardwarePanel.Controls.Add(combo);
            }
        }

        void HardwareSelection(object sender, EventArgs e)
        {
            var combo = (ComboBox)sender;
            var card = combo.SelectedValue;
            var index = combo.Tag.ToString();
            // The combo's Tag is the port key and its SelectedValue is the enum value.
            m_indicator.HardwareCards.OptionCards[index] = (HardwareCollection.OptionCard)card;
            // The dependent lists are reloaded after each change, including changes made by
            // LoadData.
            m_indicator.CommPorts.LoadChildren();
            m_indicator.DigitalIo.LoadChildren();
            m_indicator.FieldBus.LoadChildren();
            m_indicator.AnalogOut.LoadChildren();
        }

        #endregion

        private void HardwareControl_Load(object sender, EventArgs e)
        {
            // Shows the model's current cards once the control is loaded.
            LoadData();
        }
    }
}
