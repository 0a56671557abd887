/*
 * Saves a form's bounds to a temporary XML file through a FormPos instance, then restores them
 * onto a second form with the same Name through the static RestoreForm. RestoreForm returns false
 * while the file holds nothing and true once a save has been made. The file is deleted in every
 * case.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EVTADOR.Windows.Forms;
using Xunit;

namespace Framework.Tests
{
    /// <summary>FormPos keeps a window's place in its settings file and puts the window back there.</summary>
    public class FormPosTests
    {
        [Fact]
        public void SavedFormIsRestoredToItsBounds()
        {
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            try
            {
                // StartPosition Manual makes Windows Forms keep the Bounds given to the form
                // instead of choosing its own placement.
                using (var form = new Form { Name = "MainForm", StartPosition = FormStartPosition.Manual })
                using (var other = new Form { Name = "MainForm", StartPosition = FormStartPosition.Manual })
                {
                    Assert.False(FormPos.RestoreForm(other, file));

                    form.Bounds = new Rectangle(40, 30, 500, 400);
                    new FormPos(form, file).SaveForm();
                    Assert.True(FormPos.RestoreForm(other, file));
                    Assert.Equal(new Rectangle(40, 30, 500, 400), other.Bounds);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
