/*
 * A WinForms user control that edits the analog output settings held in an AnalogOut model, whose
 * entries it reads and writes by string key. The constructor builds the controls, hooks the shared
 * settings for the title tile image, then LoadData copies model values into list boxes, combo
 * boxes and text boxes while m_isLoading stops the change handlers from writing them back. After
 * loading, a list selection stores its displayed text in the matching entry's Value, and a text
 * box parses its text into a number, showing an ErrorProvider icon if that fails. The interface
 * members let a host swap in a plain text view, reload defaults, print, sync with the indicator
 * and run clipboard commands on the focused text box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;

using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev720.Base;

namespace EVTADOR.Revolution.rev720.Analog
{
	/// <summary>
	/// Summary description for AnalogControl.
	/// </summary>
	public class AnalogControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		#region Declarations

		internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.Panel Panel2;
		/// <summary>
		/// Marks a text box whose last edit could not be converted or stored; cleared with an empty
		/// message on the next good edit.
		/// </summary>
		private	System.Windows.Forms.ErrorProvider	ErrorProvider1;
		
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		internal System.Windows.Forms.Label label1;
		internal System.Windows.Forms.ListBox lstSource;
		internal System.Windows.Forms.Label label2;
		internal System.Windows.Forms.ListBox lstErrorAction;
		internal System.Windows.Forms.Label label3;
		internal System.Windows.Forms.ListBox lstOffset;
		internal System.Windows.Forms.Label label4;
		internal System.Windows.Forms.TextBox txtMin;
		internal System.Windows.Forms.Label label5;
		internal System.Windows.Forms.TextBox txtMax;
		internal System.Windows.Forms.Label label6;
		internal System.Windows.Forms.TextBox txtTWZero;
		internal System.Windows.Forms.Label label7;
		internal System.Windows.Forms.TextBox txtTWSpan;
		internal System.Windows.Forms.Label label8;
		internal System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox minNegList;
		private System.Windows.Forms.ComboBox maxNegList;
		internal System.Windows.Forms.ListBox modeList;
		internal System.Windows.Forms.Label label10;
		private System.ComponentModel.Container components = null;
		
		private AnalogOut					m_analogOut;			// Object model that this control handles
		/// <summary>
		/// Null except while the text view is shown; SetView alone creates and disposes it.
		/// </summary>
		private	System.Windows.Forms.RichTextBox	m_rtfTextView = null;

		/// <summary>
		/// Whether or not we are loading the indicator model data.
		/// </summary>
		private bool m_isLoading = false;

		/// <summary>
		/// The settings object is subscribed to in the constructor, and Dispose must unsubscribe so
		/// SettingsChanged never runs against a disposed label.
		/// </summary>
		private EVTADOR.Revolution.Library.AppSettings m_Settings;

		/// <summary>
		/// KeyPress limit for the min and max boxes: with 8, an eighth character is accepted and a
		/// ninth non-backspace key is refused.
		/// </summary>
		private const int MAX_MIN_LIMIT = 8;
		/// <summary>
		/// KeyPress limit for the zero and span calibration boxes, one less than the min/max limit.
		/// </summary>
		private const int TWEAK_LIMIT = 7;
		#endregion

		#region initialize

		/// <summary>
		/// InitializeComponent must come first so the controls exist, and m_analogOut must be set
		/// before LoadData, which reads every value from it.
		/// </summary>
		public AnalogControl(AnalogOut analogOut)
		{
			InitializeComponent();

			// Register for settings changed so we can deal with the tile background when
			// tile settings change
			m_Settings = AppSettings.Create();
			m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);

			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
			
			m_analogOut = analogOut;
			LoadData();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// A new delegate built from the same target and method compares equal, so this
				// removes the handler added in the constructor.
				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AnalogControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.maxNegList = new System.Windows.Forms.ComboBox();
			this.minNegList = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.txtTWSpan = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtTWZero = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtMax = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtMin = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.lstOffset = new System.Windows.Forms.ListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.lstErrorAction = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lstSource = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.modeList = new System.Windows.Forms.ListBox();
			this.label10 = new System.Windows.Forms.Label();
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel1
			// 
			this.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.Panel1.Controls.Add(this.lblTitle);
			this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel1.Location = new System.Drawing.Point(0, 0);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(504, 36);
			this.Panel1.TabIndex = 0;
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
			this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(504, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = " Analog Output";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Panel2
			// 
			this.Panel2.AutoScroll = true;
			this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Panel2.Controls.Add(this.tabSections);
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Panel2.Location = new System.Drawing.Point(0, 36);
			this.Panel2.Name = "Panel2";
			this.Panel2.Size = new System.Drawing.Size(504, 440);
			this.Panel2.TabIndex = 1;
			// 
			// tabSections
			// 
			this.tabSections.Controls.Add(this.TabPage1);
			this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
			this.tabSections.Location = new System.Drawing.Point(4, 4);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(484, 420);
			this.tabSections.TabIndex = 0;
			// 
			// TabPage1
			// 
			this.TabPage1.Controls.Add(this.modeList);
			this.TabPage1.Controls.Add(this.label10);
			this.TabPage1.Controls.Add(this.maxNegList);
			this.TabPage1.Controls.Add(this.minNegList);
			this.TabPage1.Controls.Add(this.label9);
			this.TabPage1.Controls.Add(this.label8);
			this.TabPage1.Controls.Add(this.txtTWSpan);
			this.TabPage1.Controls.Add(this.label7);
			this.TabPage1.Controls.Add(this.txtTWZero);
			this.TabPage1.Controls.Add(this.label6);
			this.TabPage1.Controls.Add(this.txtMax);
			this.TabPage1.Controls.Add(this.label5);
			this.TabPage1.Controls.Add(this.txtMin);
			this.TabPage1.Controls.Add(this.label4);
			this.TabPage1.Controls.Add(this.lstOffset);
			this.TabPage1.Controls.Add(this.label3);
			this.TabPage1.Controls.Add(this.lstErrorAction);
			this.TabPage1.Controls.Add(this.label2);
			this.TabPage1.Controls.Add(this.lstSource);
			this.TabPage1.Controls.Add(this.label1);
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(476, 394);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "General";
			// 
			// maxNegList
			// 
			this.maxNegList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.maxNegList.Location = new System.Drawing.Point(264, 288);
			this.maxNegList.Name = "maxNegList";
			this.maxNegList.Size = new System.Drawing.Size(184, 21);
			this.maxNegList.TabIndex = 19;
			this.maxNegList.SelectedIndexChanged += new System.EventHandler(this.maxNegList_SelectedIndexChanged);
			// 
			// minNegList
			// 
			this.minNegList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.minNegList.Location = new System.Drawing.Point(264, 240);
			this.minNegList.Name = "minNegList";
			this.minNegList.Size = new System.Drawing.Size(184, 21);
			this.minNegList.TabIndex = 17;
			this.minNegList.SelectedIndexChanged += new System.EventHandler(this.minNegList_SelectedIndexChanged);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Location = new System.Drawing.Point(264, 272);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(184, 18);
			this.label9.TabIndex = 18;
			this.label9.Text = "Maximum Negative";
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Location = new System.Drawing.Point(264, 224);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(184, 18);
			this.label8.TabIndex = 16;
			this.label8.Text = "Minimum Negative";
			// 
			// txtTWSpan
			// 
			this.txtTWSpan.Location = new System.Drawing.Point(264, 192);
			this.txtTWSpan.Name = "txtTWSpan";
			this.txtTWSpan.Size = new System.Drawing.Size(184, 21);
			this.txtTWSpan.TabIndex = 15;
			this.txtTWSpan.Text = "";
			this.txtTWSpan.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTWSpan_KeyPress);
			this.txtTWSpan.TextChanged += new System.EventHandler(this.txtTWSpan_TextChanged);
			this.txtTWSpan.Leave += new System.EventHandler(this.txtTWSpan_Leave);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(264, 176);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(184, 18);
			this.label7.TabIndex = 14;
			this.label7.Text = "Span Calibration";
			// 
			// txtTWZero
			// 
			this.txtTWZero.Location = new System.Drawing.Point(264, 144);
			this.txtTWZero.Name = "txtTWZero";
			this.txtTWZero.Size = new System.Drawing.Size(184, 21);
			this.txtTWZero.TabIndex = 13;
			this.txtTWZero.Text = "";
			this.txtTWZero.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTWZero_KeyPress);
			this.txtTWZero.TextChanged += new System.EventHandler(this.txtTWZero_TextChanged);
			this.txtTWZero.Leave += new System.EventHandler(this.txtTWZero_Leave);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(264, 128);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(184, 18);
			this.label6.TabIndex = 12;
			this.label6.Text = "Zero Calibration";
			// 
			// txtMax
			// 
			this.txtMax.Location = new System.Drawing.Point(264, 88);
			this.txtMax.Name = "txtMax";
			this.txtMax.Size = new System.Drawing.Size(184, 21);
			this.txtMax.TabIndex = 11;
			this.txtMax.Text = "";
			this.txtMax.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMax_KeyPress);
			this.txtMax.TextChanged += new System.EventHandler(this.txtMax_TextChanged);
			this.txtMax.Leave += new System.EventHandler(this.txtMax_Leave);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(264, 72);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(184, 18);
			this.label5.TabIndex = 10;
			this.label5.Text = "Maximum Value Tracked";
			// 
			// txtMin
			// 
			this.txtMin.Location = new System.Drawing.Point(264, 40);
			this.txtMin.Name = "txtMin";
			this.txtMin.Size = new System.Drawing.Size(184, 21);
			this.txtMin.TabIndex = 9;
			this.txtMin.Text = "";
			this.txtMin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMin_KeyPress);
			this.txtMin.TextChanged += new System.EventHandler(this.txtMin_TextChanged);
			this.txtMin.Leave += new System.EventHandler(this.txtMin_Leave);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(264, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(184, 18);
			this.label4.TabIndex = 8;
			this.label4.Text = "Minimum Value Tracked";
			// 
			// lstOffset
			// 
			this.lstOffset.Location = new System.Drawing.Point(32, 256);
			this.lstOffset.Name = "lstOffset";
			this.lstOffset.Size = new System.Drawing.Size(184, 43);
			this.lstOffset.TabIndex = 7;
			this.lstOffset.SelectedIndexChanged += new System.EventHandler(this.lstOffset_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(32, 238);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(184, 18);
			this.label3.TabIndex = 6;
			this.label3.Text = "Offset";
			// 
			// lstErrorAction
			// 
			this.lstErrorAction.Location = new System.Drawing.Point(32, 184);
			this.lstErrorAction.Name = "lstErrorAction";
			this.lstErrorAction.Size = new System.Drawing.Size(184, 43);
			this.lstErrorAction.TabIndex = 5;
			this.lstErrorAction.SelectedIndexChanged += new System.EventHandler(this.lstErrorAction_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(32, 168);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(184, 18);
			this.label2.TabIndex = 4;
			this.label2.Text = "Error Action";
			// 
			// lstSource
			// 
			this.lstSource.Location = new System.Drawing.Point(32, 40);
			this.lstSource.Name = "lstSource";
			this.lstSource.Size = new System.Drawing.Size(184, 43);
			this.lstSource.TabIndex = 1;
			this.lstSource.SelectedIndexChanged += new System.EventHandler(this.lstSource_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(32, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(184, 18);
			this.label1.TabIndex = 0;
			this.label1.Text = "Source";
			// 
			// ErrorProvider1
			// 
			this.ErrorProvider1.ContainerControl = this;
			// 
			// modeList
			// 
			this.modeList.Location = new System.Drawing.Point(32, 112);
			this.modeList.Name = "modeList";
			this.modeList.Size = new System.Drawing.Size(184, 43);
			this.modeList.TabIndex = 3;
			this.modeList.SelectedIndexChanged += new System.EventHandler(this.modeList_SelectedIndexChanged);
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Location = new System.Drawing.Point(32, 96);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(184, 18);
			this.label10.TabIndex = 2;
			this.label10.Text = "Mode";
			// 
			// AnalogControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Name = "AnalogControl";
			this.Size = new System.Drawing.Size(504, 476);
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Loads a command list into a listbox or combobox.
		/// </summary>
		/// <param name="listControl"></param>
		/// <param name="command"></param>
		private void LoadList(ListControl listControl, SerialCommandList command)
		{
			// ListBox and ComboBox keep separate Items collections, so each type is filled on its
			// own branch; any other ListControl throws.
			if (listControl is ListBox)
			{
				ListBox listBox = listControl as ListBox;
				// BeginUpdate/EndUpdate hold off repainting during the refill, and Clear first
				// keeps repeated loads from duplicating the items.
				listBox.BeginUpdate();
				listBox.Items.Clear();
				listBox.Items.AddRange(command.ParameterList.HumanReadableArray);
				listBox.EndUpdate();
			}
			else if (listControl is ComboBox)
			{
				ComboBox comboBox = listControl as ComboBox;
				comboBox.BeginUpdate();
				comboBox.Items.Clear();
				comboBox.Items.AddRange(command.ParameterList.HumanReadableArray);
				comboBox.EndUpdate();
			}
			else
				throw new ApplicationException("Control type must be a listbox or combobox");
		}


		private void LoadData()
		{
			// Setting SelectedIndex and Text below raises SelectedIndexChanged and TextChanged;
			// the flag makes those handlers skip writing to the model.
			m_isLoading = true;			// So that error checking is not fired
                        // General

			LoadList(lstSource, (SerialCommandList)m_analogOut["ALG.SOURCE#2"]);
			// FindStringExact returns -1 when no item equals the model value, and setting
			// SelectedIndex to -1 leaves nothing selected.
			lstSource.SelectedIndex = lstSource.FindStringExact(m_analogOut["ALG.SOURCE#2"].Value.ToString());

			LoadList(lstErrorAction, (SerialCommandList)m_analogOut["ALG.ERRACT#2"]);
			lstErrorAction.SelectedIndex = lstErrorAction.FindStringExact(m_analogOut["ALG.ERRACT#2"].Value.ToString());

			LoadList(lstOffset, (SerialCommandList)m_analogOut["ALG.OFFSET#2"]);
			lstOffset.SelectedIndex = lstOffset.FindStringExact(m_analogOut["ALG.OFFSET#2"].Value.ToString());
			LoadList(modeList, (SerialCommandList)m_analogOut["ALG.MODE#2"]);
			modeList.SelectedIndex = modeList.FindStringExact(m_analogOut["ALG.MODE#2"].Value.ToString());

			// The numbers are written with the current culture, the same culture the TextChanged
			// handlers parse with, so the text round-trips.
			txtMin.Text = m_analogOut["ALG.MIN#2"].ToString(System.Globalization.CultureInfo.CurrentCulture);
			txtMax.Text = m_analogOut["ALG.MAX#2"].ToString(System.Globalization.CultureInfo.CurrentCulture);

			txtTWZero.Text = m_analogOut["ALG.ZERO#2"].ToString(System.Globalization.CultureInfo.CurrentCulture);
			txtTWSpan.Text = m_analogOut["ALG.SPAN#2"].ToString(System.Globalization.CultureInfo.CurrentCulture);

			LoadList(minNegList, (SerialCommandList)m_analogOut["ALG.MINNEG#2"]);
			minNegList.SelectedIndex = minNegList.FindStringExact(m_analogOut["ALG.MINNEG#2"].Value.ToString());

			LoadList(maxNegList, (SerialCommandList)m_analogOut["ALG.MAXNEG#2"]);
			maxNegList.SelectedIndex = maxNegList.FindStringExact(m_analogOut["ALG.MAXNEG#2"].Value.ToString());

			m_isLoading = false;		// So that error checking is fired
		}


		/// <summary>
		/// Passed as the download callback in SendToIndicator; it always answers false.
		/// </summary>
		private bool DownloadScreenErrHandler(string Command)
		{
			// Function used only for mandatory ID commands, which are not valid for this indicator.
			return false;
		}
              #endregion

              #region Event Handlers
              #region Variable Objects

		/// <summary>
		/// Updates the model with the new mode.  The index is the dropdown list index.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void modeList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Stores the item's display text, the same text LoadData matched with FindStringExact,
			// not its index.
			if (!m_isLoading)
				m_analogOut["ALG.MODE#2"].Value = modeList.Text;
		}

		private void maxNegList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_analogOut["ALG.MAXNEG#2"].Value = maxNegList.Text; 
		}

		private void minNegList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_analogOut["ALG.MINNEG#2"].Value = minNegList.Text; 
		}
              #endregion


		/// <summary>
		/// Updates the tile background image and the tile image index
		/// if they have been changed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SettingsChanged(object sender, System.EventArgs e)
		{
			// The settings has changed so update the tile background image and
			// tile image index here as we are the object that needs to change.
			// Settings stores all the info so you know what has changed and 
			// can update what the image settings are.
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			// Both the image list and the index are copied again, because the handler is not told
			// which of them changed.
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}

        #region General
		/// <summary>
		/// Updates the model with the new source.  The index is the dropdown list index.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void lstSource_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_analogOut["ALG.SOURCE#2"].Value = lstSource.Text;
		}

		/// <summary>
		/// Updates the model with the new error action. The index is the dropdown list index.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void lstErrorAction_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_analogOut["ALG.ERRACT#2"].Value = lstErrorAction.Text;
		}

		private void lstOffset_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_analogOut["ALG.OFFSET#2"].Value = lstOffset.Text;
		}

		private void txtMin_TextChanged(object sender, EventArgs e)
		{
			// The try covers both the conversion and the model assignment, so a format error, an
			// overflow or an exception from the Value setter all show the icon; for example "abc"
			// or an empty box raises FormatException and the model keeps its previous value.
			try
			{
				if (!m_isLoading)
				{
					m_analogOut["ALG.MIN#2"].Value = Convert.ToDouble(txtMin.Text, System.Globalization.CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(txtMin, "");
				}
			}
			catch
			{
				ErrorProvider1.SetIconAlignment (this.txtMin, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError (this.txtMin, "Value out of range");
			}
		}

		private void txtMin_Leave(object sender, EventArgs e)
		{
			// Any text that failed to convert is replaced here by the last value the model
			// accepted; this assignment raises TextChanged, which stores that same value again and
			// clears the icon.
			txtMin.Text = m_analogOut["ALG.MIN#2"].ToString(System.Globalization.CultureInfo.CurrentCulture);		// Reformat number
		}

		private void txtMin_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Backspace is always let through so a full box can still be shortened; any other key
			// is refused once the length reaches the limit.
			if (e.KeyChar != (char)(Keys.Back))
			{
				if (txtMin.Text.Length >= MAX_MIN_LIMIT)
					e.Handled = true;
			}
		}

		private void txtMax_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (!m_isLoading)
				{
					m_analogOut["ALG.MAX#2"].Value = Convert.ToDouble(txtMax.Text, System.Globalization.CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(txtMax, "");
				}
			}
			catch
			{
				ErrorProvider1.SetIconAlignment (this.txtMax, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError (this.txtMax, "Value out of range");
			}
		}

		private void txtMax_Leave(object sender, EventArgs e)
		{
			txtMax.Text = m_analogOut["ALG.MAX#2"].ToString(System.Globalization.CultureInfo.CurrentCulture);		// Reformat number
		}

		private void txtMax_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar != (char)(Keys.Back))
			{
				if (txtMax.Text.Length >= MAX_MIN_LIMIT)
					e.Handled = true;
			}
		}

		private void txtTWZero_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (!m_isLoading)
				{
					// Zero calibration parses as Int32, so "1.5" raises FormatException here while
					// the min and max boxes accept decimals.
					m_analogOut["ALG.ZERO#2"].Value = Convert.ToInt32(txtTWZero.Text, System.Globalization.CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(txtTWZero, "");
				}
			}
			catch
			{
				ErrorProvider1.SetIconAlignment (this.txtTWZero, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError (this.txtTWZero, "Value out of range");
			}
		}

		private void txtTWZero_Leave(object sender, EventArgs e)
		{
			txtTWZero.Text = m_analogOut["ALG.ZERO#2"].ToString(System.Globalization.CultureInfo.CurrentCulture);		// Reformat number
		}

		private void txtTWZero_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar != (char)(Keys.Back))
			{
				if (txtTWZero.Text.Length >= TWEAK_LIMIT)
					e.Handled = true;
			}
		}

		private void txtTWSpan_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (!m_isLoading)
				{
					// Span calibration is an integer like zero, so "12.0" is flagged while "12" is
					// stored.
					m_analogOut["ALG.SPAN#2"].Value = Convert.ToInt32(txtTWSpan.Text, System.Globalization.CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(txtTWSpan, "");
				}
			}
			catch
			{
				ErrorProvider1.SetIconAlignment (this.txtTWSpan, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError (this.txtTWSpan, "Value out of range");
			}
		}

		private void txtTWSpan_Leave(object sender, EventArgs e)
		{
			txtTWSpan.Text = m_analogOut["ALG.SPAN#2"].ToString(System.Globalization.CultureInfo.CurrentCulture);		// Reformat number
		}

		private void txtTWSpan_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar != (char)(Keys.Back))
			{
				if (txtTWSpan.Text.Length >= TWEAK_LIMIT)
					e.Handled = true;
			}
		}
		#endregion

		#endregion

		#region IChildView...
		/// <summary>
		/// Layout is suspended so the swap between the tab control and the rich text box is laid
		/// out once, in ResumeLayout(true).
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
			this.SuspendLayout();
			if (newView == ChildViewType.ControllerGraphics)
			{
				// Leaving the text view disposes the rich text box and nulls the field, so the
				// next switch builds a fresh one with current model text.
				if (m_rtfTextView != null)
				{
					m_rtfTextView.Visible = false;
					this.Panel2.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}
				tabSections.Visible = true;
			}
			else	// TextView
			{
				// The box is created only when none exists, so repeated text-view requests neither
				// stack boxes nor refresh the text.
				if (m_rtfTextView == null)
				{
					tabSections.Visible = false;
					m_rtfTextView = new System.Windows.Forms.RichTextBox();
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.None;
					this.Panel2.Controls.Add(m_rtfTextView);

					// Get TextView data from model
					string textViewData = m_analogOut.GetTextViewData();
					m_rtfTextView.Text = textViewData;
					m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
					
					m_rtfTextView.Visible = true;
				}
			}
			this.ResumeLayout(true);
		}
		#endregion

		#region IReloadDefaults Members
		/// <summary>
		/// The model is reset first and LoadData then refreshes the controls, with m_isLoading
		/// stopping the refresh from being written back.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_analogOut).ReloadDefaults();
			LoadData();
		}
		#endregion

		#region IChildPrint Members
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			return ((IChildPrint)m_analogOut).GetPrintData(pc);
		}
		#endregion

		#region IChildSync Members
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			// Mandatory ID Callback
			DownloadErrorHandlerCallback DownloadScreenErrHandlerCallback = new DownloadErrorHandlerCallback(this.DownloadScreenErrHandler);
			// The callback hands DownloadScreenErrHandler to the model's send, and the model's
			// result is returned as is.
			return m_analogOut.SendToIndicator(indicatorComm, DownloadScreenErrHandlerCallback);
		}

		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			// LoadData runs whatever the result, so the controls show whatever the model holds
			// after a failed or partial read.
			bool success = m_analogOut.GetFromIndicator(indicatorComm, true);
			LoadData();
			return success;
		}
		#endregion

		#region IClipboard Members

		/// <summary>
		/// Cut and copy are offered only when the active control is a text box with selected text.
		/// </summary>
		bool IClipboard.CanCut
		{
			get
			{
				return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0);
			}
		}

		void IClipboard.Cut()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase textBox = (TextBoxBase)this.ActiveControl;
				if (textBox.SelectionLength > 0)
					textBox.Cut();
			}
		}

		bool IClipboard.CanCopy
		{
			get
			{
				return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0);
			}
		}

		void IClipboard.Copy()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase textBox = (TextBoxBase)this.ActiveControl;
				if (textBox.SelectionLength > 0)
					textBox.Copy();
			}
		}

		bool IClipboard.CanPaste
		{
			get
			{
				// Only the clipboard is checked here; Paste itself also requires the active
				// control to be a text box.
				return (System.Windows.Forms.Clipboard.ContainsText());
			}
		}

		void IClipboard.Paste()
		{
			if ((this.ActiveControl is TextBoxBase) && System.Windows.Forms.Clipboard.ContainsText())
				((TextBoxBase)this.ActiveControl).Paste ();
		}

		bool IClipboard.CanUndo
		{
			get
			{
				// Undo follows the active text box's own CanUndo, so it is false whenever focus is
				// on a list or combo box.
				return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).CanUndo);
			}
		}

		void IClipboard.Undo()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase textBox = (TextBoxBase)this.ActiveControl;
				if (textBox.CanUndo)
					textBox.Undo ();
			}
		}
		#endregion
	}
}
