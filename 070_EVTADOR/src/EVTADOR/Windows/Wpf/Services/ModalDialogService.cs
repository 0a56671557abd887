/*
 * Shows an IModalWindow through its ShowDialog call, optionally after setting its DataContext to a
 * view model, and optionally hooks its Closed event so a callback receives the view model once the
 * window closes. The two-argument overload forwards to the full one with no callback, and the
 * view-only overload just shows the window. The callback-only overload reads the view model back
 * from the window's DataContext at close time.
 */
using System;

namespace EVTADOR.Windows.Wpf.Services
{
    /// <summary>
    /// ModalDialogService
    /// </summary>
    public class ModalDialogService : IModalDialogService
    {
        /// <summary>
        /// ModalDialogService constructor.
        /// </summary>
        public ModalDialogService()
        {
        }

        #region Constants, embedded Types

        #endregion

        #region Variables

        #endregion

        #region Delegates, events

        #endregion

        #region Properties
        #endregion

        /// <summary>
        /// ShowDialog method.
        /// </summary>
        /// <typeparam name="TDialogViewModel">TDialogViewModel</typeparam>
        /// <param name="view">IModalWindow</param>
        /// <param name="viewModel">TDialogViewModel</param>
        /// <param name="onDialogClose">Action<TDialogViewModel></param>
        public void ShowDialog<TDialogViewModel>(IModalWindow view, TDialogViewModel viewModel, Action<TDialogViewModel> onDialogClose)
        {
            // The view model is assigned before the window is shown so bindings resolve against it
            // from the start.
            view.DataContext = viewModel;

            if (onDialogClose != null)
            {
                // The handler is attached before ShowDialog so it is already in place when Closed
                // is raised; it passes the captured viewModel itself, not whatever the window's
                // DataContext holds at close time.
                view.Closed += (sender, e) => onDialogClose(viewModel);
            }

            view.ShowDialog();
        }

        /// <summary>
        /// ShowDialog method.
        /// </summary>
        /// <typeparam name="TDialogViewModel">TDialogViewModel</typeparam>
        /// <param name="view">IModalWindow</param>
        /// <param name="viewModel">TDialogViewModel</param>
        public void ShowDialog<TDialogViewModel>(IModalWindow view, TDialogViewModel viewModel)
        {
            ShowDialog(view, viewModel, null);
        }

        /// <summary>
        /// ShowDialog method.
        /// </summary>
        /// <typeparam name="TDialogViewModel">TDialogViewModel</typeparam>
        /// <param name="view">IModalWindow</param>
        public void ShowDialog<TDialogViewModel>(IModalWindow view)
        {
            // TDialogViewModel plays no part here; the window is shown with whatever DataContext
            // it already has.
            view.ShowDialog();
        }

        /// <summary>
        /// ShowDialog method.
        /// </summary>
        /// <typeparam name="TDialogViewModel">TDialogViewModel</typeparam>
        /// <param name="view">IModalWindow</param>
        /// <param name="onDialogClose">Action<TDialogViewModel></param>
        public void ShowDialog<TDialogViewModel>(IModalWindow view, Action<TDialogViewModel> onDialogClose)
        {
            if (onDialogClose != null)
            {
                // The DataContext is read and cast only when the window closes, so by then it must
                // hold a TDialogViewModel or the cast throws InvalidCastException.
                view.Closed += (sender, e) => onDialogClose((TDialogViewModel)view.DataContext);
            }
            view.ShowDialog();
        }
    }
}
