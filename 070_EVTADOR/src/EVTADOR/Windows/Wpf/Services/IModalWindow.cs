/*
 * Lists window members for showing, closing and binding: DialogResult, DataContext, a Closed
 * event, Show, ShowDialog and Close.
 */
using System;
using System.Windows;

namespace EVTADOR.Windows.Wpf.Services
{
    public interface IModalWindow
    {
        bool? DialogResult { get; set; }
        event EventHandler Closed;

        void Show();
        bool? ShowDialog();
        object DataContext { get; set; }
        void Close();
    }
}
