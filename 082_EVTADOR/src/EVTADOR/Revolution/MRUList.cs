using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;

namespace EVTADOR.Revolution
{
	/// <summary>
	/// Maintains a list of most recently used (MRU) items on a menu
	/// </summary>
	/// <remarks>
	/// Default is 4 using MRU1..MRU4 to save settings
	/// </remarks>
	public class MRUList
	{

		public delegate void MenuItemClickedEventHandler( MRUList sender, MRUListMenuItemClickEventArgs e );
		public event MenuItemClickedEventHandler MenuItemClicked;

		protected void OnMenuItemClicked( MRUList sender, MRUListMenuItemClickEventArgs e )
		{
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering OnMenuItemClicked");
			try
			{
				// Copied to a local so a handler removed between the null check and the call
				// cannot cause a null call.
				MenuItemClickedEventHandler menuItemClickedHandler = this.MenuItemClicked;
				
				if (menuItemClickedHandler != null)
				{
					menuItemClickedHandler(sender, e);
				}
			}
			finally
			{
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting OnMenuItemClicked");
			}
		}

		private const string DEFAULT_CONFIG_FILE = "mrulist.xml";
		private const string MRUPREFIX = "MRU";
		private const string MRUTAGPREFIX = "MRUTAG";

		private string m_AppName;
		private string m_SettingsFile;
		private int m_maxMRUItems;
		private int m_startIndex;
		private bool m_includeTopSeperator;
        private MenuItem m_parentMenu;
		private ArrayList m_menusAdded;

		//used for trace logging
		private static readonly ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private string AddFinalSlash(string Path)
		{
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering AddFinalSlash");
			try
			{
				if (!Path.EndsWith("\\"))
					return Path + "\\";
				else
					return Path;
			}
			finally
			{
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting AddFinalSlash");
			}
		}

		void MenuItem_Click(object sender, EventArgs e)
		{
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering MenuItem_Click");
			try
			{
				// Only MRU entries raise the event; the separator added by this class is ignored.
				if (sender as MRUMenuItem != null)
				{
					MRUListMenuItemClickEventArgs MenuItemEvent = new MRUListMenuItemClickEventArgs((MRUMenuItem)sender);
					OnMenuItemClicked(this, MenuItemEvent);
				}
			}
			finally
			{
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting MenuItem_Click");
			}
		}

		/// <summary>
		/// Create a new instance
		/// </summary>
		/// <param name="ParentMenu">Menu containing the separator where the MRU items are to be displayed</param>
		public MRUList(MenuItem ParentMenu)
		{
			m_AppName = "";
			m_SettingsFile = "";
			// Settings keys are numbered from 1, so the default uses MRU1..MRU4 and
			// MRUTAG1..MRUTAG4.
			m_maxMRUItems = 4;
			m_startIndex = 0;
			m_includeTopSeperator = false;

			if (m_logger.IsInfoEnabled) m_logger.Info("Entering New");
			try
			{
				m_parentMenu = ParentMenu;
				m_AppName = Assembly.GetExecutingAssembly().GetName().Name;
				// Defaults to the machine-wide common data folder, so the list is shared by all
				// users.
				m_SettingsFile = AddFinalSlash(Application.CommonAppDataPath) + DEFAULT_CONFIG_FILE;
				m_menusAdded = new ArrayList(8);
			}
			finally
			{
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting New");
			}
		}

		/// <summary>
		/// Create a new instance
		/// </summary>
		/// <param name="ParentMenu">Menu containing the separator where the MRU items are to be displayed</param>
		/// <param name="appName">Application using the settings file</param>
		/// <param name="settingsFile">User settings file</param>
		public MRUList(MenuItem ParentMenu, string appName, string settingsFile)
		{
			m_AppName = "";
			m_SettingsFile = "";
			m_maxMRUItems = 4;
			m_startIndex = 0;
			m_includeTopSeperator = false;

			if (m_logger.IsInfoEnabled) m_logger.Info("Entering New");
			try
			{
				m_parentMenu = ParentMenu;
				m_AppName = appName;
				m_SettingsFile = settingsFile;
				m_menusAdded = new ArrayList(8);
			}
			finally
			{
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting New");
			}
		}

