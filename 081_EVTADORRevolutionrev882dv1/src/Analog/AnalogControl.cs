// From 024_EVTADORRevolutionrev1280v301/src/Analog/AnalogControl.cs, namespace renamed; fitted to this model's analog outputs (one source list and no alias), which its Indicator names AnalogOutputs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev882d.v1.Base;

namespace EVTADOR.Revolution.rev882d.v1.Analog {
  public partial class AnalogControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard {

    #region Members
    /// <summary>
    /// Longest text, in characters, that the min and max boxes accept from the keyboard. Their
    /// KeyPress handlers drop any key other than backspace once this length is reached, so with
    /// "12345678" typed a ninth digit is ignored but backspace still deletes.
    /// </summary>
    private const int MAX_MIN_LIMIT = 8;
    /// <summary>
    /// Taken from the indicator in the constructor. The list view items, the text view, the print
    /// output and the default reload all read from this collection.
    /// </summary>
    private readonly AnalogOutCollection m_analogOutCollection;
    private readonly AppSettings m_settings;
    /// <summary>
    /// Output whose parameters the editors show and write to. InitControls sets it to the first
    /// output and the list view selection replaces it. It stays null when the collection is empty,
    /// and LoadData then leaves the editors untouched.
    /// </summary>
    private AnalogOut m_currentAnalogOut;
    /// <summary>
    /// True while LoadData fills the editors. The SelectedIndexChanged and TextChanged handlers
    /// check it so that filling the controls does not write the values straight back into the
    /// output.
    /// </summary>
    private bool m_isLoading;
    /// <summary>
    /// Exists only while the text view is shown and is null in the graphics view.
    /// </summary>
    private RichTextBox m_rtfTextView;

    #endregion

    #region Constructors
    /// <summary>
    /// Constructor
    /// </summary>
    public AnalogControl(Indicator indicator) {
      InitializeComponent();

      // Get info to appear on panel
      m_settings = AppSettings.Create();
      // Dispose removes this subscription. The handler re-applies the tile background settings to
      // the title.
      m_settings.SettingsChanged += SettingsChanged;
      lblTitle.TileImage = m_settings.TileBackgrounds;
      lblTitle.TileImageIndex = m_settings.TileImageIndex;

      // Must be assigned before InitControls, which enumerates this collection.
      m_analogOutCollection = indicator.AnalogOutputs;

      // InitControls chooses m_currentAnalogOut, and LoadData reads it. Calling LoadData first
      // would leave the editors empty.
      InitControls();
      LoadData();

    }
    #endregion

    #region IChildPrint Implementation
    /// <summary>
    /// Provides a SerialCommand list to the calling Print object
    /// </summary>
    /// <param name="pc">Interface to the parent Print Controller</param>
    /// <returns>List of commands that are printed for this tile</returns>
    string IChildPrint.GetPrintData(IPrintController pc) {
      // The printed text comes entirely from the collection, not from the values currently shown
      // in the editors.
      return m_analogOutCollection.GetPrintData(pc);
    }

    #endregion

    #region IChildView Implementation
    /// <summary>
    /// Toggles between a Grid and Text View of this control
    /// </summary>
    /// <param name="newView"></param>
    void IChildView.SetView(ChildViewType newView) {
      // Layout is suspended so that hiding the panels and adding or removing the text box are laid
      // out once, at ResumeLayout(true).
      SuspendLayout();

      // When switching back to graphics, the text box is disposed rather than hidden, so the next
      // switch to text view builds fresh text from the current values.
      if (newView == ChildViewType.ControllerGraphics) {
        if (m_rtfTextView != null) {
          m_rtfTextView.Visible = false;
          Panel2.Controls.Remove(m_rtfTextView);
          m_rtfTextView.Dispose();
          m_rtfTextView = null;
        }
        panel3.Visible = true;
        panel4.Visible = true;
        splitter1.Visible = true;
      } else {
        // If the text view already exists, nothing changes and its text is not refreshed.
        if (m_rtfTextView == null) {
          panel3.Visible = false;
          panel4.Visible = false;
          splitter1.Visible = false;
          m_rtfTextView = new RichTextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None };
          Panel2.Controls.Add(m_rtfTextView);

          // Snapshot of the collection at the moment of switching; edits made later appear only
          // after switching to graphics and back.
          var textData = m_analogOutCollection.GetTextViewData();
          m_rtfTextView.Text = textData;
          m_rtfTextView.BackColor = SystemColors.Window;
          m_rtfTextView.Visible = true;
        }
      }
      ResumeLayout(true);
    }

