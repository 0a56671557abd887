/*
 * Keeps string settings in an XML file laid out as Section elements, each holding Key elements
 * whose Name and Value attributes store one setting. Each constructor picks the file path and then
 * loads that file once into an in-memory document. Reads look up that document through
 * RetrieveSetting. Each write changes the document and saves the whole file at once. If loading
 * fails the error goes to Trace, and when Load itself fails the document stays empty, so the first
 * store builds the ApplicationSettings root.
 */
using System;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Diagnostics;
using log4net;

namespace EVTADOR.Revolution.Library
{
    /// <summary>Class to store user properties to and from XML files for file storage versus registry</summary>

    public class XMLSettings
    {
        /// <summary>
        /// One logger shared by all instances; most methods write entering and exiting messages
        /// only when info logging is on.
        /// </summary>
        private static readonly ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public XMLSettings(string appName)
        {
            if (m_logger.IsInfoEnabled) m_logger.Info("Entering XMLSettings");
            try
            {
                // The file sits in the process's current working directory, not next to the
                // executable, so appName "Demo" opens "Demo.xml" in whatever folder is current at
                // construction time.
                XMLFilename = Path.Combine(Environment.CurrentDirectory, appName + ".xml");
                OpenXMLFile();
            }
            finally
            {
                if (m_logger.IsInfoEnabled) m_logger.Info("Exiting XMLSettings");
            }
        }

        public XMLSettings()
        {
            if (m_logger.IsInfoEnabled) m_logger.Info("Entering XMLSettings");
            try
            {
                // The name comes from the assembly that contains this class, so every caller using
                // this constructor shares the same file.
                XMLFilename = Path.Combine(Environment.CurrentDirectory, AppName + ".xml");
                OpenXMLFile();
            }
            finally
            {
                if (m_logger.IsInfoEnabled) m_logger.Info("Exiting XMLSettings");
            }
        }

        public XMLSettings(string appName, string settingsFile)
        {
            if (m_logger.IsInfoEnabled) m_logger.Info("Entering XMLSettings");
            try
            {
                // A backslash after the first character means the value is taken as a full path,
                // as in "C:\cfg\a.xml"; a bare name such as "a.xml" is placed in the current
                // directory.
                if (settingsFile.IndexOf("\\") > 0)
                    XMLFilename = settingsFile;
                else
                    XMLFilename = Path.Combine(Environment.CurrentDirectory, settingsFile);
                OpenXMLFile();
            }
            finally
            {
                if (m_logger.IsInfoEnabled) m_logger.Info("Exiting XMLSettings");
            }
        }

        private string AppName { get { return Assembly.GetExecutingAssembly().GetName().Name; } }
        /// <summary>
        /// Marker returned when a section or key is absent; a stored value that equals this text
        /// also reads as absent and yields the caller's default.
        /// </summary>
        private const string NOTFOUND = "<<nothing>>";
        private XmlDocument _xmlDoc = null;
        private string _xmlFilename = "";
        /// <summary>
        /// Trims surrounding spaces on every assignment, so the constructors' combined paths are
        /// trimmed too.
        /// </summary>
        public string XMLFilename { get { return _xmlFilename; } set { _xmlFilename = value.Trim(); } }

