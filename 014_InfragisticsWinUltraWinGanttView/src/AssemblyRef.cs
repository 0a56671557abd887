/*
 * Gathers the assembly's naming and branding text as compile-time string constants for resource
 * lookup, binding and product description. Nothing is computed and no state changes at run time.
 */
#region Using directives

using System;



#endregion // Using directives

namespace Infragistics.Win.UltraWinGanttView
{
internal class AssemblyRef
    {
        /// <summary>
        /// Every member is const, so an instance carries no data; the constants are read through
        /// the type name.
        /// </summary>
        public AssemblyRef() { }

    #region Assembly Attributes

        /// <summary>
        /// Because this is const, its value is copied into each use when compiled.
        /// </summary>
        public const    System.String       BaseResourceName                                = "Infragistics.Win.UltraWinGanttView.strings";

        #region BindingRedirect Parameters

                /// <summary>
                /// Same text as AssemblyName below, so changing one leaves them out of step.
                /// </summary>
                internal const  System.String   BinderAssemblyName                              = "Infragistics.Win.UltraWinGanttView.v21.2";
                internal const  System.String   AssemblyPrefix                                  = "Infragistics";

        #endregion //BindingRedirect Parameters

        #region Project Branding Parameters

                internal const  System.String   AssemblyName                                    = "Infragistics.Win.UltraWinGanttView.v21.2";
                /// <summary>
                /// A fully qualified assembly name. Name, version, culture and public key token
                /// must all match the design-time assembly for a strong-named load to succeed.
                /// </summary>
                public  const   System.String   Design                                          = "Infragistics.Win.v21.2.Design, Version=21.2.20212.46, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
                internal const  System.String   Configuration                                   = "Release";
                internal const  System.String   AssemblyDescriptionBase                        = "Infragistics UltraGanttView Control class library";
                internal const  System.String   AssemblyProduct                                 = "Infragistics.Win.UltraWinGanttView";
                internal const  System.String   ProductTitleSuffix                              = "";

        #endregion //Project Branding Parameters


    #endregion //Assembly Attributes
    }
}
