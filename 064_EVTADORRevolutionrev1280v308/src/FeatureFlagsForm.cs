using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev1280.v308
{
    /// <inheritdoc />
    public partial class FeatureFlagsForm : Form
    {
        private readonly Indicator m_indicator;
        private BindingList<string> m_binding;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="indicator">
        /// The indicator instance.
        /// </param>
        public FeatureFlagsForm(Indicator indicator)
        {
            InitializeComponent();
            m_indicator = indicator;

            // BindingList wraps the indicator's FeatureFlags list rather than copying it, so a
            // flag added here is also added to that list.
            m_binding = new BindingList<string>(m_indicator.FeatureFlags);
            // Mono selects the bound list's first row and refuses that on a SelectionMode.None list,
            // so the mode is set once the list is bound.
            featureFlagList.SelectionMode = SelectionMode.One;
            featureFlagList.DataSource = m_binding;
            featureFlagList.SelectionMode = SelectionMode.None;

            // When someone presses Enter, call the submit_Click function.
            AcceptButton = submit;
        }

        private void submit_Click(object sender, EventArgs e)
        {
            var tbValue = featureFlagEntry.Text;
            if (tbValue == string.Empty)
            {
                return;
            }

            m_binding.Add(tbValue);

            string savedFeatureFlagsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Contoso Instruments", "Revolution", Assembly.GetEntryAssembly().GetName().Version.ToString(3) + ".0", "featureflags.txt");
            try
            {
                using (var featureFlagFile = File.AppendText(savedFeatureFlagsFile))
                {
                    featureFlagFile.WriteLine(tbValue);
                }
            }
            catch(Exception exception)
            {
                // A write failure is only traced. The flag stays in the list for this session.
                Trace.WriteLine($"Can't write Feature Flag to file: {exception}");
            }

            featureFlagEntry.Text = "";
        }
    }
}
