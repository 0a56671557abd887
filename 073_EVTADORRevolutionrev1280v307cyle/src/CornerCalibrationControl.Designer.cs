using System.Drawing;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev1280.v308.cyleDex {
    public class CornerCalibrationControl : System.Windows.Forms.UserControl {

        #region INSTANCE VARIABLES
        private Loadcell m_cellOne;
        #endregion
        #region WINDOWS FORM CONTROLS
        private System.Windows.Forms.PictureBox picContainer;
        private System.Windows.Forms.Label cellOneName;
        private System.Windows.Forms.Button measureButton;
        private System.Windows.Forms.Label cellOneNormal;
        private System.Windows.Forms.Label status;
        #endregion
        #region REQUIRED - VISUAL STUDIO STUFF
        private System.ComponentModel.Container components = null;
        public CornerCalibrationControl() {
            InitializeComponent();
        }
        public void Init(Loadcell cellOne) {
            m_cellOne = cellOne;
            if (cellOne != null) {
                this.cellOneName.Text = m_cellOne.Id;
                m_cellOne.DataChanged += new IndicatorChildBase.DataChangedEventHandler(this.Cell_DataChanged);
            }
            else
                this.cellOneName.Text = "";

            this.status.Text = "";
            this.cellOneNormal.Text = "---";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                try {
                    if (m_cellOne != null) {
                        m_cellOne.DataChanged -= new IndicatorChildBase.DataChangedEventHandler(this.Cell_DataChanged);
                    }
                }
                catch {
                }
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            this.picContainer = new System.Windows.Forms.PictureBox();
            this.measureButton = new System.Windows.Forms.Button();
            this.cellOneNormal = new System.Windows.Forms.Label();
            this.status = new System.Windows.Forms.Label();
            this.cellOneName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // picContainer
            //
            this.picContainer.BackColor = System.Drawing.Color.White;
            this.picContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picContainer.Dock = DockStyle.Fill;
            this.picContainer.Location = new System.Drawing.Point(0, 0);
            this.picContainer.Name = "picContainer";
            this.picContainer.Size = new System.Drawing.Size(480, 24);
            this.picContainer.TabIndex = 13;
            this.picContainer.TabStop = false;
            //
            // measureButton
            //
            this.measureButton.Location = new System.Drawing.Point(136, 2);
            this.measureButton.Name = "measureButton";
            this.measureButton.Size = new System.Drawing.Size(80, 19);
            this.measureButton.TabIndex = 2;
            this.measureButton.Text = "Measure";
            this.measureButton.Click += new System.EventHandler(this.measureButton_Click);
            //
            // cellOneNormal
            //
            this.cellOneNormal.BackColor = System.Drawing.Color.White;
            this.cellOneNormal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.cellOneNormal.Location = new System.Drawing.Point(376, 5);
            this.cellOneNormal.Name = "cellOneNormal";
            this.cellOneNormal.Size = new System.Drawing.Size(96, 15);
            this.cellOneNormal.TabIndex = 4;
            this.cellOneNormal.Text = "---";
            this.cellOneNormal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // status
            //
            this.status.BackColor = System.Drawing.Color.White;
            this.status.Location = new System.Drawing.Point(224, 5);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(144, 15);
            this.status.TabIndex = 3;
            this.status.Text = "Status";
            this.status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // cellOneName
            //
            this.cellOneName.BackColor = System.Drawing.Color.White;
            this.cellOneName.Location = new System.Drawing.Point(8, 5);
            this.cellOneName.Name = "cellOneName";
            this.cellOneName.Size = new System.Drawing.Size(120, 15);
            this.cellOneName.TabIndex = 0;
            this.cellOneName.Text = "Weight Position";
            this.cellOneName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // CornerCalibrationControl
            //
            this.Controls.Add(this.cellOneName);
            this.Controls.Add(this.cellOneNormal);
            this.Controls.Add(this.status);
            this.Controls.Add(this.measureButton);
            this.Controls.Add(this.picContainer);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "CornerCalibrationControl";
            this.Size = new System.Drawing.Size(480, 24);
            this.ResumeLayout(false);
        }
        #endregion

        #region EVENTS
        public delegate void CornerMeasurePressEventHandler(object sender, System.EventArgs args);
        public event CornerMeasurePressEventHandler CornerMeasurePress;
        protected virtual void OnCornerMeasurePress(System.EventArgs e)
        {
            if (CornerMeasurePress != null) {
                CornerMeasurePress(this, e);
            }
        }
        #endregion

        #region EVENT HANDLERS
        private void measureButton_Click(object sender, System.EventArgs e) {
            OnCornerMeasurePress(new System.EventArgs());
        }

        private void Cell_DataChanged(object sender, IndicatorChildBase.DataChangedEventArgs e) {
            if (sender == m_cellOne) {
                this.cellOneNormal.Text = m_cellOne.Trim.ToString();
            }
            this.Invalidate();
        }
        #endregion
        #region PROPERTIES
        public Loadcell CellOne {
            get { return m_cellOne; }
        }
        public string Status {
            get { return status.Text; }
            set { status.Text = value; }
        }
        public bool EnableCornerMeasure {
            get { return measureButton.Enabled; }
            set { measureButton.Enabled = value; }
        }
        #endregion
    }
}
