using System;
using System.Collections;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Globalization;

namespace EVTADOR.Security
{
		/// <summary>
		/// Manages the users and resources that use the XMLLogon class.
		/// The class will automatically create a document if it doesn't exist.
		/// </summary>
	public class XMLLogonUserManager
	{

		/// <summary>
		/// Set only when caching is on. Once set, every later call returns this same instance, so
		/// each method sees the edits of the one before without rereading the file.
		/// </summary>
		private XmlDocument m_cachedDocument;
		/// <summary>
		/// Fixed at construction. The parameterless and single-argument constructors leave it
		/// false.
		/// </summary>
		private bool m_cacheDocument;
		/// <summary>
		/// The same path is used to load and to save. It must be set before any member reads the
		/// document, or an ArgumentNullException is thrown.
		/// </summary>
		private string m_userFileURL;

		/// <summary>
		/// The ctor for the XmlLogonUserManager
		/// </summary>
		/// <param name="userFileURL"></param>
		/// <param name="cacheDocument"></param>
		public XMLLogonUserManager(string userFileURL,bool cacheDocument)
		{
			m_userFileURL = userFileURL;
			m_cacheDocument = cacheDocument;
		}

		/// <summary>
		/// The ctor for the XmlLogonUserManager
		/// </summary>
		public XMLLogonUserManager()
		{
		}

		/// <summary>
		/// Ctor XMLLogonUserManager/ Doesn't cache by default
		/// </summary>
		/// <param name="userFileURL"></param>
		public XMLLogonUserManager(string userFileURL)
		{
			m_userFileURL = userFileURL;
		}

		/// <summary>
		/// Builds an XPath string literal for the given value, quoting it safely.
		/// </summary>
		private static string XPathLiteral(string value)
		{
			// A null value becomes an empty literal, so the query still runs.
			if(value == null)
				return "''";
			// XPath 1.0 literals have no escape for quotes, so a value that holds only one kind of
			// quote is wrapped in the other kind.
			if(value.IndexOf('\'') < 0)
				return "'" + value + "'";
			if(value.IndexOf('"') < 0)
				return "\"" + value + "\"";
			// When both kinds of quote are present, the value is split at each apostrophe and
			// joined with concat. For example, a'b"c becomes concat('a',"'",'b"c').
			return "concat('" + value.Replace("'", "',\"'\",'") + "')";
		}

		/// <summary>
		/// A private helper method that will load the document from disk OR
		/// create it if doesn't exist.  This method will also cache the
		/// document if the user choses.
		/// </summary>
		/// <returns>XMLDocument</returns>
		private XmlDocument GetLoadedXmlDocument()
		{
			// Check for a null URL.
			if(m_userFileURL==null || m_userFileURL == String.Empty)
			{
				throw new ArgumentNullException("UserFileURL can not be null or empty.");
			}

			// See if we already have a cached document.  If so return it.
			if(m_cachedDocument != null)
			{
				return m_cachedDocument;
			}

			// Create a doc
			XmlDocument doc = new XmlDocument();

			// A missing file is not an error. The document stays without a root and falls through
			// to the default skeleton below.
			try 
			{
				if(File.Exists(m_userFileURL))
				{
					doc.Load(m_userFileURL);
				}
			}
			catch(FileNotFoundException) 
			{}

			// The skeleton supplies the permissions/users and permissions/resources nodes that the
			// add methods append to. It is only saved by a later write.
			if(doc.DocumentElement == null)
			{
				try 
				{
					doc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n" +
						"<permissions>\r\n" +
						"<users>\r\n" +
						"</users>\r\n" +
						"<resources>\r\n" +
						"</resources>\r\n" +
						"</permissions>");
					// DO not save, may be a read only drive.
				}
				catch(XmlException )
				{}
			}

			// Without caching, each call builds a fresh document from disk, so changes saved by
			// another process are seen.
			if(m_cacheDocument)
			{
				// only cache the document if we are to do so.
				m_cachedDocument = doc;
			}

			// and finally
			return doc;
		}

