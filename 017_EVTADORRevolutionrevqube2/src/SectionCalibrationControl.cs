// From 073_EVTADORRevolutionrev1280v307cyle/src/SectionCalibrationControl.cs, namespace renamed.
#region Using directives

using System;  
using System.ComponentModel;  
using System.Drawing;  
using System.Windows.Forms;  
using EVTADOR.Revolution.Interfaces;
#endregion

namespace EVTADOR.Revolution.revqube2
{
  /// -------------------------------------------------------------------------------
  /// <summary>
  ///   User interface element for interacting with the hardware and conducting 
  ///   section calibration routines on a pair of loadcells.
  /// </summary> 
  /// -------------------------------------------------------------------------------
  public class SectionCalibrationControl : System.Windows.Forms.UserControl
  {
    // ===== Members =========================================================
    // Data
    private Loadcell m_cellOne;
    private Loadcell m_cellTwo;

    // Display
    private System.Windows.Forms.PictureBox picContainer;
    private System.Windows.Forms.Label cellOneName;
    private System.Windows.Forms.Label cellTwoName;
    private System.Windows.Forms.Button measureButton;

    private System.Windows.Forms.Label cellOneNormal;
    private System.Windows.Forms.Label status;
    private System.Windows.Forms.Label cellTwoNormal;

		/// -------------------------------------------------------------------------------
		/// <summary>
		///     Required designer variable.
		/// </summary>
		/// -------------------------------------------------------------------------------
		private System.ComponentModel.Container components = null;
    ///Defind delegate 
    public delegate void SectionMeasurePressEventHandler(object sender, EventArgs args);
    /// <summary>defind section measurepress event</summary>
    public event SectionMeasurePressEventHandler SectionMeasurePress;

    // ===== Constructor with InitializeComponent ============================
    public  SectionCalibrationControl()
    {
      InitializeComponent();
    }
    /// <summary>
		/// Registers Loadcells with data changed event to update display, 
		/// sets names
		/// </summary>
    /// <param name="cellOne">Loadcell from datamanager to register and update</param>
    /// <param name="cellTwo">Loadcell from datamanager to register and update</param>
    public void Init(Loadcell cellOne, Loadcell cellTwo)
		{
      // The cells are stored even when null, and CellOne/CellTwo return them exactly as given.
      m_cellOne = cellOne;
      m_cellTwo = cellTwo;

      // Names are shown and handlers attached only when both cells are present. If either is null,
      // neither cell is subscribed and both names are blank.
      if (cellOne != null && cellTwo != null)
      {
        this.cellOneName.Text = this.m_cellOne.Id;
			  this.cellTwoName.Text = this.m_cellTwo.Id;

			  // Both cells share one handler, and Cell_DataChanged tells them apart by sender.
			  // Each call to Init adds one subscription per cell, while Dispose removes one.
			  this.m_cellOne.DataChanged += new IndicatorChildBase.DataChangedEventHandler(this.Cell_DataChanged);
			  this.m_cellTwo.DataChanged += new IndicatorChildBase.DataChangedEventHandler(this.Cell_DataChanged);
      }
      else
      {
        this.cellOneName.Text = this.cellTwoName.Text = "";
      }
      this.status.Text = "";
      // The values show "---" until the first DataChanged event arrives for each cell.
      this.cellOneNormal.Text = this.cellTwoNormal.Text = "---";

		}// Init()	
		
    /// -------------------------------------------------------------------------------
		/// <summary>
		///     Clean up any resources being used.
		/// </summary>
		/// -------------------------------------------------------------------------------
    protected override void Dispose(bool disposing)
    {
      if(disposing)
      {
				try
				{
					// Uses the same both-non-null test as Init, so a control given a null cell
					// never tries to detach. Exceptions while detaching are swallowed so that
					// components and the base class still get disposed.
					if(m_cellOne != null && m_cellTwo != null)
					{
						// A newly created delegate removes the earlier subscription, because
						// delegate equality compares target and method, not instance.
						m_cellOne.DataChanged -= new IndicatorChildBase.DataChangedEventHandler(this.Cell_DataChanged);
						m_cellTwo.DataChanged -= new IndicatorChildBase.DataChangedEventHandler(this.Cell_DataChanged);
					}
				}
				catch{}

        if (components != null) 
				{
          components.Dispose();
        }
       
      }
    
       base.Dispose( disposing );  
    }// Dispose()

