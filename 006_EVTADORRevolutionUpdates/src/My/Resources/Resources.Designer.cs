namespace EVTADOR.Revolution.Updates.My.Resources {
    using System;
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::Microsoft.VisualBasic.HideModuleNameAttribute()]
    internal sealed class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EVTADOR.Revolution.Updates.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Files (*.*)|*.*.
        /// </summary>
        internal static string AllFiles {
            get {
                return ResourceManager.GetString("AllFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List of updates received.
        /// </summary>
        internal static string ListOfUpdatesReceived {
            get {
                return ResourceManager.GetString("ListOfUpdatesReceived", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retrieving details....
        /// </summary>
        internal static string RetrievingDetails {
            get {
                return ResourceManager.GetString("RetrievingDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retrieving list of available updates....
        /// </summary>
        internal static string RetrievingListOfAvailableUpdates {
            get {
                return ResourceManager.GetString("RetrievingListOfAvailableUpdates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save As.
        /// </summary>
        internal static string SaveAs {
            get {
                return ResourceManager.GetString("SaveAs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scanning updates....
        /// </summary>
        internal static string ScanningUpdates {
            get {
                return ResourceManager.GetString("ScanningUpdates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to retrieve details.
        /// </summary>
        internal static string UnableToRetrieveDetails {
            get {
                return ResourceManager.GetString("UnableToRetrieveDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to retrieve details..
        /// </summary>
        internal static string UnableToRetrieveDetails1 {
            get {
                return ResourceManager.GetString("UnableToRetrieveDetails1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to retrieve updates.
        /// </summary>
        internal static string UnableToRetrieveUpdates {
            get {
                return ResourceManager.GetString("UnableToRetrieveUpdates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to retrieve updates..
        /// </summary>
        internal static string UnableToRetrieveUpdates1 {
            get {
                return ResourceManager.GetString("UnableToRetrieveUpdates1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} was not found or the connection to the server was lost..
        /// </summary>
        internal static string X0WasNotFoundOrTheConnectionToTheServerWas {
            get {
                return ResourceManager.GetString("X0WasNotFoundOrTheConnectionToTheServerWas", resourceCulture);
            }
        }
    }
}
