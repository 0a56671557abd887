/*
 * View model behind one editor document. It covers file identity and changed state; new, open and
 * save operations; a method list with a selection; editor commands; and appearance values for the
 * syntax editor. Some members are set-only, so the view pushes editor objects in and cannot read
 * them back through this interface.
 */
using GalaSoft.MvvmLight.Command;
using EVTADOR.Windows.Wpf.ViewModels;
using Infragistics.Controls.Editors;
using iRiteEditor.Models;
using iRiteEditor.Models.Documents;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Media;
using Infragistics.Documents;

namespace iRiteEditor.ViewModels
{
    public interface IDocumentControlViewModel : IViewModel, INotifyPropertyChanged, System.IDisposable, IDataErrorInfo
    {
        string FileName { get; }
        string FilePath { get; }
        bool IsChanged { get; }
        void NewFile(string fileName);
        /// <summary>
        /// OpenFile and SaveFile report success as a bool, while NewFile returns nothing.
        /// </summary>
        bool OpenFile(string fileName);
        bool SaveFile(string fileName);
        IEnumerable<MethodInfo> Methods { get; }
        MethodInfo SelectedMethod { get; set; }
        
        /// <summary>
        /// Set-only, like SyntaxMap, CustomMargins and Caret: the view assigns these, and the
        /// interface offers no getter.
        /// </summary>
        EditorDocumentView ActiveDocumentView { set; }
        
        RelayCommand ActiveDocumentLoadedCommand { get; }
        
        /// <summary>
        /// Takes the loaded XamSyntaxEditor as its command parameter.
        /// </summary>
        RelayCommand<XamSyntaxEditor> EditorLoadedCommand { get; }

        RelayCommand PasteCommand { get; }
        RelayCommand CopyCommand { get; }
        RelayCommand CutCommand { get; }
        RelayCommand SelectAllCommand { get; }

        // document
        TextDocument TextDocument { get; set; }
        
        ClassificationAppearanceMap SyntaxMap { set; }

        ObservableCollection<MarginBase> CustomMargins { set; }
        Caret Caret { set; }

        SolidColorBrush Background { get; }
        
        SyntaxErrorDisplayMode DisplayErrors { get; }
        
        FontFamily Font { get; }
        
        double FontSize { get; }
        
        bool ShowLineNumbers { get; }
        
        FontFamily LineNumbersFont { get; }
        
        SolidColorBrush LineNumbersForeground { get; }
        
        SolidColorBrush LineNumbersBackground { get; }
        
        SolidColorBrush CaretColor { get; }
    }
}