		/// <summary>
		/// Update the menu with the MRU list
		/// </summary>
		public void GetMRUList()
		{
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering GetMRUList");
			try
			{
				if (Operators.CompareString(m_AppName, "", true) == 0)
				{
					throw new ApplicationException("AppName required");
				}

				if (Operators.CompareString(m_SettingsFile, "", true) == 0)
				{
					throw new ApplicationException("SettingsFile required");
				}

				//get current display data from main user program settings file
				XMLSettings xmlSettings = new XMLSettings(m_AppName, m_SettingsFile);
				// Sized one larger than the maximum; only the first m_maxMRUItems slots are
				// filled.
				string[] mruName = new string[(m_maxMRUItems+1)];
				string[] mruTAG = new string[(m_maxMRUItems+1)];

				int I = 0;
				//Load the list of MRUs from file, ignoring those that don't exist
				int loopTo = m_maxMRUItems;
				for (int mruListIndex = 1; mruListIndex <= loopTo; mruListIndex = checked(mruListIndex + 1))
				{
					string curr_mruName = xmlSettings.GetSettingStr("MRULIST", MRUPREFIX + Conversions.ToString(mruListIndex), "");
					string curr_mruTAG = xmlSettings.GetSettingStr("MRULIST", MRUTAGPREFIX + Conversions.ToString(mruListIndex), "");
					// Empty entries are skipped and later ones packed forward, so menu numbering
					// stays contiguous.
					if (Operators.CompareString(curr_mruName, "", true) != 0 )
                    {
						mruName[I] = curr_mruName;
						mruTAG[I] = curr_mruTAG;
						I = checked(I + 1);
					}
				}

                //Then remove all MRU items from the parent menu
                foreach (object currentMenuItem in m_menusAdded)
                {
                    // Each removal is isolated so one item already gone from the menu does not
                    // stop the rest being removed.
                    try
                    {
                        //Convert the menu back to the correct type
                        MenuItem menuItem = (MenuItem)currentMenuItem;

                        //Remove the procedure for executing when it's clicked
                        menuItem.Click -= new EventHandler(MenuItem_Click);

                        //Remove the menu, if this is already removed, then exception is ignored
                        m_parentMenu.MenuItems.Remove(menuItem);
                    }
                    catch (Exception excep)
                    {
                        // The VB project error is set and cleared so Err state does not leak out
                        // of the swallowed exception.
                        ProjectData.SetProjectError(excep);
                        ProjectData.ClearProjectError();
                    }
                }

				// Number of non-empty entries loaded, at most m_maxMRUItems.
				int itemCount = I;

				//Calculate the index to start the MRU at
				int startIndex = m_startIndex;

				//Write a separator to the parent menu
				if (m_includeTopSeperator)
				{
					// A "-" caption makes the Windows Forms menu item render as a separator.
					MenuItem Separator = new MenuItem("-");
					// StartIndex must not exceed the parent's current item count or the insert
					// throws.
					m_parentMenu.MenuItems.Add(startIndex, Separator);
					startIndex = checked(startIndex + 1);
					m_menusAdded.Add(Separator);
				}

				//build the MRU list
				int loopTo1 = checked(itemCount - 1);
				for (I = 0; I <= loopTo1; I = checked(I + 1))
				{
					// "&1." gives each entry a keyboard mnemonic; e.g. the second file shows as
					// "2. name" with 2 underlined.
					MRUMenuItem mruMenuItem = new MRUMenuItem(string.Format("&{0}. {1}", Conversions.ToString(checked(I + 1)), mruName[I]), mruTAG[I]);
					m_parentMenu.MenuItems.Add(checked(startIndex + I), mruMenuItem);
					mruMenuItem.Click += new EventHandler(MenuItem_Click);
					m_menusAdded.Add(mruMenuItem);
				}
			}
			finally
			{
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting GetMRUList");
			}
		}

