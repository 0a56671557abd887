/*
 * A Window base class that sends binding validation errors from its contents into the
 * DataContext's ViewModelBase. The error handler is attached when the window loads and removed
 * when it unloads. Errors from ExceptionValidationRule are turned into UIValidationError records,
 * and other rules go to ProcessAdditionalRules for derived windows.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using EVTADOR.Windows.Wpf.ViewModels;

using System.Text;

namespace EVTADOR.Windows.Wpf.Views
{
    public class WindowBase : Window
    {
        /// <summary>
        /// Kept so Unloaded can remove the same delegate instance that Loaded added.
        /// </summary>
        private RoutedEventHandler _errorEventRoutedEventHandler;

        public WindowBase()
        {
            this.Loaded += (sender, e) =>
            {
                _errorEventRoutedEventHandler = new RoutedEventHandler(HandleExceptionValidationErrors);
                // Handled events are included, so errors marked handled by child elements still
                // reach the view model.
                this.AddHandler(Validation.ErrorEvent, _errorEventRoutedEventHandler, true);
            };

            this.Unloaded += (sender, e) =>
            {
                this.RemoveHandler(Validation.ErrorEvent, _errorEventRoutedEventHandler);
                _errorEventRoutedEventHandler = null;
            };
        }

        /// <summary>
        /// A hook for derived windows. It receives every validation error not produced by an
        /// ExceptionValidationRule.
        /// </summary>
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
                // Only single-path BindingExpressions carry the property path used below; any
                // other binding type returns early.
                var bindingExpression = args.Error.BindingInError as BindingExpression;

                if (bindingExpression == null)
                {
                    return;
                }

                var viewModel = DataContext as ViewModelBase;

                if (viewModel == null)
                {
                    return;
                }

                // The source object's ToString result and the binding path together name the
                // failing property. For example, a path of "Port" gives a propertyName of "Port".
                var name = bindingExpression.DataItem.ToString();
                var propertyName = bindingExpression.ParentBinding.Path.Path;

                StringBuilder sb = new StringBuilder();

                // The text covers all exception-rule errors now on the originating element, one
                // line per error.
                foreach (var error in Validation.GetErrors((DependencyObject)args.OriginalSource))
                {
                    if (error.RuleInError is ExceptionValidationRule)
                    {
                        sb.AppendFormat("{0} has error", propertyName);

                        // The inner exception's message is used when there is one; otherwise
                        // ErrorContent is used.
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

                // Added records the error and Removed withdraws it; any other action throws.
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
                ProcessAdditionalRules(args);
            }
        }
    }
}