        private void OpenXMLFile()
        {
            if (m_logger.IsInfoEnabled) m_logger.Info("Entering OpenXMLFile");
            try
            {
                // Any load error, such as a missing file or malformed XML, is caught below and
                // only traced, so construction never fails on a bad file.
                using (XmlTextReader tr = new XmlTextReader(XMLFilename))
                {
                    _xmlDoc = new XmlDocument();
                    _xmlDoc.Load(tr);
                    tr.Close();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
            finally
            {
                if (m_logger.IsInfoEnabled) m_logger.Info("Exiting OpenXMLFile");
            }
        }

        /// <summary>
        /// Finds the first Section with the given Name anywhere in the document, then the first Key
        /// beneath it at any depth, and returns its Value attribute.
        /// </summary>
        private string RetrieveSetting(string sectionName, string keyName)
        {
            if (m_logger.IsInfoEnabled) m_logger.Info("Entering RetrieveSetting");
            try
            {
                string value = NOTFOUND;
                XmlNode node = _xmlDoc.SelectSingleNode(
                    string.Format("//Section[@Name='{0}']", sectionName));
                if (node != null)
                {
                    XmlNode key = node.SelectSingleNode(
                        string.Format("descendant::Key[@Name='{0}']", keyName));
                    if (key != null)
                        value = key.Attributes["Value"].Value;
                }
                return value;
            }
            finally
            {
                if (m_logger.IsInfoEnabled) m_logger.Info("Exiting RetrieveSetting");
            }
        }

        private void StoreSetting(string sectionName, string keyName, string setting)
        {
            if (m_logger.IsInfoEnabled) m_logger.Info("Entering StoreSetting");
            try
            {
                // An empty document has no root, so one is built before anything is appended;
                // without it, appending the new section would fail.
                if (_xmlDoc.DocumentElement == null)
                {
                    try
                    {
                        _xmlDoc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n" +
                                        "<ApplicationSettings>\r\n" +
                                        "</ApplicationSettings>");
                    }
                    catch (Exception ex) { m_logger.Error(ex); }
                }

                // A missing section is created under the root, so the first store to a new section
                // adds both the Section and its Key.
                XmlNode node = _xmlDoc.SelectSingleNode(string.Format("//Section[@Name='{0}']", sectionName));
                if (node == null)
                {
                    try
                    {
                        node = _xmlDoc.CreateNode(XmlNodeType.Element, "Section", "");
                        XmlAttribute attribute = _xmlDoc.CreateAttribute("Name");
                        attribute.Value = sectionName;
                        node.Attributes.SetNamedItem(attribute);
                        _xmlDoc.DocumentElement.AppendChild(node);
                    }
                    catch (Exception ex) { m_logger.Error(ex); }
                }
                XmlNode key = node.SelectSingleNode(
                    string.Format("descendant::Key[@Name='{0}']", keyName));
                // A new key gets both attributes; an existing key only has its Value replaced, so
                // repeated stores never add duplicate keys.
                if (key == null)
                {
                    try
                    {
                        key = _xmlDoc.CreateNode(XmlNodeType.Element, "Key", "");
                        XmlAttribute attribute = _xmlDoc.CreateAttribute("Name");
                        attribute.Value = keyName;
                        key.Attributes.SetNamedItem(attribute);
                        attribute = _xmlDoc.CreateAttribute("Value");
                        attribute.Value = setting;
                        key.Attributes.SetNamedItem(attribute);
                        node.AppendChild(key);
                    }
                    catch (Exception ex) { m_logger.Error(ex); }
                }
                else
                    key.Attributes["Value"].Value = setting;
                // The whole document is written out after every single change; a failed save is
                // logged, and the change still stays in memory.
                try
                { _xmlDoc.Save(XMLFilename); }
                catch (Exception ex) { m_logger.Error(ex); }
            }
            finally
            {
                if (m_logger.IsInfoEnabled) m_logger.Info("Exiting StoreSetting");
            }
        }

        public string GetSettingStr(string sectionName, string keyName, string defaultValue)
        {
            if (m_logger.IsInfoEnabled) m_logger.Info("Entering GetSetting");
            try
            {
                string value = RetrieveSetting(sectionName, keyName);
                // A missing setting returns defaultValue exactly as passed, null included.
                if (value == NOTFOUND)
                    value = defaultValue;
                return value;
            }
            finally
            {
                if (m_logger.IsInfoEnabled) m_logger.Info("Exiting GetSetting");
            }
        }

        public void SaveSettingStr(string sectionName, string keyName, string setting)
        {
            if (m_logger.IsInfoEnabled) m_logger.Info("Entering SaveSetting");
            try
            {
                StoreSetting(sectionName, keyName, setting);
            }
            finally
            {
                if (m_logger.IsInfoEnabled) m_logger.Info("Exiting SaveSetting");
            }
        }
    }
}