		/// <summary>
		/// Save the specified file to MRU list
		/// </summary>
		/// <param name="NewFileName">new file name to be saved in MRU</param>
		/// <param name="NewFilePath">new file path to be saved in MRU</param>
		public void SaveMRUList(string NewFileName, string NewFilePath)
		{
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering SaveMRUList");
			try
			{
				if (Operators.CompareString(m_AppName, "", true) == 0)
				{
					throw new ApplicationException("AppName required");
				}

				if (Operators.CompareString(m_SettingsFile, "", true) == 0)
				{
					throw new ApplicationException("SettingsFile required");
				}

				XMLSettings xmlSettings = new XMLSettings(this.m_AppName, this.m_SettingsFile);
				string[] mruName = new string[(this.m_maxMRUItems+1)];
				string[] mruTAG = new string[(this.m_maxMRUItems+1)];

				//Place the new file at the top
				int I = 0;
				// The new file always takes slot 0, so saving moves it to the top.
				mruName[I] = NewFileName;
				mruTAG[I] = NewFilePath;

				//Load the list of MRUs from the XML while ignoring those that are empty and
				//are the same as the MRU being added
				int loopTo = m_maxMRUItems;
				for (int mruListIndex = 1; mruListIndex <= loopTo; mruListIndex = checked(mruListIndex + 1))
				{
					string curr_mruName = xmlSettings.GetSettingStr("MRULIST", MRUPREFIX + Conversions.ToString(mruListIndex), "");
					string curr_mruTAG = xmlSettings.GetSettingStr("MRULIST", MRUTAGPREFIX + Conversions.ToString(mruListIndex), "");
					// Comparison ignores case, so re-adding an existing name removes its older
					// copy rather than duplicating it.
					if (Operators.CompareString(curr_mruName, "", true) != 0 && Operators.CompareString(curr_mruName.ToUpper(), NewFileName.ToUpper(), true) != 0)
					{
						I = checked(I + 1);
						// Entries beyond the maximum are counted but dropped; with 4 slots and 4
						// saved others, the oldest falls off.
						if (I <= checked(m_maxMRUItems - 1))
						{
							mruName[I] = curr_mruName;
							mruTAG[I] = curr_mruTAG;
						}
					}
				}
				
				//save the updated MRUs
				I = 0;
				int loopTo1 = m_maxMRUItems;
				// Unfilled slots are null here and are written as such, clearing positions past
				// the packed list.
				for (I = 1; I <= loopTo1; I = checked(I + 1))
				{
					xmlSettings.SaveSettingStr("MRULIST", MRUPREFIX + Conversions.ToString(I), mruName[checked(I - 1)]);
					xmlSettings.SaveSettingStr("MRULIST", MRUTAGPREFIX + Conversions.ToString(I), mruTAG[checked(I - 1)]);
				}

				//Refresh the menu to reflect the newly added MRU
				GetMRUList();
			}
			finally
			{
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting SaveMRUList");
			}
		}

		/// <summary>
		/// Clears the mru list
		/// </summary>
		/// <remarks>will not clear menu, call GetMRUList afterward to clear</remarks>
		public void ClearMRUList()
		{
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering ClearMRUList");
			try
			{
				if (Operators.CompareString(m_AppName, "", true) == 0)
				{
					throw new ApplicationException("AppName required");
				}

				if (Operators.CompareString(m_SettingsFile, "", true) == 0)
				{
					throw new ApplicationException("SettingsFile required");
				}

				XMLSettings xmlSettings = new XMLSettings(m_AppName, m_SettingsFile);

				// Only slots 1..MaxMRUItems are cleared; entries above a since-reduced maximum
				// stay in the file.
				for (int I = 1; I <= checked(m_maxMRUItems); I = checked(I + 1))
				{
					xmlSettings.SaveSettingStr("MRULIST", MRUPREFIX + Conversions.ToString(I), "");
					xmlSettings.SaveSettingStr("MRULIST", MRUTAGPREFIX + Conversions.ToString(I), "");
				}
			}
			finally
			{
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting ClearMRUList");
			}
		}

		public string AppName
		{
			get { return m_AppName; }
		}

		public string SettingsFile
		{
			get { return m_SettingsFile; }
		}

		public bool IncludeTopSeperator
		{
			get { return m_includeTopSeperator; }
			set { m_includeTopSeperator = value; }
		}

		public int MaxMRUItems
		{
			get { return m_maxMRUItems; }
			set
			{
				if (value < 1)
				{
					// Clamped to at least 1 so the arrays and loops always have a slot.
					value = 1;
				}
				m_maxMRUItems = value;
			}
		}

		public int StartIndex
		{
			get { return m_startIndex; }
			set
			{
				if (value < 0)
				{
					// Negative positions are clamped to 0, the top of the parent menu.
					value = 0;
				}
				m_startIndex = value;
			}
		}
	}
}
