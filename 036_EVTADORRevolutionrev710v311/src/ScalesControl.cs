/*
 * A user control that shows and edits one ScalesData configuration object handed in at
 * construction. The constructor builds the designer layout and subscribes to the application
 * settings so it hears when they change. It then copies the title's tile background from those
 * settings, keeps the scales object and calls LoadData. Dispose removes the settings subscription
 * before releasing designer components, so the settings object stops holding a reference to a
 * discarded control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library.Data;
using EVTADOR.Revolution.Library.Graphics;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.IO;

namespace EVTADOR.Revolution.rev710
{
	public partial class ScalesControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, IScaleWizard
	{
		//RichTextBox for RTF display of strings
		EVTADOR.Revolution.Library.AppSettings m_Settings = null;
		private RichTextBox m_rtfTextView;
		//stores the scales Configuration Object
		private ScalesData m_Scales;
		// Flag used while loading to prevent ComboBoxes from triggering events
		private bool m_isLoading;

		//Required by the Windows Form Designer
		private System.ComponentModel.Container components;
		/// <summary>
		/// Designer-held controls. lblTitle is used straight after InitializeComponent in the
		/// constructor, so that call has to run first or the title setup would meet null fields.
		/// </summary>
		internal ErrorProvider ErrorProvider1;
		internal Panel Panel1;
		internal Panel Panel2;
		internal TileLabel lblTitle;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		internal System.Windows.Forms.ListBox lstMotionBand;
		internal System.Windows.Forms.ListBox lstTareFunction;
		internal System.Windows.Forms.ListBox lstOverload;
		internal System.Windows.Forms.ListBox lstZeroRange;
		internal System.Windows.Forms.ListBox lstZeroTrackBand;
		internal System.Windows.Forms.TextBox txtGraduations;
		internal System.Windows.Forms.Label Label4;
		internal System.Windows.Forms.Label Label12;
		internal System.Windows.Forms.Label Label13;
		internal System.Windows.Forms.Label Label14;
		internal System.Windows.Forms.Label Label15;
		internal System.Windows.Forms.Label Label16;
		internal System.Windows.Forms.TabPage TabPage2;
		internal System.Windows.Forms.TabControl tabFormatting;
		internal System.Windows.Forms.TabPage TabPage4;
		internal System.Windows.Forms.ListBox lstPriUnits;
		internal System.Windows.Forms.ListBox lstPriDspDiv;
		internal System.Windows.Forms.ListBox lstPriDecPoint;
		internal System.Windows.Forms.Label Label3;
		internal System.Windows.Forms.Label Label2;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.TabPage TabPage5;
		internal System.Windows.Forms.Button btnSelectSecMultiplier;
		internal System.Windows.Forms.TextBox txtSecMultiplier;
		internal System.Windows.Forms.Label Label18;
		internal System.Windows.Forms.ListBox lstSecUnits;
		internal System.Windows.Forms.ListBox lstSecDspDiv;
		internal System.Windows.Forms.ListBox lstSecDecPoint;
		internal System.Windows.Forms.Label Label5;
		internal System.Windows.Forms.Label Label6;
		internal System.Windows.Forms.Label Label17;
		internal System.Windows.Forms.TabPage TabPage3;
		internal System.Windows.Forms.ListBox lstDFThreshold;
		internal System.Windows.Forms.ListBox lstDFSensitivity;
		internal System.Windows.Forms.Label Label11;
		internal System.Windows.Forms.Label Label10;
		internal System.Windows.Forms.GroupBox GroupBox1;
		internal System.Windows.Forms.ListBox lstDigFilter2;
		internal System.Windows.Forms.ListBox lstDigFilter1;
		internal System.Windows.Forms.Label Label8;
		internal System.Windows.Forms.Label Label7;
		private Label label9;
		private GradientLabel lblPrimaryGrads;
		private Label label20;
		private GradientLabel lblPrimaryCapacity;
		private Label label19;
		private Label label21;
		private GradientLabel lblSecondaryGrads;
		private GradientLabel lblSecondaryCapacity;
		private Button btnWizard;
		private CheckBox chkRattleTrap;
		internal ListBox lstSampleRate;
		internal Label label22;
		private Button btnFilteringHelp;
		internal ListBox lstDisplayRate;
		internal Label label24;
		private Label label23;
		private ListBox lstAnalogFilter;

		public ScalesControl(ScalesData ScaleObj)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Add any initialization after the InitializeComponent() call
			m_Settings = AppSettings.Create();
			// From here the event holds a reference to this control, which keeps it reachable
			// through m_Settings until Dispose removes the same handler.
			m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
			// The title takes its tile image and index from the settings as they stand at
			// construction time.
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;

			m_Scales = ScaleObj;

			// LoadData runs last, once the designer controls, the settings subscription and the
			// scales object are all in place.
			LoadData();
		}

		//UserControl overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			// Other managed objects, the settings event and the component container, are touched
			// only on an explicit dispose. A finalizer call goes straight to the base class.
			if (disposing)
			{
				// A fresh delegate still removes the earlier one, because delegates compare equal
				// when their target and method match.
				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
				// The container is null-checked because nothing here guarantees it was ever
				// created.
				if (components != null)
				{
					components.Dispose();
				}
			}
			// Called on both paths so the base control releases its own handle and resources.
			base.Dispose(disposing);
		}
	}
}
