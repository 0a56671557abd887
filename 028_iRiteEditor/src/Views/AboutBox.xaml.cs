namespace iRiteEditor.Views
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Navigation;
    using System.Xml;

    /// <summary>
    /// Interaction logic for AboutBox.xaml
    /// </summary>
    public partial class AboutBox : Window
    {
        #region Private Attributes

        /// <summary>
        /// Filled on first use from the "aboutProvider" resource and then reused; stays null while
        /// that resource can't be found.
        /// </summary>
        private XmlDocument xmlDoc;

        private const string propertyNameTitle = "Title";
        private const string propertyNameDescription = "Description";
        private const string propertyNameProduct = "Product";
        private const string propertyNameCopyright = "Copyright";
        private const string propertyNameCompany = "Company";

        /// <summary>
        /// Paths are relative to the document root, e.g. xPathProduct is "ApplicationInfo/Product".
        /// </summary>
        private const string xPathRoot = "ApplicationInfo/";
        private const string xPathTitle = xPathRoot + propertyNameTitle;
        private const string xPathVersion = xPathRoot + "Version";
        private const string xPathDescription = xPathRoot + propertyNameDescription;
        private const string xPathProduct = xPathRoot + propertyNameProduct;
        private const string xPathCopyright = xPathRoot + propertyNameCopyright;
        private const string xPathCompany = xPathRoot + propertyNameCompany;
        private const string xPathLink = xPathRoot + "Link";
        /// <summary>
        /// Selects an attribute node, so GetLogicalResourceString returns its Value rather than
        /// InnerText.
        /// </summary>
        private const string xPathLinkUri = xPathLink + "/@Uri";

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AboutBox"/> class.
        /// </summary>
        public AboutBox()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Handles the RequestNavigate event of the hyperlink control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Navigation.RequestNavigateEventArgs"/> instance containing the event data.</param>
        private void hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Only a non-empty URI is opened; otherwise the event is left unhandled.
            if (e.Uri != null && !string.IsNullOrEmpty(e.Uri.OriginalString))
            {
                // Starting a process with a URI hands it to the shell's default handler, normally
                // the browser.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Uri.AbsoluteUri));
                // Marks the event handled so it is not passed on for further navigation handling.
                e.Handled = true;
            }
        }
        #endregion

        #region Attributes

        /// <summary>
        /// Gets the application title.
        /// </summary>
        /// <value>The product title.</value>
        public string ProductTitle
        {
            get
            {
                // Falls back to the executable's file name when neither the assembly attribute nor
                // the XML gives a title.
                string productName = CalculatePropertyValue<AssemblyTitleAttribute>(propertyNameTitle, xPathTitle);

                if (string.IsNullOrEmpty(productName))
                {
                    productName = Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
                }

                return productName;
            }
        }

        /// <summary>
        /// Gets the application's version information.
        /// </summary>
        /// <value>The version information of the application.</value>
        public string Version
        {
            get
            {
                string version = string.Empty;
                System.Version v = Assembly.GetExecutingAssembly().GetName().Version;

                if (v != null)
                {
                    version = v.ToString();
                }
                else
                {
                    // The XML value is read only when the assembly has no version.
                    version = GetLogicalResourceString(xPathVersion);
                }

                return version;
            }
        }

        /// <summary>
        /// Gets the application's description information.
        /// </summary>
        /// <value>The description information.</value>
        public string Description
        {
            get
            {
                return CalculatePropertyValue<AssemblyDescriptionAttribute>(propertyNameDescription, xPathDescription);
            }
        }

        /// <summary>
        /// Gets the application's product information.
        /// </summary>
        /// <value>The product information.</value>
        public string Product
        {
            get
            {
                return CalculatePropertyValue<AssemblyProductAttribute>(propertyNameProduct, xPathProduct);
            }
        }

        /// <summary>
        /// Gets the application's copyright information.
        /// </summary>
        /// <value>The copyright information.</value>
        public string Copyright
        {
            get
            {
                return CalculatePropertyValue<AssemblyCopyrightAttribute>(propertyNameCopyright, xPathCopyright);
            }
        }

        /// <summary>
        /// Gets the application's company information.
        /// </summary>
        /// <value>The company information.</value>
        public string Company
        {
            get
            {
                return CalculatePropertyValue<AssemblyCompanyAttribute>(propertyNameCompany, xPathCompany);
            }
        }

        /// <summary>
        /// Gets the link Text
        /// </summary>
        public string LinkText
        {
            get 
            {
                return GetLogicalResourceString(xPathLink); 
            }
        }

        /// <summary>
        /// Gets the link Uri
        /// </summary>
        public string LinkUri
        {
            get
            {
                return GetLogicalResourceString(xPathLinkUri);
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Calculates the property value.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="xpathQuery">The xpath query.</param>
        /// <returns></returns>
        private string CalculatePropertyValue<T>(string propertyName, string xpathQuery)
        {
            string outputString = string.Empty;
            // Attribute order is not defined, so only the first match is used.
            object[] piList = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(T), false);
            if (piList.Length > 0)
            {
                T firstAtt = (T)piList[0];
                PropertyInfo pi = firstAtt.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
                if (pi != null)
                {
                    outputString = pi.GetValue(piList[0], null) as string;
                }
            }

            // Empty, not null, triggers the XML fallback.
            if (outputString == string.Empty)
            {
                outputString = GetLogicalResourceString(xpathQuery);
            }

            return outputString;
        }

        /// <summary>
        /// Gets the resource XML document.
        /// </summary>
        /// <value>The resource XML document.</value>
        protected virtual XmlDocument ResourceXmlDocument
        {
            get
            {
                // Retried on every call until the resource is found. IsAsynchronous="False" on the
                // provider makes Document available without waiting.
                if (xmlDoc == null)
                {
                    var provider = TryFindResource(@"aboutProvider") as System.Windows.Data.XmlDataProvider;
                    if (provider != null)
                    {
                        xmlDoc = provider.Document;
                    }
                }
                return xmlDoc;
            }
        }

        /// <summary>
        /// Gets the resource string with the specified Xmlpath.
        /// </summary>
        /// <param name="xpathQuery">The xpath query.</param>
        /// <returns></returns>
        protected virtual string GetLogicalResourceString(string xpathQuery)
        {
            // Empty when there is no document or the path matches no node.
            string outputString = string.Empty;

            XmlDocument xmldoc = ResourceXmlDocument;
            if (xmldoc != null)
            {
                var result = xmldoc.SelectSingleNode(xpathQuery);
                if (result != null)
                {
                    if (result is XmlAttribute)
                    {
                        outputString = result.Value;
                    }
                    else
                    {
                        // InnerText joins the text of all descendant nodes.
                        outputString = result.InnerText;
                    }
                }
            }
            return outputString;
        }

        #endregion
    }
}
