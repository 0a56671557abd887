/*
 * GeneralData holds the indicator's general settings, keeping a user value and a default value for
 * each setting in a two-slot array indexed by USRINDEX and DEFINDEX. It fills these from XML
 * factory defaults, from a stored config dictionary, or from the indicator's comm link, and writes
 * them back as KEY=value lines for saving or as labelled lines for printing. Static text lists,
 * loaded in the constructor, convert between stored machine values and display text, and the
 * property setters reject any text a list cannot map. Create hands out one shared instance until
 * Dispose clears it. GoToForm shows the indicator features as a tree grouped under section headers
 * and returns the leaf the user confirms through SelectedFeature.
 */
using System;
using System.Xml;
using System.Diagnostics;
using System.Globalization;
using System.Collections.Specialized;
using System.Reflection;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;


namespace EVTADOR.Revolution.revqube2
{
    /// <summary>
    /// Class to provide access to the indicator's general settings.  This allows the user
    /// to view and modify the current values.
    /// This class is a singleton.
    /// The design is similar with multiple indicator parameters being managed in a common array.
    /// Each parameter has two values - the user setting and the default setting - hence the
    /// various arrays are set to two in size.  The value of each parameter is actually a string,
    /// but it can also represent a number or a boolean.  Values passed into to routines, such as
    /// the UpdateValue routine must conform to the same machine readable formats that were read in
    /// to the object.  
    /// </summary>
    public sealed class GeneralData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
    {
		/// <summary>
		/// These lists are static and shared, and each new instance replaces them in LoadLists; the
		/// property getters and setters use them, so they must be loaded before any property is
		/// read or set.
		/// </summary>
		static TextList m_dateFormatList;
		static TextList m_dateSeparatorList;
		static TextList m_timeFormatList;
		static TextList m_timeSeparatorList;
		static TextList m_sampleRateList;
		static TextList m_adFirList;
		/// <summary>
		/// Create returns this instance and Dispose sets it back to null, so the next Create after
		/// Dispose builds a fresh object.
		/// </summary>
		static GeneralData m_singletonInstance = null;

			/// <summary>
			/// XPath to the General dataset, passed to the base constructor.
			/// </summary>
			const string XPATH = "//Revolution/Indicator/Dataset[@type='General']";

			/// <summary>
			/// Each key names one parameter in the XML defaults, the config dictionary, the comm
			/// link and the output text; its paired array keeps the user value and the default
			/// value.
			/// </summary>
			const string DATEFMT = "DATEFMT";
			string[] m_dateFormat = new string[2];
			const string DATESEP = "DATESEP";
			string[] m_dateSeparator = new string[2];
			const string TIMEFMT = "TIMEFMT";
			string[] m_timeFormat = new string[2];
			const string TIMESEP = "TIMESEP";
			string[] m_timeSeparator = new string[2];
			const string SMPRAT = "SMPRAT";
			string[] m_sampleRate = new string[2];
			const string ADFIR = "AD.FIR";
			string[] m_adFir = new string[2];
			const string WARMUP = "WARMUP";
			/// <summary>
			/// Warmup is stored as an int rather than a string and has no text list; its setter
			/// allows only 0 to 10.
			/// </summary>
			int[] m_warmup = new int[2];



			//////////////////////////////////////////////////////////////////////////////////////////////////////////
			//  Constructor
			//////////////////////////////////////////////////////////////////////////////////////////////////////////
			private GeneralData(XmlDocument xmlDoc, Indicator indicator) : base (xmlDoc, XPATH, indicator)
			{
				LoadLists();
			}

			/// <summary>
			/// Only the first call's arguments are used; later calls ignore xmlDoc and indicator
			/// and return the existing instance until Dispose runs.
			/// </summary>
			static public GeneralData Create(XmlDocument xmlDoc, Indicator indicator)
			{
				if (m_singletonInstance == null)
				{
					m_singletonInstance = new GeneralData(xmlDoc, indicator);
				}
				return m_singletonInstance;
			}

