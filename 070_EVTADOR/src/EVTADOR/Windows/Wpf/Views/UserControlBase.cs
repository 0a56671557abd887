/*
 * Collects WPF binding validation errors raised anywhere inside the control and records them in
 * the DataContext's ViewModelBase as UIValidationError entries. The handler is attached on Loaded
 * and detached on Unloaded. Errors from an ExceptionValidationRule, such as a conversion or setter
 * exception, become text messages added to or removed from the view model. All other rules go to
 * the overridable ProcessAdditionalRules. Validation.ErrorEvent is raised only for bindings with
 * NotifyOnValidationError set.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using EVTADOR.Windows.Wpf.ViewModels;

namespace EVTADOR.Windows.Wpf.Views
{
    /// <summary>
    /// Defines a user control.
    /// </summary>
    /// <remarks>
    /// This control is used to validate the binding expressions of any 
    /// controls belonging to this user control. 
    /// </remarks>
    public class UserControlBase : UserControl
    {
        /// <summary>
        /// Holds the exact delegate passed to AddHandler, because RemoveHandler needs that same
        /// instance to detach it.
        /// </summary>
        private RoutedEventHandler _errorEventRoutedEventHandler;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserControlBase"/> class.
        /// </summary>
        public UserControlBase()
        {
            this.Loaded += (sender, e) =>
                {
                    // Loaded can fire more than once, for example when a tab is reselected.
                    // Unloaded removes the previous handler first, so the handler is not attached
                    // twice.
                    _errorEventRoutedEventHandler = new RoutedEventHandler(HandleExceptionValidationErrors);
                    // Passing true also receives errors that an inner element has already marked
                    // handled.
                    this.AddHandler(Validation.ErrorEvent, _errorEventRoutedEventHandler, true);
                };

            this.Unloaded += (sender, e) =>
                {
                    this.RemoveHandler(Validation.ErrorEvent, _errorEventRoutedEventHandler);
                    _errorEventRoutedEventHandler = null;
                };
        }

        /// <summary>
        /// Processes additional rules for the validation.
        /// </summary>
        /// <param name="args">The <see cref="System.Windows.Controls.ValidationErrorEventArgs"/> instance containing the event data.</param>
        protected virtual void ProcessAdditionalRules(ValidationErrorEventArgs args)
        {
        }

        private void HandleExceptionValidationErrors(Object sender, RoutedEventArgs e)
        {
            var args = e as ValidationErrorEventArgs;

            if (args == null)
            {
                return;
            }
            
            if (args.Error.RuleInError is ExceptionValidationRule)
            {
                var bindingExpression = args.Error.BindingInError as BindingExpression;

                // Errors from other binding kinds, such as a MultiBindingExpression, are ignored.
                if (bindingExpression == null)
                {
                    return;
                }

                var viewModel = DataContext as ViewModelBase;

                // Without a ViewModelBase as DataContext there is nowhere to record the error, so
                // it is dropped.
                if (viewModel == null)
                {
                    return;
                }

                // DataItem is the source object the binding reads from, and its ToString result
                // identifies it in the error record.
                var name = bindingExpression.DataItem.ToString();
                var propertyName = bindingExpression.ParentBinding.Path.Path;

                StringBuilder sb = new StringBuilder();

                // Gathers every exception-rule error currently on the element whose binding
                // failed, not just the one in this event.
                foreach (var error in Validation.GetErrors((DependencyObject)args.OriginalSource))
                {
                    if (error.RuleInError is ExceptionValidationRule)
                    {
                        sb.AppendFormat("{0} has error", propertyName);

                        // The inner exception's message is used when there is one; otherwise
                        // ErrorContent is used. For example, for property "Age" with inner message
                        // "Bad value", this appends "Age has errorBad value" and a newline.
                        if (error.Exception == null || error.Exception.InnerException == null)
                        {
                        sb.AppendLine(error.ErrorContent.ToString());
                    }
                    else
                    {
                            sb.AppendLine(error.Exception.InnerException.Message);
                        }
                    }
                }

                // A new record with the same name and property is built for removal too, so
                // matching the stored entry depends on how the view model compares records.
                if (args.Action == ValidationErrorEventAction.Added)
                {
                    viewModel.AddUIValidationError(new UIValidationError(name, propertyName, sb.ToString()));
                }
                else if (args.Action == ValidationErrorEventAction.Removed)
                {
                    viewModel.RemoveUIValidationError(new UIValidationError(name, propertyName, sb.ToString()));
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Action", args.Action, "Action value was not programmed.");
                }
            }
            else
            {
                // Non-exception rules, such as custom ValidationRule classes, are left for derived
                // controls to handle.
                ProcessAdditionalRules(args);
            }
        }

        /// <summary>
        /// Cleanups the user control (view model).
        /// </summary>
        public void Cleanup()
        {
            // Does nothing when DataContext is not a ViewModelBase.
            var viewModel = DataContext as ViewModelBase;
            if (viewModel != null)
            {
                viewModel.Cleanup();
            }
        }
    }
}
