namespace EVTADOR.Revolution.Updates
{
    partial class DetailsViewerForm : global::System.Windows.Forms.Form
    {

        private global::System.ComponentModel.IContainer components = null;
    }
}
