using System;
using System.Windows.Forms;

using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revcounterpart
{
    public abstract class NavigationBuilder : IDisposable
    {
        #region Public Memebers
        public const string AUDIT_TRAIL_ICON_PATH = "EVTADOR.Revolution.revcounterpart.Resources.LargeIcons.audit.ico";
        public const string STREAM_EDITOR_ICON_PATH = "EVTADOR.Revolution.revcounterpart.Resources.LargeIcons.StreamEditorL.ico";
        public const string PROMPTS_ICON_PATH = "EVTADOR.Revolution.revcounterpart.Resources.LargeIcons.PromptsL.ico";
        public const string SETPOINTS_ICON_PATH = "EVTADOR.Revolution.revcounterpart.Resources.LargeIcons.SetpointL.ico";
        public const string TICKETEDITOR_ICON_PATH = "EVTADOR.Revolution.revcounterpart.Resources.LargeIcons.TicketEditorL.ico";
        public const string TICKETINFO_ICON_PATH = "EVTADOR.Revolution.revcounterpart.Resources.LargeIcons.TicketInfoL.ico";
        public const string ANALOG_ICON_PATH = "EVTADOR.Revolution.revcounterpart.Resources.LargeIcons.AnalogOutputL.ico";
        public const string DIGITALIO_ICON_PATH = "EVTADOR.Revolution.revcounterpart.Resources.LargeIcons.DigioL.ico";
        public const string COMMUNICATIONS_ICON_PATH = "EVTADOR.Revolution.revcounterpart.Resources.LargeIcons.CommL.ico";
		public const string ETHERNET_ICON_PATH = "EVTADOR.Revolution.revcounterpart.Resources.LargeIcons.edit_connection_32.ico";
        public const string GENERAL_ICON_PATH = "EVTADOR.Revolution.revcounterpart.Resources.LargeIcons.GeneralL.ico";
        public const string CALIBRATION_ICON_PATH = "EVTADOR.Revolution.revcounterpart.Resources.LargeIcons.CalibrationL.ico";
        public const string SCALES_ICON_PATH = "EVTADOR.Revolution.revcounterpart.Resources.LargeIcons.ScalesL.ico";
        public const string INFO_ICON_PATH = "EVTADOR.Revolution.revcounterpart.Resources.LargeIcons.IndicatorInfoL.ico";
		public const string IDS_ICON_PATH = "EVTADOR.Revolution.revcounterpart.Resources.LargeIcons.Ids.ico";
        #endregion Public Memebers

        #region Constructor/Destructor
        protected NavigationBuilder()
        {
        }
        ~NavigationBuilder()
        {
            Dispose(false);
        }

        bool m_disposed;

        protected virtual void Dispose(bool disposing)
        {
            if (m_disposed)
            {
                return;
            }

            if (disposing)
            {
                GC.SuppressFinalize(this);
            }

            m_disposed = true;
        }


        public void Dispose()
        {
            Dispose(true);
        }
        #endregion Constructor/Destructor

        #region Public Events
        #region ItemClickedEventArgs
        public class ItemClickedEventArgs : EventArgs
        {
            public readonly InterfaceHandler.IndicatorFeature Feature;
            public ItemClickedEventArgs(InterfaceHandler.IndicatorFeature FeatureIndicatorFeature)
            {
                Feature = FeatureIndicatorFeature;
            }
        }
        #endregion ItemClickedEventArgs
        public delegate void ItemClickedEventHandler(object sender, ItemClickedEventArgs args);
        public event ItemClickedEventHandler ItemClicked;
        protected virtual void OnItemClicked(ItemClickedEventArgs e)
        {
            if (ItemClicked != null)
                ItemClicked(this, e);
        }
        #endregion Public Events

        #region Reaction to other WinForm Events
        public virtual void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature)
        {
        }
        #endregion Reaction to other WinForm Events
    }
}
