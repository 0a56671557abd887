/*
 * Declares four overloads for showing an IModalWindow as a dialog, differing in whether a view
 * model is passed and whether a close callback receives one.
 */
using System;
using System.Windows;

namespace EVTADOR.Windows.Wpf.Services
{
    public interface IModalDialogService
    {
        void ShowDialog<TDialogViewModel>(IModalWindow view, TDialogViewModel viewModel, Action<TDialogViewModel> onDialogClose); 
        void ShowDialog<TDialogViewModel>(IModalWindow view, Action<TDialogViewModel> onDialogClose); 
        void ShowDialog<TDialogViewModel>(IModalWindow view, TDialogViewModel viewModel); 
        void ShowDialog<TDialogViewModel>(IModalWindow view);
    }
}
