// Stand-in for Infragistics.Win.AppStyling.Runtime.AppStylistRuntime (Infragistics Windows Forms, not
// served): a component 064's FeatureFlagsForm creates in its designer code and never calls.
using System.ComponentModel;

namespace Infragistics.Win.AppStyling.Runtime
{
    public class AppStylistRuntime : Component
    {
        public AppStylistRuntime(IContainer container)
        {
            container?.Add(this);
        }
    }
}
