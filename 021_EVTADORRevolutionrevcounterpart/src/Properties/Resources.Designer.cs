// The module's strongly typed resources: the one image the Ethernet screen's title shows
// (a blank placeholder in Resources.resx).
namespace EVTADOR.Revolution.revcounterpart.Properties
{
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("EVTADOR.Revolution.revcounterpart.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap edit_connection_32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("edit_connection_32"); }
        }
    }
}
