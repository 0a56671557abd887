/*
 * Releases the control by detaching its settings-change handler and disposing designer components
 * on explicit disposal, then calling base cleanup; also declares the editor-state enumeration.
 */
using System.Text;
using System.Windows.Forms;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev682.v114.Scale
{
  public partial class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, IScaleWizard, ICalibration
  {
    #region | Dispose |

    protected override void Dispose(bool disposing)
    {
      if (disposing == true)
      {
        // Delegate removal matches on target and method, so the settings object stops referencing
        // and calling this control.
        m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);

        if (components != null)
        {
          components.Dispose();
        }
      }
      // Runs on both paths; when disposing is false only the base cleanup happens.
      base.Dispose(disposing);
    }

    #endregion


    #region | Enums |

		enum ChildEditorStates
		{
			  None = 0,
        Bits = 1,
        Ascii = 2,
        Weight = 3,
        TokenCommon = 4,
        TokenOther = 5
		}

    #endregion
  } 
}
