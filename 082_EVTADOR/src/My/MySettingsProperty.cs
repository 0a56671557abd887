/*
 * Gives module-level access to the shared, synchronized settings instance; reading Settings goes
 * through Default, which hooks the shutdown auto-save handler once.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.ComponentModel.Design;
using System.Diagnostics;

namespace EVTADOR.Revolution.My
{
    [StandardModule, HideModuleName, DebuggerNonUserCode]
    internal sealed class MySettingsProperty
    {
        [HelpKeyword("My.Settings")]
        internal static MySettings Settings
        {
            get
            {
                return MySettings.Default;
            }
        }
    }
}
