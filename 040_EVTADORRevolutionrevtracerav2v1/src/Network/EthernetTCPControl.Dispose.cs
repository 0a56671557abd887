namespace EVTADOR.Revolution.revtracerav2.v1.Network
{
    partial class EthernetTCPControl
    {
        internal EVTADOR.Revolution.Library.TileLabel lblTitle;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; it owns the error provider and both
            // image lists.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