			/// <summary>
			/// Clears only the singleton reference; the static lists keep their contents.
			/// </summary>
			public void Dispose()
			{
				m_singletonInstance = null;
			}

			protected internal override string ObjectName()
			{
				return "General Data";
			}

			/// <summary>
			/// Indicates this child has no other children
			/// </summary>
			/// <param name="xmlDoc"></param>
			protected override void CreateMyChildren(XmlDocument xmlDoc)
			{
				//  No children
			}

			/// <summary>
			/// Reads from factory default values in the Indicator/Dataset[type=General]
			/// </summary>
			/// <param name="xmlDoc"></param>
			protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
			{
				// Any exception is traced and swallowed, so fields assigned before the failing key
				// keep their new defaults, later ones stay unset, and the reload and not-dirty
				// steps are skipped.
				try
				{
					m_dateFormat[DEFINDEX] = GetDefaultValue(DATEFMT);
					m_dateSeparator[DEFINDEX] = GetDefaultValue(DATESEP);
					m_timeFormat[DEFINDEX] = GetDefaultValue(TIMEFMT);
					m_timeSeparator[DEFINDEX] = GetDefaultValue(TIMESEP);
					m_sampleRate[DEFINDEX] = GetDefaultValue(SMPRAT);
					m_adFir[DEFINDEX] = GetDefaultValue(ADFIR);
					// A non-numeric WARMUP default throws FormatException and ends up in the catch
					// below.
					m_warmup[DEFINDEX] = Convert.ToInt32(GetDefaultValue(WARMUP), CultureInfo.InvariantCulture);

					((IReloadDefaults)this).ReloadDefaults();  //Copy default values to current machine settings

					// ReloadDefaults marks the object dirty, so this call must come after it, or
					// freshly loaded defaults would show as unsaved changes.
					MarkAsNotDirty();
				}
				catch (Exception ex)
				{
					Trace.WriteLine(ex.ToString());
				}
			}

			private void LoadLists()
			{
				// On failure, the lists after the failing key keep their old value, which is null
				// on the first construction, and the properties that use them would then throw
				// NullReferenceException.
				try
				{
					m_dateFormatList = CreateTextList(DATEFMT);
					m_dateSeparatorList = CreateTextList(DATESEP);
					m_timeFormatList = CreateTextList(TIMEFMT);
					m_timeSeparatorList = CreateTextList(TIMESEP);
					m_sampleRateList = CreateTextList(SMPRAT);
					m_adFirList = CreateTextList(ADFIR);
				}
				catch (Exception ex)
				{
					Trace.WriteLine(ex.ToString());
				}
			}