		#region Component Designer generated code
		/// -------------------------------------------------------------------------------
		/// <summary>
		///     Required method for Designer support - do not modify
		///     the contents of this method with the code editor.
		/// </summary>
		/// -------------------------------------------------------------------------------
		private void InitializeComponent()
		{
            this.picContainer = new System.Windows.Forms.PictureBox();
            this.measureButton = new System.Windows.Forms.Button();
            this.cellOneNormal = new System.Windows.Forms.Label();
            this.status = new System.Windows.Forms.Label();
            this.cellTwoNormal = new System.Windows.Forms.Label();
            this.cellOneName = new System.Windows.Forms.Label();
            this.cellTwoName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // picContainer
            // 
            this.picContainer.BackColor = System.Drawing.Color.White;
            this.picContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picContainer.Location = new System.Drawing.Point(0, 0);
            this.picContainer.Name = "picContainer";
            this.picContainer.Size = new System.Drawing.Size(480, 45);
            this.picContainer.TabIndex = 13;
            this.picContainer.TabStop = false;
            // 
            // measureButton
            // 
            this.measureButton.Location = new System.Drawing.Point(136, 7);
            this.measureButton.Name = "measureButton";
            this.measureButton.Size = new System.Drawing.Size(80, 30);
            this.measureButton.TabIndex = 2;
            this.measureButton.Text = "Measure";
            this.measureButton.Click += new System.EventHandler(this.measureButton_Click);
            // 
            // cellOneNormal
            // 
            this.cellOneNormal.BackColor = System.Drawing.Color.White;
            this.cellOneNormal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cellOneNormal.Location = new System.Drawing.Point(376, 2);
            this.cellOneNormal.Name = "cellOneNormal";
            this.cellOneNormal.Size = new System.Drawing.Size(96, 18);
            this.cellOneNormal.TabIndex = 4;
            this.cellOneNormal.Text = "---";
            this.cellOneNormal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // status
            // 
            this.status.BackColor = System.Drawing.Color.White;
            this.status.Location = new System.Drawing.Point(224, 13);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(144, 18);
            this.status.TabIndex = 3;
            this.status.Text = "Status";
            this.status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cellTwoNormal
            // 
            this.cellTwoNormal.BackColor = System.Drawing.Color.White;
            this.cellTwoNormal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cellTwoNormal.Location = new System.Drawing.Point(376, 24);
            this.cellTwoNormal.Name = "cellTwoNormal";
            this.cellTwoNormal.Size = new System.Drawing.Size(96, 18);
            this.cellTwoNormal.TabIndex = 5;
            this.cellTwoNormal.Text = "---";
            this.cellTwoNormal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cellOneName
            // 
            this.cellOneName.BackColor = System.Drawing.Color.White;
            this.cellOneName.Location = new System.Drawing.Point(8, 2);
            this.cellOneName.Name = "cellOneName";
            this.cellOneName.Size = new System.Drawing.Size(120, 18);
            this.cellOneName.TabIndex = 0;
            this.cellOneName.Text = "cellOneName";
            this.cellOneName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cellTwoName
            // 
            this.cellTwoName.BackColor = System.Drawing.Color.White;
            this.cellTwoName.Location = new System.Drawing.Point(8, 24);
            this.cellTwoName.Name = "cellTwoName";
            this.cellTwoName.Size = new System.Drawing.Size(120, 18);
            this.cellTwoName.TabIndex = 1;
            this.cellTwoName.Text = "cellTwoName";
            this.cellTwoName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SectionCalibrationControl
            // 
            this.Controls.Add(this.cellTwoName);
            this.Controls.Add(this.cellOneName);
            this.Controls.Add(this.cellTwoNormal);
            this.Controls.Add(this.cellOneNormal);
            this.Controls.Add(this.status);
            this.Controls.Add(this.measureButton);
            this.Controls.Add(this.picContainer);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SectionCalibrationControl";
            this.Size = new System.Drawing.Size(480, 45);
            this.ResumeLayout(false);

    }
		#endregion

		/// <summary>
		/// Raises the section measurepress event
		/// </summary>
		/// <param name="e">Event args</param>
    protected virtual void OnSectionMeasurePress(EventArgs e)
    {
      // With no subscribers, pressing Measure does nothing. The button only raises this event, and
      // any measuring is left to the handlers.
      if(SectionMeasurePress != null)
        SectionMeasurePress(this, e);
    }

		/// <summary>
		/// Handler for measure button click that triggers MeasurePress event
		/// </summary>
		/// <param name="sender">Object calling handler</param>
		/// <param name="e">Event args</param>
		private void measureButton_Click(object sender, System.EventArgs e)
		{
      OnSectionMeasurePress(new EventArgs());
        
		}
    
		/// <summary>Handler that updates display</summary>
		/// <param name="sender">Object calling handler</param>
    /// <param name="e">Data Changed event args</param>
    private void Cell_DataChanged( object sender, IndicatorChildBase.DataChangedEventArgs e )
    {
      // Any sender other than m_cellOne, including m_cellTwo, updates the second label. Each label
      // shows the cell's Trim value through ToString.
      if(sender == m_cellOne)
      {
        this.cellOneNormal.Text = this.m_cellOne.Trim.ToString();
      }
      else
      {
        this.cellTwoNormal.Text = this.m_cellTwo.Trim.ToString();
      }
      this.Invalidate(); 
    }
    


    // ===== Properties ======================================================
    /// <summary>get loadcell 1</summary>
		public Loadcell CellOne
		{
			get { return m_cellOne; }
		}
    /// <summary>get loadcell 2</summary>
		public Loadcell CellTwo
		{
			get { return m_cellTwo; }
		}
    /// <summary>status text</summary>
    public string Status
    {
      // Callers can overwrite the status text at any time, and Init resets it to empty.
      get	{	return this.status.Text; }
      set { this.status.Text = value; }
    }
    /// <summary>enable/disable measure button</summary>
    public bool EnableSectionMeasure
    {
      // Reads and writes the Measure button's Enabled flag directly. While it is false, clicks
      // never reach OnSectionMeasurePress.
      get { return this.measureButton.Enabled; }
      set { this.measureButton.Enabled = value; }
    }
    
	}// class SectionCalibrationControl 

}// namespace EVTADOR.Revolution.revqube2
