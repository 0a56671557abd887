/*
 * Wraps one editor control and exposes the file state held by that control's view model, so the
 * document list can show and save files without touching the control. Every property reads through
 * to the view model at call time. The view model's IsChanged notifications are re-raised as a
 * Header change, so the tab title gains or loses its * mark.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Controls;
using iRiteEditor.ViewModels;
using iRiteEditor.Views;

namespace iRiteEditor.Models.Documents
{
    /// <summary>
    /// One open file: its editor control, whose view model holds the text, the file and the edits.
    /// Header is the file name, marked with * while there are unsaved changes.
    /// </summary>
    public class Document : IDocument, INotifyPropertyChanged
    {
        private readonly DocumentControl _documentControl;

        public Document(Func<DocumentControl> documentControlFactory)
        {
            if (documentControlFactory == null)
                throw new ArgumentNullException("documentControlFactory", "documentControlFactory is null.");
            // The factory is called once, and this document keeps that control for its whole
            // lifetime.
            _documentControl = documentControlFactory();
            ViewModel.PropertyChanged += (sender, e) =>
            {
                // PropertyChanged is checked each time the event fires, not when this handler is
                // added, so listeners that subscribe later still hear it.
                if (e.PropertyName == "IsChanged" && PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Header"));
            };
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private IDocumentControlViewModel ViewModel
        {
            // The DataContext is cast again on every read; a DataContext of another type makes
            // this throw.
            get { return (IDocumentControlViewModel)_documentControl.DataContext; }
        }

        public UserControl DocumentControl
        {
            get { return _documentControl; }
        }

        public string FileName
        {
            get { return ViewModel.FileName; }
        }

        public string FilePath
        {
            get { return ViewModel.FilePath; }
        }

        public string Name
        {
            // Example: a FileName of "Untitled1.src" gives "Untitled1".
            get { return Path.GetFileNameWithoutExtension(FileName); }
        }

        public string Header
        {
            // Example: an edited "Untitled1.src" shows as "Untitled1.src*".
            get { return ViewModel.IsChanged ? FileName + "*" : FileName; }
        }

        public void New(string fileName)
        {
            ViewModel.NewFile(fileName);
        }

        public void Load(string fileName)
        {
            ViewModel.OpenFile(fileName);
        }

        public void Save(string filename)
        {
            ViewModel.SaveFile(filename);
        }
    }
}
