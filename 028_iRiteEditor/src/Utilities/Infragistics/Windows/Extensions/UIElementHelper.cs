/*
 * Static helpers that raise routed events, or add and remove routed-event handlers, on a
 * DependencyObject by casting it to IInputElement. A null element throws ArgumentNullException. An
 * element that is not an IInputElement is skipped without error, so no event is raised and no
 * handler is attached or detached.
 */
namespace iRiteEditor.Utilities.Infragistics.Windows.Extensions
{
    using System;
    using System.Windows;

    public static class UIElementHelper
    {
        public static void RaiseEvent(DependencyObject element, RoutedEventArgs e)
        {
            if (null == element)
            {
                throw new ArgumentNullException("element");
            }

            // The as-cast returns null instead of throwing for non-input elements, which sends
            // them down the no-op path below.
            var inputElement = element as IInputElement;

            if (null != inputElement)
            {
                inputElement.RaiseEvent(e);
            }
        }

        public static void AddHandler(DependencyObject element, RoutedEvent routedEvent, Delegate handler)
        {
            if (null == element)
            {
                throw new ArgumentNullException("element");
            }

            var inputElement = element as IInputElement;

            if (null != inputElement)
            {
                inputElement.AddHandler(routedEvent, handler);
            }
        }

        public static void RemoveHandler(DependencyObject element, RoutedEvent routedEvent, Delegate handler)
        {
            if (null == element)
            {
                throw new ArgumentNullException("element");
            }

            var inputElement = element as IInputElement;

            if (null != inputElement)
            {
                inputElement.RemoveHandler(routedEvent, handler);
            }
        }
    }
}