		/// <summary>
		/// Add a new resource and set the roles.
		/// </summary>
		/// <param name="resourceID">A unique resource ID.</param>
		/// <param name="resourceName">A friendly resource name.</param>		/// <param name="roles">The roles for the resource.  Use the default roles if you don't
		/// want to roll your own roles.</param>
		public void AddRolesForResource(string resourceID, string resourceName, string[] roles)
		{
			// Null parameter checks
			if(resourceID == null || resourceID == String.Empty)
				throw new ArgumentNullException("ResourceID can not be null or empty");

			if(resourceName == null || resourceName == String.Empty)
				throw new ArgumentNullException("Resource Name can not be null or empty");

			if(roles == null || roles.Length == 0)
				throw new ArgumentNullException("The roles list can not be null or empty");

			// Duplicate IDs are not rejected. A second resource with the same id is appended, and
			// lookups by id return the first one in document order.
			XmlDocument doc = GetLoadedXmlDocument();

			// Create the resource node.

			XmlElement resource = doc.CreateElement("resource");

			resource.SetAttribute("id", resourceID);
			
			// join the roles list into a comma delimited string;
			resource.SetAttribute("roles",String.Join(",",roles));
			
			// Add a friendly name element
			XmlElement friendlyName = doc.CreateElement("name");
			friendlyName.InnerText = resourceName;
			resource.AppendChild(friendlyName);

			// Relies on the resources node that the default skeleton guarantees for a new file.
			doc.SelectSingleNode("//permissions/resources").AppendChild(resource);

			// Save the doc
			doc.Save(m_userFileURL);
		}

		/// <summary>
		/// Add a new user with a hashed password and roles.
		/// </summary>
		/// <param name="userName">Unique user name.</param>
		/// <param name="roles">A list of roles the user has.  These
		/// roles only have meaning to the application.</param>
		public void AddUser(string userName, string password, string[] roles)
		{
			// Duplicate user names are not rejected. Lookups by name match the first user in
			// document order.
			XmlDocument doc = GetLoadedXmlDocument();

			// Create a new user node.
			XmlElement user = doc.CreateElement("user");
			user.SetAttribute("name",userName);
			// Only the value returned by XMLLogon.Hash is written to the password attribute.
			user.SetAttribute("password", XMLLogon.Hash(password));

			// join the roles list into a comma delimited string;
			user.SetAttribute("roles",String.Join(",",roles));

			// Append the new node
			doc.SelectSingleNode("//permissions/users").AppendChild(user);

			// Save the doc
			doc.Save(m_userFileURL);
		}

		/// <summary>
		/// Return a collection of Resource IDs as strings.
		/// </summary>
		/// <returns></returns>
		public ArrayList GetResourceIDList()
		{
			ArrayList resList = new ArrayList();

			XmlDocument doc = GetLoadedXmlDocument();

			// Every resource element must carry an id attribute. Otherwise the indexer returns
			// null and reading Value throws.
			foreach(XmlNode xmlNode in doc.SelectNodes("//permissions/resources/resource"))
			{
				string id = xmlNode.Attributes["id"].Value;

				resList.Add(id);	
			}

			return resList;
		}

		/// <summary>
		/// Get the roles for a resource ID.
		/// </summary>
		/// <param name="resourceID">Resource ID to look up.</param>
		/// <param name="resourceName">Displays the resource name that corresponds to the ID.</param>
		/// <returns>An array of Roles. An empty array of the roles or name are not defined.</returns>
		/// <exception cref="">System.ArgumentOutOfRangeException</exception>
		public string[] GetRolesForResource(string resourceID, out string resourceName)
		{
			XmlDocument doc = GetLoadedXmlDocument();

			// The id goes through XPathLiteral, so quotes in it cannot break the query.
			string xPath = "//permissions/resources/resource[@id=" + XPathLiteral(resourceID) + "]";

			XmlNode node = doc.SelectSingleNode(xPath);

			// An unknown ID throws rather than returning an empty array.
			if(node == null)
				throw new ArgumentOutOfRangeException("Resource ID not found.");

			// Split the comma delimited roles.
			string rolesCsv = node.Attributes["roles"].InnerText;
			char[] delimiter = new char[]{','};
			// Split keeps empty entries, so an empty roles attribute yields one empty string, not
			// an empty array.
			string[] roles = rolesCsv.Split(delimiter);

			// See if the ID has a friendly name attached
			if(node.HasChildNodes)
			{
				resourceName = node.ChildNodes[0].InnerText;
				return roles;
			}
			else
			{
				resourceName = "";
				return roles;
			}
		}

		/// <summary>
		/// Get the roles for a resource ID.
		/// </summary>
		/// <param name="resourceID">Resource ID to look up.</param>
		/// <returns>An array of Roles.</returns>
		/// <exception cref="">System.ArgumentOutOfRangeException</exception>
		public string[] GetRolesForResource(string resourceID)
		{
			XmlDocument doc = GetLoadedXmlDocument();
			string xPath = "//permissions/resources/resource[@id=" + XPathLiteral(resourceID) + "]";
			XmlNode node = doc.SelectSingleNode(xPath);
			if(node == null)
				throw new ArgumentOutOfRangeException("Resource ID not found.");

			string rolesCsv = node.Attributes["roles"].InnerText;
			char[] delimiter = new char[]{','};
			string[] roles = rolesCsv.Split(delimiter);

			return roles;

		}