      /// <summary>
      /// Formats the current data so that it is
      /// one big string ready to be stored.
      /// </summary>
      protected internal override string GetConfigData(bool savingToFile)
      {
          // MaxDataLength only sets the initial capacity; the builder grows if the text is longer.
          System.Text.StringBuilder dataString = new System.Text.StringBuilder(MaxDataLength);

          // date and time formatting
          dataString.Append(DATEFMT + "=" + m_dateFormat[USRINDEX] + "\r\n");
          dataString.Append(DATESEP + "=" + m_dateSeparator[USRINDEX] + "\r\n");
          dataString.Append(TIMEFMT + "=" + m_timeFormat[USRINDEX] + "\r\n");
          dataString.Append(TIMESEP + "=" + m_timeSeparator[USRINDEX] + "\r\n");
          dataString.Append(SMPRAT + "=" + m_sampleRate[USRINDEX] + "\r\n");
          // The AD.FIR line depends on the target: file output includes "=", while dataset output
          // writes the key and the value with nothing between them.
          if (savingToFile)
          {
              dataString.Append(ADFIR + "=" + m_adFir[USRINDEX] + "\r\n");
          }
          else //this is a dataset
          {
              dataString.Append(ADFIR + m_adFir[USRINDEX] + "\r\n");
          }
          // Invariant culture keeps the digits free of locale formatting.
          dataString.Append(WARMUP + "=" + m_warmup[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");

          return dataString.ToString();
      }

			/// <summary>
			/// Copies the default values to the current settings
			/// </summary>
			void IReloadDefaults.ReloadDefaults()
			{
				// Copies each default into its user slot; the values are strings plus one int, so
				// the two slots do not share any mutable state.
				m_dateFormat[USRINDEX] = m_dateFormat[DEFINDEX];
				m_dateSeparator[USRINDEX] = m_dateSeparator[DEFINDEX];
				m_timeFormat[USRINDEX] = m_timeFormat[DEFINDEX];
				m_timeSeparator[USRINDEX] = m_timeSeparator[DEFINDEX];
				m_sampleRate[USRINDEX] = m_sampleRate[DEFINDEX];
				m_adFir[USRINDEX] = m_adFir[DEFINDEX];
				m_warmup[USRINDEX] = m_warmup[DEFINDEX];
				// The user values have just changed, so the object is marked dirty.
				MarkAsDirty();
			}

			string IChildPrint.GetPrintData(IPrintController pc)
			{
				// Uses the properties rather than the arrays, so the printout shows list text
				// instead of machine codes.
				System.Text.StringBuilder dataString = new System.Text.StringBuilder(MaxPrintLength);
				dataString.Append(pc.SectionToken + "General Features\r\n");
				dataString.Append("Date Format: " + DateFormat + "\r\n");
				dataString.Append("Date Separator: " + DateSeparator + "\r\n");
				dataString.Append("Time Format: " + TimeFormat + "\r\n");
				dataString.Append("Time Separator: " + TimeSeparator + "\r\n");
				dataString.Append("Sample Rate: " + SampleRate + "\r\n");
				dataString.Append("AD FIR: " + adFir + "\r\n");
				dataString.Append("Warmup: " + Warmup.ToString(CultureInfo.InvariantCulture) + "\r\n");
				dataString.Append("\r\n");
				return dataString.ToString();
			}
     
    
			/// <summary>
			/// Returns false only when dicConfig is null; otherwise it returns true whatever the
			/// individual loads find.
			/// </summary>
			public override bool Load(ListDictionary dicConfig)
			{
                bool returnStatus = false;
                if (dicConfig != null)
                {
                    LoadParmValueArray(dicConfig, m_dateFormatList, DATEFMT, m_dateFormat);
                    LoadParmValueArray(dicConfig, m_dateSeparatorList, DATESEP, m_dateSeparator);
                    LoadParmValueArray(dicConfig, m_timeFormatList, TIMEFMT, m_timeFormat);
                    LoadParmValueArray(dicConfig, m_timeSeparatorList, TIMESEP, m_timeSeparator);
                    LoadParmValueArray(dicConfig, m_sampleRateList, SMPRAT, m_sampleRate);
                    LoadParmValueArray(dicConfig, m_adFirList, ADFIR, m_adFir);
                    // Warmup has no text list, so null is passed for its list.
                    LoadParmValueArray(dicConfig, null, WARMUP, m_warmup);
                    // The values now match the stored config they came from, so they are not
                    // marked as changes.
                    MarkAsNotDirty();
                    returnStatus = true;
                }
                return returnStatus;
			}

      /// <summary>
 	    /// Uploads the configurable features of the Indicator or its component(s), as required.
      /// </summary>
      /// <param name="IndicatorComm">Reference to the Indicator communications</param>
      /// <returns>Boolean indicating if the call was successful</returns>
      public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
      {
        // Reads each parameter from the comm link with no list argument, so no text-list check is
        // made here.
        LoadParmValueArray(IndicatorComm, DATEFMT, m_dateFormat);
        LoadParmValueArray(IndicatorComm, DATESEP, m_dateSeparator);
				LoadParmValueArray(IndicatorComm, TIMEFMT, m_timeFormat);
				LoadParmValueArray(IndicatorComm, TIMESEP, m_timeSeparator); 
				LoadParmValueArray(IndicatorComm, SMPRAT, m_sampleRate);
				LoadParmValueArray(IndicatorComm, ADFIR, m_adFir);
        LoadParmValueArray(IndicatorComm, WARMUP, m_warmup);
        // Unlike Load, this marks the object dirty, and it always returns true.
        MarkAsDirty();
        return true;
      }

			/// <summary>
			/// These expose the shared static lists, for example to offer the valid choices in a
			/// UI.
			/// </summary>
			public TextList DateFormatList
			{
				get {return m_dateFormatList;}
			}

			public TextList DateSeparatorList
			{
				get {return m_dateSeparatorList;}
			}

			public TextList TimeFormatList
			{
				get {return m_timeFormatList;}
			}

			public TextList TimeSeparatorList
			{
				get {return m_timeSeparatorList;}
			}

			public TextList SampleRateList
			{
				get {return m_sampleRateList;}
			}

			public TextList adFirList
			{
				get{ return m_adFirList; }
			}

			/// <summary>
			/// The getter turns the stored machine value into display text. The setter does the
			/// reverse lookup, and an empty result means the text is not in the list: it throws and
			/// leaves the user value unchanged.
			/// </summary>
			public string DateFormat
			{
				get 
				{
					return m_dateFormatList.GetHumanReadable(m_dateFormat[USRINDEX]);
				}
				set 
				{
					string mr = m_dateFormatList.GetMachineReadable(value);
					if (mr.Length > 0) 
					{
						m_dateFormat[USRINDEX] = mr;
						MarkAsDirty();
					}
					else 
					{
						throw new ArgumentOutOfRangeException("Value out of range");
					}
				}
			}

			/// <summary>
			/// Same mapping and rejection as DateFormat, using the date separator list.
			/// </summary>
			public string DateSeparator
			{
				get 
				{
					return m_dateSeparatorList.GetHumanReadable(m_dateSeparator[USRINDEX]);
				}
				set 
				{
					string mr = m_dateSeparatorList.GetMachineReadable(value);
					if (mr.Length > 0) 
					{
						m_dateSeparator[USRINDEX] = mr;
						MarkAsDirty();
					}
					else 
					{
						throw new ArgumentOutOfRangeException("Value out of range");
					}
				}
			}

			/// <summary>
			/// Same mapping and rejection as DateFormat, using the time format list.
			/// </summary>
			public string TimeFormat
			{
				get 
				{
					return m_timeFormatList.GetHumanReadable(m_timeFormat[USRINDEX]);
				}
				set 
				{
					string mr = m_timeFormatList.GetMachineReadable(value);
					if (mr.Length > 0) 
					{
						m_timeFormat[USRINDEX] = mr;
						MarkAsDirty();
					}
					else 
					{
						throw new ArgumentOutOfRangeException("Value out of range");
					}
				}
			}

			/// <summary>
			/// Same mapping and rejection as DateFormat, using the time separator list.
			/// </summary>
			public string TimeSeparator
			{
				get 
				{
					return m_timeSeparatorList.GetHumanReadable(m_timeSeparator[USRINDEX]);
				}
				set 
				{
					string mr = m_timeSeparatorList.GetMachineReadable(value);
					if (mr.Length > 0) 
					{
						m_timeSeparator[USRINDEX] = mr;
						MarkAsDirty();
					}
					else 
					{
						throw new ArgumentOutOfRangeException("Value out of range");
					}
				}
			}

			/// <summary>
			/// Same mapping and rejection as DateFormat, using the sample rate list.
			/// </summary>
			public string SampleRate
			{
				get 
				{
					return m_sampleRateList.GetHumanReadable(m_sampleRate[USRINDEX]);
				}
				set 
				{
					string mr = m_sampleRateList.GetMachineReadable(value);
					if (mr.Length > 0) 
					{
						m_sampleRate[USRINDEX] = mr;
						MarkAsDirty();
					}
					else 
					{
						throw new ArgumentOutOfRangeException("Value out of range");
					}
				}
			}
				
			/// <summary>
			/// Same mapping and rejection as DateFormat, using the AD.FIR list.
			/// </summary>
			public string adFir
			{
				get
				{
					return m_adFirList.GetHumanReadable(m_adFir[USRINDEX]);
				}
				set
				{
					string mr = m_adFirList.GetMachineReadable(value);
					if (mr.Length > 0)
					{
						m_adFir[USRINDEX] = mr;
						MarkAsDirty();
					}
					else
					{
						throw new ArgumentOutOfRangeException("Value out of range");
					}
				}	
			}

			/// <summary>
			/// The range is 0 to 10 inclusive: 10 is stored, while 11 or -1 throws and leaves the
			/// current value in place.
			/// </summary>
			public int Warmup
			{
				get 
				{
					return (m_warmup[USRINDEX]);
				}
				set 
				{
					if (value < 0 || value > 10) 
					{
						throw new ArgumentOutOfRangeException("Value out of range");
					}
					m_warmup[USRINDEX] = value;
					MarkAsDirty();
				}
			}
  }

  /// <summary>
  /// Modal dialog for choosing one indicator feature from a tree grouped by section.
  /// </summary>
  public class GoToForm : System.Windows.Forms.Form
  {
    /// <summary>
    /// Tag value for section header nodes; leaf nodes carry an IndicatorFeature value instead, and
    /// the handlers compare the Tag as an int to tell the two apart.
    /// </summary>
    private const int SECTION_ID = -1;
    
    internal System.Windows.Forms.Button btnCancel;
    internal System.Windows.Forms.TreeView tvwSections;
    internal System.Windows.Forms.Button btnOK;
    
    /// <summary>
    /// Starts at 0 and is incremented before each use, so the first icon that loads gets index 1,
    /// the second 2, and so on; a failed load does not advance it.
    /// </summary>
    private int m_currentImageID;
    internal System.Windows.Forms.ImageList ImageList1;
    
    /// <summary>
    /// Holds the last leaf feature selected; it keeps the enum's default value until a leaf is
    /// chosen.
    /// </summary>
    InterfaceHandler.IndicatorFeature m_Feature;
    
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// LoadFeatures needs the tree and image list that InitializeComponent creates, so it must run
    /// second.
    /// </summary>
    public GoToForm()
    {
      InitializeComponent();
      LoadFeatures();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GoToForm));
      this.btnCancel = new System.Windows.Forms.Button();
      this.tvwSections = new System.Windows.Forms.TreeView();
      this.ImageList1 = new System.Windows.Forms.ImageList(this.components);
      this.btnOK = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.btnCancel.Location = new System.Drawing.Point(136, 256);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(72, 24);
      this.btnCancel.TabIndex = 2;
      this.btnCancel.Text = "&Cancel";
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // tvwSections
      // 
      this.tvwSections.ImageList = this.ImageList1;
      this.tvwSections.Indent = 19;
      this.tvwSections.ItemHeight = 16;
      this.tvwSections.Location = new System.Drawing.Point(8, 8);
      this.tvwSections.Name = "tvwSections";
      this.tvwSections.Size = new System.Drawing.Size(232, 240);
      this.tvwSections.TabIndex = 0;
      this.tvwSections.DoubleClick += new System.EventHandler(this.tvwSections_DoubleClick);
      this.tvwSections.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwSections_AfterSelect);
      // 
      // ImageList1
      // 
      this.ImageList1.ImageSize = new System.Drawing.Size(16, 16);
      this.ImageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList1.ImageStream")));
      this.ImageList1.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // btnOK
      // 
      this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.btnOK.Enabled = false;
      this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.btnOK.Location = new System.Drawing.Point(40, 256);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(72, 24);
      this.btnOK.TabIndex = 1;
      this.btnOK.Text = "&OK";
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // GoToForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
      this.ClientSize = new System.Drawing.Size(250, 286);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.tvwSections);
      this.Controls.Add(this.btnOK);
      this.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "GoToForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Go To Section";
      this.ResumeLayout(false);

    }
    #endregion
    
    /// <summary>
    /// Builds a node tagged with its feature. If the embedded icon cannot be read, the error is
    /// traced and the node is still returned, without an image index of its own.
    /// </summary>
    private System.Windows.Forms.TreeNode CreateNavigationItem(string Caption, InterfaceHandler.IndicatorFeature Feature, string iconResourcePath)
    {
      System.Reflection.Assembly myAssembly = this.GetType().Assembly;
      System.Windows.Forms.TreeNode newNode = new System.Windows.Forms.TreeNode(Caption);
      newNode.Tag = Feature;

      try
      {
        ImageList1.Images.Add(System.Drawing.Image.FromStream(myAssembly.GetManifestResourceStream(iconResourcePath)));
        m_currentImageID++;
        newNode.ImageIndex = m_currentImageID;
        newNode.SelectedImageIndex = m_currentImageID;
      }
      catch (Exception ex)
      {
        System.Diagnostics.Trace.WriteLine("Can't read icon from resource stream:" + ex.ToString());
      }

      return newNode;
    }

    /// <summary>
    /// Clears and rebuilds the tree between BeginUpdate and EndUpdate, so the control is not
    /// redrawn after each added node.
    /// </summary>
    private void LoadFeatures()
    {

      tvwSections.BeginUpdate();
      tvwSections.Nodes.Clear();
      System.Windows.Forms.TreeNode NavigationNode;

      // Top-level nodes are headers tagged SECTION_ID; only their children carry features.
      NavigationNode = this.tvwSections.Nodes.Add("Indicator");
      NavigationNode.Tag = SECTION_ID;
      NavigationNode.Nodes.Add(CreateNavigationItem("Indicator Info", InterfaceHandler.IndicatorFeature.eIndicatorInfo, "EVTADOR.Revolution.revqube2.Resources.LargeIcons.IndicatorInfoL.ico"));

      NavigationNode = this.tvwSections.Nodes.Add("Base Configuration");
      NavigationNode.Tag = SECTION_ID;

      NavigationNode.Nodes.Add(CreateNavigationItem("Primary Secondary", InterfaceHandler.IndicatorFeature.eMasterSlave, "EVTADOR.Revolution.revqube2.Resources.LargeIcons.MasterSlaveL.ico"));
	    NavigationNode.Nodes.Add(CreateNavigationItem("General", InterfaceHandler.IndicatorFeature.eGeneral, "EVTADOR.Revolution.revqube2.Resources.LargeIcons.GeneralL.ico"));
      NavigationNode.Nodes.Add(CreateNavigationItem("Load Cells", InterfaceHandler.IndicatorFeature.eLoadcells, "EVTADOR.Revolution.revqube2.Resources.LargeIcons.Cell.ico"));
      NavigationNode.Nodes.Add(CreateNavigationItem("Load Cell Assignment", InterfaceHandler.IndicatorFeature.eLoadcellAssignment, "EVTADOR.Revolution.revqube2.Resources.LargeIcons.PlatformL.ico"));
      NavigationNode.Nodes.Add(CreateNavigationItem("Comm Ports", InterfaceHandler.IndicatorFeature.eCommunications, "EVTADOR.Revolution.revqube2.Resources.LargeIcons.CommL.ico"));
      NavigationNode.Nodes.Add(CreateNavigationItem("Digital I/O", InterfaceHandler.IndicatorFeature.eDigitalIO, "EVTADOR.Revolution.revqube2.Resources.LargeIcons.DigioL.ico"));
      NavigationNode.Nodes.Add(CreateNavigationItem("Diagnostics", InterfaceHandler.IndicatorFeature.eDiagnostics, "EVTADOR.Revolution.revqube2.Resources.LargeIcons.AnalogOutputL.ico"));

      NavigationNode = this.tvwSections.Nodes.Add("Scale Configuration");
      NavigationNode.Tag = SECTION_ID;

      NavigationNode.Nodes.Add(CreateNavigationItem("Scales", InterfaceHandler.IndicatorFeature.eScales, "EVTADOR.Revolution.revqube2.Resources.LargeIcons.ScalesL.ico"));

      NavigationNode = this.tvwSections.Nodes.Add("Formatting");
      NavigationNode.Tag = SECTION_ID;

      NavigationNode.Nodes.Add(CreateNavigationItem("Format Editor", InterfaceHandler.IndicatorFeature.eTicketEditor, "EVTADOR.Revolution.revqube2.Resources.LargeIcons.TicketEditorL.ico"));

      NavigationNode = this.tvwSections.Nodes.Add("Setpoints");
      NavigationNode.Tag = SECTION_ID;
      
      NavigationNode.Nodes.Add(CreateNavigationItem("Setpoint Definition", InterfaceHandler.IndicatorFeature.eSetpointDefinition, "EVTADOR.Revolution.revqube2.Resources.LargeIcons.SetpointL.ico"));

      // Counts the headers plus their children because the whole tree is expanded. Here there are
      // 5 headers and 11 leaves, so 16 rows.
      int numberOfViewableNodesWithChildNodesExpanded = 0;
      foreach (System.Windows.Forms.TreeNode tn in tvwSections.Nodes)
      {
        numberOfViewableNodesWithChildNodesExpanded++;
        numberOfViewableNodesWithChildNodesExpanded += tn.Nodes.Count;
      }

      // With ItemHeight 16 this gives (16 + 2) * 16 = 288; against the designer height of 240, the
      // offset is 48, so the form grows by 48 and the tree is set to 288.
      int newTreeHeight = (tvwSections.ItemHeight + 2) * numberOfViewableNodesWithChildNodesExpanded;
      int heightOffset = newTreeHeight - tvwSections.Height;

      // The form only ever grows here; it never shrinks when the tree would fit.
      if (heightOffset > 0)
      {
        this.Size = new System.Drawing.Size(this.Width, this.Height + heightOffset);
        tvwSections.Size = new System.Drawing.Size(tvwSections.Width, newTreeHeight);
      }

      tvwSections.EndUpdate();
      // ExpandAll runs after EndUpdate, and EnsureVisible then scrolls the first header into view.
      tvwSections.ExpandAll();
      tvwSections.Nodes[0].EnsureVisible();
    }

    /// <summary>
    /// Selecting a header disables OK so that a header cannot be confirmed; m_Feature keeps the
    /// previously selected leaf.
    /// </summary>
    private void tvwSections_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
    {
      if ((int)e.Node.Tag != SECTION_ID)
      {
        m_Feature = (InterfaceHandler.IndicatorFeature)e.Node.Tag;
        btnOK.Enabled = true;
      }
      else
      {
        btnOK.Enabled = false;
      }
    }

    /// <summary>
    /// Setting DialogResult on a modal form closes it with this result.
    /// </summary>
    private void btnOK_Click(object sender, System.EventArgs e)
    {
      DialogResult = System.Windows.Forms.DialogResult.OK;
    }

    private void btnCancel_Click(object sender, System.EventArgs e)
    {
      DialogResult = System.Windows.Forms.DialogResult.Cancel;
    }

    /// <summary>
    /// Double-clicking a header does nothing. Double-clicking a leaf confirms it, relying on
    /// AfterSelect having already stored its feature.
    /// </summary>
    private void tvwSections_DoubleClick(object sender, System.EventArgs e)
    {
      if ((int)tvwSections.SelectedNode.Tag == SECTION_ID)
      {
        return;
      }
      DialogResult = System.Windows.Forms.DialogResult.OK;
      Close();
    }

    /// <summary>
    /// This is meaningful only after the dialog closes with OK.
    /// </summary>
    public InterfaceHandler.IndicatorFeature SelectedFeature
    {
      get
      {
        return m_Feature;
      }
    }
  }
}
