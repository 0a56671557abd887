/*
 * Routed event data that carries one ContentPane. The constructor rejects null, so Pane is never
 * null on any instance.
 */
namespace iRiteEditor.Utilities.Infragistics.Windows.Extensions
{
    using System;
    using System.Windows;
    using global::Infragistics.Windows.DockManager;

    public class InitializeContentPaneEventArgs : RoutedEventArgs
    {
        private readonly ContentPane _pane;

        public InitializeContentPaneEventArgs(ContentPane pane)
        {
            if (null == pane)
            {
                throw new ArgumentNullException("pane");
            }

            _pane = pane;
        }

        public ContentPane Pane
        {
            get
            {
                return _pane;
            }
        }
    }
}