		/// <summary>
		/// Remove a user from the XML file.
		/// </summary>
		/// <param name="userName"></param>
		public void RemoveUser(string userName)
		{
			XmlDocument doc = GetLoadedXmlDocument();

			// The comparison is case-sensitive, so only the exact spelling Administrator is
			// protected.
			if( string.Compare(userName, "Administrator", false, CultureInfo.InvariantCulture)== 0)
				throw new InvalidOperationException("Can't delete the Administrator account.");
			
			XmlNode node = doc.SelectSingleNode("//permissions/users/user[@name=" + XPathLiteral(userName) + "]");
			
			if(node == null)
				throw new ArgumentOutOfRangeException("User not found.");
			
			// With caching on, the cached document is already changed here even if the Save below
			// throws.
			doc.SelectSingleNode("//permissions/users").RemoveChild(node);
			
			// Save the doc.
			doc.Save(m_userFileURL);
		}

		/// <summary>
		/// Update the roles for a given RESOURCE.
		/// </summary>
		/// <param name="resourceID">Resource ID to update.</param>
		/// <param name="roles">New roles that this resource should have.</param>
		public void UpdateRolesForResource(string resourceID, string[] roles)
		{
			// Null parameter checks
			if(resourceID == null || resourceID == String.Empty)
				throw new ArgumentNullException("ResourceID can not be null or empty");

			if(roles == null || roles.Length == 0)
				throw new ArgumentNullException("The roles list can not be null or empty");

			XmlDocument doc = GetLoadedXmlDocument();

			// Get the resource node.
			string xPath = "//permissions/resources/resource[@id=" + XPathLiteral(resourceID) + "]";
			// The cast lets SetAttribute be used. A match that is not an element is treated as not
			// found.
			XmlElement resource = doc.SelectSingleNode(xPath) as XmlElement;

			if(resource == null)
				throw new ArgumentOutOfRangeException("Resource ID not found.");

			// join the roles list into a comma delimited string:
			resource.SetAttribute("roles",  String.Join(",",roles));
			
			// Save the doc
			doc.Save(m_userFileURL);
		}

		/// <summary>
		/// Update the user password AND the roles.
		/// </summary>
		/// <param name="userName">The user name to look for.</param>
		/// <param name="newPassword">New Password.</param>
		/// <param name="newRoles">New roles.</param>
		/// <exception cref="System.ArgumentOutOfRangeException">If the user name is not 
		/// found, this exception will be thrown.</exception>
		public void UpdateUser(string userName, string newPassword, string[] newRoles)
		{
			XmlDocument doc = GetLoadedXmlDocument();

			string xPath = "//permissions/users/user[@name=" + XPathLiteral(userName) + "]";
			XmlNode user = doc.SelectSingleNode(xPath);

			if(user == null)
				throw new ArgumentOutOfRangeException("User not found.");
							
			// Both attributes must already exist on the user element, or the indexer returns null
			// and this line throws.
			user.Attributes["password"].InnerText = XMLLogon.Hash(newPassword);

			// join the roles list into a comma delimited string;
			user.Attributes["roles"].InnerText =String.Join(",",newRoles);
			
			// Save the doc
			doc.Save(m_userFileURL);
		}

		/// <summary>
		/// Updates user roles.
		/// </summary>
		/// <param name="userName"></param>
		/// <param name="newRoles"></param>
		public void UpdateUser( string userName,  string[] newRoles)
		{
			XmlDocument doc = GetLoadedXmlDocument();

			string xPath = "//permissions/users/user[@name=" + XPathLiteral(userName) + "]";
			XmlNode user = doc.SelectSingleNode(xPath);

			if(user == null)
				throw new ArgumentOutOfRangeException("User not found.");
							
			// join the roles list into a comma delimited string;
			user.Attributes["roles"].InnerText =String.Join(",",newRoles);
			
			// Save the doc
			doc.Save(m_userFileURL);
		}

		/// <summary>
		/// Gets or sets a value indicating where the User File is located.
		/// Setting this to a new value will reset any caching that may
		/// have been in place.
		/// </summary>
		public string UserFileURL
		{
			get
			{
				return m_userFileURL;
			}
			set
			{
				m_userFileURL = value;
				// The cache is flushed only when caching is on. The caching choice itself cannot
				// change after construction.
				if(m_cacheDocument)
				{
					// If the xml user file has been set to a new URL then
					// we need to flush the cached document.
					m_cachedDocument = null;
				}
			}
		}
	}
}
