/*
 * Describes a conditional binding: a Binding to put on TargetProperty, optionally limited to given
 * container and item types. An observable collection holds such entries.
 */
namespace iRiteEditor.Utilities.Infragistics.Windows.Extensions
{
    using System;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Data;

    public class ItemBinding
    {
        public Binding Binding { get; set; }

        public Type SourceType { get; set; }

        public Type TargetContainerType { get; set; }

        public DependencyProperty TargetProperty { get; set; }

        /// <summary>
        /// Both Binding and TargetProperty must be set. A null type filter, container or item skips
        /// that check, and derived types pass IsAssignableFrom; for example, a TextBox container
        /// matches a TargetContainerType of Control.
        /// </summary>
        internal bool CanApply(DependencyObject container, object item)
        {
            if (null == TargetProperty ||
                null == Binding)
            {
                return false;
            }

            if (null != container &&
                null != TargetContainerType &&
                !this.TargetContainerType.IsAssignableFrom(container.GetType()))
            {
                return false;
            }

            if (null != item &&
                null != SourceType &&
                !this.SourceType.IsAssignableFrom(item.GetType()))
            {
                return false;
            }

            return true;
        }
    }

    public class ItemBindingCollection : ObservableCollection<ItemBinding>
    {
    }
}
