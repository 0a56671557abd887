/*
 * Shows one calibration section for a pair of cells: their names, each cell's NormalizationValue,
 * a status line and a Measure button. Init binds the cells and subscribes to their DataChanged
 * events so the value labels refresh, and Dispose removes those subscriptions. Pressing Measure
 * only raises MeasurePress; the owner does the measuring and sets Status and EnableMeasure.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EVTADOR.Revolution;

#pragma warning disable

namespace EVTADOR.Revolution.revqube.v313
{
  public class SectionCalibrationControl : System.Windows.Forms.UserControl
  {
    private Cell				m_cellOne, m_cellTwo;
    private System.Windows.Forms.PictureBox picContainer;
    private System.Windows.Forms.Label cellOneName;
    private System.Windows.Forms.Label cellTwoName;
    private System.Windows.Forms.Button measureButton;
    private System.Windows.Forms.Label cellOneNormal;
    private System.Windows.Forms.Label status;
    private System.Windows.Forms.Label cellTwoNormal;
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    public delegate void MeasurePressEventHandler(object sender, EventArgs args);
    public event MeasurePressEventHandler MeasurePress;
    protected virtual void OnMeasurePress(EventArgs e)
    {
      if(MeasurePress != null)
        MeasurePress(this, e);
    }

    // constructor
    public SectionCalibrationControl()
    {
      InitializeComponent();
    }

    // init our data
    public void Init(Cell cellOne, Cell cellTwo)
    {
      // Init must run before the control is useful: it leaves Measure disabled and shows "---" for
      // both values until a cell raises DataChanged. Names and handlers are set only when both
      // cells are non-null; if either is null, both names are blanked and no events are hooked.
      m_cellOne = cellOne;
      m_cellTwo = cellTwo;

      // set our text, attach event handlers, etc
      if(cellOne != null && cellTwo != null)
      {
        cellOneName.Text = m_cellOne.Name;
        cellTwoName.Text = m_cellTwo.Name;
        m_cellOne.DataChanged += new DataChildBase.DataChangedEventHandler(Cell_DataChanged);
        m_cellTwo.DataChanged += new DataChildBase.DataChangedEventHandler(Cell_DataChanged);
      }
      else
      {
        cellOneName.Text = cellTwoName.Text = "";
      }
      status.Text = "";
      cellOneNormal.Text = cellTwoNormal.Text = "---";
      this.EnableMeasure = false;
    }

    // cleanup
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        // remove event handlers
        try
        {
          if(m_cellOne != null && m_cellTwo != null)
          {
            // A new delegate for the same instance and method compares equal, so this removes the
            // handler added in Init. Any exception here is swallowed so the rest of disposal still
            // runs.
            m_cellOne.DataChanged -= new DataChildBase.DataChangedEventHandler(Cell_DataChanged);
            m_cellTwo.DataChanged -= new DataChildBase.DataChangedEventHandler(Cell_DataChanged);
          }
        }
        catch
        {
        }

        if(components != null)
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
      this.cellOneNormal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
      this.cellTwoNormal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.Name = "SectionCalibrationControl";
      this.Size = new System.Drawing.Size(480, 45);
      this.ResumeLayout(false);
    }
    #endregion

    // get the cell objects
    public Cell CellOne
    {
      get
      {
        return m_cellOne;
      }
    }
    public Cell CellTwo
    {
      get
      {
        return m_cellTwo;
      }
    }

    // get/set the status text
    public string Status
    {
      // Blank after Init, and the control never writes it otherwise, so it shows only what the
      // owner assigns.
      get
      {
        return status.Text;
      }
      set
      {
        status.Text = value;
      }
    }

    // get/set the measure button enable state
    public bool EnableMeasure
    {
      get
      {
        return measureButton.Enabled;
      }
      set
      {
        measureButton.Enabled = value;
      }
    }

    #region private methods
    private void measureButton_Click(object sender, System.EventArgs e)
    {
      // bubble the event
      OnMeasurePress(new EventArgs());
    }
    #endregion

    #region private event handlers
    private void Cell_DataChanged(object sender, DataChildBase.DataChangedEventArgs e)
    {
      // Any sender other than cell one updates the second label, so this handler relies on being
      // attached only to these two cells.
      if(sender == m_cellOne)
        this.cellOneNormal.Text = m_cellOne.NormalizationValue.ToString();
      else
        this.cellTwoNormal.Text = m_cellTwo.NormalizationValue.ToString();
    }
    #endregion
  }
}