    #endregion

    /// <summary>
    /// Initialize the tile's controls
    /// </summary>
    void InitControls() {
      var isFirstAnalogOut = true;
      foreach (AnalogOut analogOut in m_analogOutCollection) {
        // Tag holds the CommandSuffix string. The list view selection handler casts Tag to string
        // and looks the output up by it, so Tag must stay a string. For example, suffix "1"
        // produces the label "Analog Output 1".
        var listViewItem = new ListViewItem(string.Format("Analog Output {0}", analogOut.CommandSuffix)) { Tag =  analogOut.CommandSuffix };
        analogCardsListView.Items.Add(listViewItem);

        if (isFirstAnalogOut) {
          m_currentAnalogOut = analogOut;
          listViewItem.Selected = true;
          isFirstAnalogOut = false;
        }
      }
      LoadControls();
    }

    /// <summary>
    /// Shows every control on TabPage1 when at least one output exists; otherwise it hides them all
    /// and shows txtNoAnalog instead.
    /// </summary>
    void LoadControls() {
      if (m_analogOutCollection.GetAnalogOutputs().Count > 0) {
        foreach (var control in TabPage1.Controls) {
          ((Control)control).Visible = true;
        }
        // Set after the loop, so this value wins even if txtNoAnalog is one of TabPage1's
        // controls.
        txtNoAnalog.Visible = false;
      } else {
        foreach (var control in TabPage1.Controls) {
          ((Control)control).Visible = false;
        }
        txtNoAnalog.Visible = true;
      }
    }

    protected override void Dispose(bool disposing) {
      if (disposing) {
        // Detaches the handler so later settings changes no longer reach this control.
        m_settings.SettingsChanged -= SettingsChanged;
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Fills a ListBox or ComboBox with the display strings of the command's parameter list.
    /// Clearing first means repeated LoadData calls do not pile up items, and BeginUpdate/EndUpdate
    /// batch the repaint. Any other ListControl type throws ApplicationException.
    /// </summary>
    void LoadList(ListControl listControl, SerialCommandBase command) {
      var pListBox = listControl as ListBox;
      if (pListBox != null) {
        pListBox.BeginUpdate();
        pListBox.Items.Clear();
        // OfType<object> turns the display array into the object[] that AddRange needs.
        pListBox.Items.AddRange((command.ParameterList.HumanReadableArray.OfType<object>()).ToArray());
        pListBox.EndUpdate();
        return;
      }

      var pCombo = listControl as ComboBox;
      if (pCombo != null) {
        pCombo.BeginUpdate();
        pCombo.Items.Clear();
        pCombo.Items.AddRange((command.ParameterList.HumanReadableArray.OfType<object>()).ToArray());
        pCombo.EndUpdate();
        return;
      }

      throw new ApplicationException("Control type must be a listbox or combobox");
    }

    /// <summary>
    /// Loads control's information
    /// </summary>
    private void LoadData() {
      m_isLoading = true;
      if (m_currentAnalogOut != null) {
        LoadList(lstOutput, m_currentAnalogOut["ALG.OUTPUT"]);
        // The selection is found by the exact display text of the stored Value. When no item
        // matches, FindStringExact returns -1, which clears the selection.
        lstOutput.SelectedIndex = lstOutput.FindStringExact(m_currentAnalogOut["ALG.OUTPUT"].Value.ToString());

        LoadList(lstSource, m_currentAnalogOut["ALG.SOURCE"]);
        lstSource.SelectedIndex = lstSource.FindStringExact(m_currentAnalogOut["ALG.SOURCE"].Value.ToString());

        LoadList(lstErrorAction, m_currentAnalogOut["ALG.ERRACT"]);
        lstErrorAction.SelectedIndex = lstErrorAction.FindStringExact(m_currentAnalogOut["ALG.ERRACT"].Value.ToString());

        LoadList(modeList, m_currentAnalogOut["ALG.MODE"]);
        modeList.SelectedIndex = modeList.FindStringExact(m_currentAnalogOut["ALG.MODE"].Value.ToString());

        // Uses the current culture, matching the parse in txtMin_TextChanged, so a comma-decimal
        // culture shows and accepts "1,5".
        txtMin.Text = m_currentAnalogOut["ALG.MIN"].ToString(System.Globalization.CultureInfo.CurrentCulture);
        txtMax.Text = m_currentAnalogOut["ALG.MAX"].ToString(System.Globalization.CultureInfo.CurrentCulture);
      }
      m_isLoading = false;
    }

    bool DownloadScreenErrHandler(string command) {
      return false;
    }

    private void modeList_SelectedIndexChanged(object sender, EventArgs e) {
      if (!m_isLoading) {
        // Stores the selected display text as the Value; LoadData later matches Value.ToString()
        // against these same items.
        m_currentAnalogOut["ALG.MODE"].Value = modeList.Text;
      }
    }

    void SettingsChanged(object sender, EventArgs e) {
      lblTitle.TileImage = m_settings.TileBackgrounds;
      lblTitle.TileImageIndex = m_settings.TileImageIndex;
    }

    private void lstSource_SelectedIndexChanged(object sender, EventArgs e) {
      if (!m_isLoading) {
        m_currentAnalogOut["ALG.SOURCE"].Value = lstSource.Text;
      }
    }

    private void lstErrorAction_SelectedIndexChanged(object sender, EventArgs e) {
      if (!m_isLoading) {
        m_currentAnalogOut["ALG.ERRACT"].Value = lstErrorAction.Text;
      }
    }

    private void txtMin_TextChanged(object sender, EventArgs e) {
      try {
        if (!m_isLoading) {
          m_currentAnalogOut["ALG.MIN"].Value = Convert.ToDouble(txtMin.Text, System.Globalization.CultureInfo.CurrentCulture);
          // An empty message removes any error icon left by an earlier bad entry.
          ErrorProvider1.SetError(txtMin, "");
        }
      } catch {
        ErrorProvider1.SetIconAlignment(txtMin, ErrorIconAlignment.MiddleLeft);
        ErrorProvider1.SetError(txtMin, "Value out of range");
      }
    }

    private void txtMin_Leave(object sender, EventArgs e) {
      // On leaving the box, its text is rewritten from the stored value, so rejected text such as
      // "abc" is replaced by the last accepted number.
      txtMin.Text = m_currentAnalogOut["ALG.MIN"].ToString(System.Globalization.CultureInfo.CurrentCulture);
    }

    private void txtMin_KeyPress(object sender, KeyPressEventArgs e) {
      // KeyChar 8 is backspace, which is always allowed so the user can shorten a full box.
      if (e.KeyChar != 8 && txtMin.Text.Length >= MAX_MIN_LIMIT) {
        e.Handled = true;
      }
    }

    private void txtMax_TextChanged(object sender, EventArgs e) {
      try {
        if (!m_isLoading) {
          m_currentAnalogOut["ALG.MAX"].Value = Convert.ToDouble(txtMax.Text, System.Globalization.CultureInfo.CurrentCulture);
          ErrorProvider1.SetError(txtMax, "");
        }
      } catch {
        ErrorProvider1.SetIconAlignment(txtMax, ErrorIconAlignment.MiddleLeft);
        ErrorProvider1.SetError(txtMax, "Value out of range");
      }
    }

    private void txtMax_Leave(object sender, EventArgs e) {
      txtMax.Text = m_currentAnalogOut["ALG.MAX"].ToString(System.Globalization.CultureInfo.CurrentCulture);
    }

    private void txtMax_KeyPress(object sender, KeyPressEventArgs e) {
      if (e.KeyChar != 8 && txtMax.Text.Length >= MAX_MIN_LIMIT) {
        e.Handled = true;
      }
    }

    /// <summary>
    /// Handles only a non-empty selection, so deselecting keeps the previous output current. A
    /// matching tag switches the current output and reloads every editor.
    /// </summary>
    private void analogCardsListView_SelectedIndexChanged(object sender, EventArgs e) {
      if  (analogCardsListView.SelectedItems.Count > 0) {
        var tag = analogCardsListView.SelectedItems[0].Tag as String;
        if (tag != null) {
          m_currentAnalogOut = m_analogOutCollection.GetAnalogOut(tag);
          LoadData();
        }
      }
    }

    private void lstOutput_SelectedIndexChanged(object sender, EventArgs e)

    {
      if (!m_isLoading) {
        m_currentAnalogOut["ALG.OUTPUT"].Value = lstOutput.Text;
      }
    }

    #region IReloadDefaults Implementation
    /// <summary>
    /// The cast calls the collection's explicit IReloadDefaults implementation. LoadData then shows
    /// the reset values.
    /// </summary>
    void IReloadDefaults.ReloadDefaults() {
      ((IReloadDefaults)m_analogOutCollection).ReloadDefaults();
      LoadData();
    }

    #endregion

    #region IClipboard Implementation
    /// <summary>
    /// Clipboard actions work only when the focused control is a TextBoxBase, such as the min and
    /// max boxes or the text view. For the list boxes they do nothing.
    /// </summary>
    void IClipboard.Cut() {
      var pControl = this.ActiveControl as TextBoxBase;
      if (pControl != null) {
        if ((pControl).SelectionLength > 0) {
          (pControl).Cut();
        }
      }
    }

    void IClipboard.Copy() {
      var pControl = this.ActiveControl as TextBoxBase;
      if (pControl != null) {
        if ((pControl).SelectionLength > 0) {
          (pControl).Copy();
        }
      }
    }

    void IClipboard.Paste() {
      var pControl = this.ActiveControl as TextBoxBase;
      if (pControl != null) {
        // Pastes only when the clipboard holds text.
        var pData = Clipboard.GetDataObject();
        if (pData != null) {
          if (pData.GetDataPresent(DataFormats.Text)) {
            (pControl).Paste();
          }
        }
      }
    }

    void IClipboard.Undo() {
      var pControl = this.ActiveControl as TextBoxBase;
      if (pControl != null) {
        if ((pControl).CanUndo) {
          pControl.Undo();
        }
      }
    }

    /// <summary>
    /// Uses the same condition as Cut, so the menu state matches what Cut will do.
    /// </summary>
    bool IClipboard.CanCut {
      get {
        var pControl = this.ActiveControl as TextBoxBase;
        return pControl != null && (pControl.SelectionLength > 0);
      }
    }

    bool IClipboard.CanCopy {
      get {
        var pControl = this.ActiveControl as TextBoxBase;
        return pControl != null && (pControl.SelectionLength > 0);
      }
    }

    /// <summary>
    /// Checks only the clipboard's content, not the focused control. Paste still does nothing
    /// unless a TextBoxBase has focus.
    /// </summary>
    bool IClipboard.CanPaste {
      get {
        var pData = Clipboard.GetDataObject();
        if (pData != null) {
          if (pData.GetDataPresent(DataFormats.Text)) {
            return true;
          }
        }
        return false;
      }
    }

    bool IClipboard.CanUndo {
      get {
        var pControl = this.ActiveControl as TextBoxBase;
        return pControl != null && (pControl).CanUndo;
      }
    }
    #endregion
  }
}
