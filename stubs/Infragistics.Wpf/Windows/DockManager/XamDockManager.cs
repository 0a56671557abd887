// Stand-in for Infragistics.Windows.DockManager (XamDockManager and its panes; Infragistics WPF, not
// served). Plain WPF panels: the dock manager is a DockPanel that docks its split panes at their
// initial location around the document host; a split pane stacks its panes; a tab group is a
// TabControl whose tabs carry a close button; no floating, dragging or resizing. The layout file
// keeps each named content pane's visibility. See AssemblyInfo.cs.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Xml.Linq;
using Infragistics.Windows.DockManager.Events;

namespace Infragistics.Windows.DockManager
{
	public enum InitialPaneLocation
	{
		DockedLeft,
		DockedBottom,
	}

	public class XamDockManager : DockPanel
	{
		public static readonly DependencyProperty InitialLocationProperty = DependencyProperty.RegisterAttached(
			"InitialLocation", typeof(InitialPaneLocation), typeof(XamDockManager), new PropertyMetadata(InitialPaneLocation.DockedLeft, InitialLocationChanged));

		private readonly ObservableCollection<SplitPane> _panes = new ObservableCollection<SplitPane>();

		public XamDockManager()
		{
			_panes.CollectionChanged += PanesChanged;
		}

		/// <summary>
		/// The docked split panes; they come before the document host, which fills the rest.
		/// </summary>
		public ObservableCollection<SplitPane> Panes
		{
			get { return _panes; }
		}

		public static InitialPaneLocation GetInitialLocation(DependencyObject element)
		{
			return (InitialPaneLocation)element.GetValue(InitialLocationProperty);
		}

		public static void SetInitialLocation(DependencyObject element, InitialPaneLocation value)
		{
			element.SetValue(InitialLocationProperty, value);
		}

		/// <summary>
		/// Writes the visibility of every named content pane.
		/// </summary>
		public void SaveLayout(Stream stream)
		{
			new XElement("xamDockManager",
				ContentPanes().Where(p => !string.IsNullOrEmpty(p.Name)).Select(p =>
					new XElement("contentPane", new XAttribute("name", p.Name), new XAttribute("visibility", p.Visibility)))).Save(stream);
		}

		/// <summary>
		/// Restores the visibility of the named content panes that SaveLayout wrote; other entries
		/// are ignored.
		/// </summary>
		public void LoadLayout(Stream stream)
		{
			var panes = ContentPanes().Where(p => !string.IsNullOrEmpty(p.Name)).ToDictionary(p => p.Name);
			foreach (var entry in XElement.Load(stream).Elements("contentPane"))
			{
				ContentPane pane;
				Visibility visibility;
				if (panes.TryGetValue((string)entry.Attribute("name") ?? "", out pane) && Enum.TryParse((string)entry.Attribute("visibility"), out visibility))
					pane.Visibility = visibility;
			}
		}

		private IEnumerable<ContentPane> ContentPanes()
		{
			return Panes.SelectMany(p => p.Panes).SelectMany(p => p is TabGroupPane ? ((TabGroupPane)p).Items.OfType<ContentPane>() : new[] { p as ContentPane }).Where(p => p != null);
		}

		private void PanesChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.OldItems != null)
			{
				foreach (UIElement pane in e.OldItems)
					Children.Remove(pane);
			}
			if (e.NewItems != null)
			{
				int index = e.NewStartingIndex;
				foreach (UIElement pane in e.NewItems)
					Children.Insert(index++, pane);
			}
		}

		private static void InitialLocationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var element = d as FrameworkElement;
			if (element == null)
				return;
			if ((InitialPaneLocation)e.NewValue == InitialPaneLocation.DockedBottom)
			{
				SetDock(element, Dock.Bottom);
				element.Height = 200;
			}
			else
			{
				SetDock(element, Dock.Left);
				element.Width = 250;
			}
		}
	}

	/// <summary>
	/// Stacks its panes (content panes or tab groups) one below the other.
	/// </summary>
	[ContentProperty("Panes")]
	public class SplitPane : ContentControl
	{
		private readonly UniformGrid _grid = new UniformGrid { Columns = 1 };
		private readonly ObservableCollection<FrameworkElement> _panes = new ObservableCollection<FrameworkElement>();

		public SplitPane()
		{
			_panes.CollectionChanged += PanesChanged;
			Content = _grid;
		}

		public ObservableCollection<FrameworkElement> Panes
		{
			get { return _panes; }
		}

		private void PanesChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			_grid.Children.Clear();
			foreach (var pane in Panes)
				_grid.Children.Add(pane);
		}
	}

	/// <summary>
	/// A TabControl of content panes; each tab shows its pane's header and a close button, and is
	/// hidden while its pane is.
	/// </summary>
	public class TabGroupPane : TabControl
	{
		protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
		{
			base.PrepareContainerForItemOverride(element, item);
			var tab = element as TabItem;
			var pane = item as ContentPane;
			if (tab == null || pane == null)
				return;
			var title = new TextBlock();
			title.SetBinding(TextBlock.TextProperty, new System.Windows.Data.Binding("Header") { Source = pane });
			var close = new Button { Content = "\u00D7", Margin = new Thickness(6, 0, 0, 0), Padding = new Thickness(3, 0, 3, 0) };
			close.Click += (s, e) => pane.Close();
			var header = new StackPanel { Orientation = Orientation.Horizontal };
			header.Children.Add(title);
			header.Children.Add(close);
			tab.Header = header;
			tab.SetBinding(VisibilityProperty, new System.Windows.Data.Binding("Visibility") { Source = pane });
		}
	}

	/// <summary>
	/// Holds the documents; raises ActiveDocumentChanged when a tab group inside it selects another
	/// content pane.
	/// </summary>
	public class DocumentContentHost : ContentControl
	{
		public static readonly RoutedEvent ActiveDocumentChangedEvent = EventManager.RegisterRoutedEvent(
			"ActiveDocumentChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<ContentPane>), typeof(DocumentContentHost));

		public DocumentContentHost()
		{
			AddHandler(Selector.SelectionChangedEvent, new SelectionChangedEventHandler(SelectionChanged));
		}

		public event RoutedPropertyChangedEventHandler<ContentPane> ActiveDocumentChanged
		{
			add { AddHandler(ActiveDocumentChangedEvent, value); }
			remove { RemoveHandler(ActiveDocumentChangedEvent, value); }
		}

		private ContentPane ActiveDocument { get; set; }

		private void SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Only the tab groups' own selection counts, not that of a list inside a document.
			if (!(e.OriginalSource is TabGroupPane))
				return;
			var active = ((TabGroupPane)e.OriginalSource).SelectedItem as ContentPane;
			if (active == ActiveDocument)
				return;
			var old = ActiveDocument;
			ActiveDocument = active;
			RaiseEvent(new RoutedPropertyChangedEventArgs<ContentPane>(old, active, ActiveDocumentChangedEvent));
		}
	}

	/// <summary>
	/// A pane with a header. Closing it (its tab's close button) raises Closing and, unless that is
	/// cancelled, hides it; Activate shows it and selects its tab.
	/// </summary>
	public class ContentPane : ContentControl
	{
		public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register(
			"Header", typeof(object), typeof(ContentPane), new PropertyMetadata(null));

		public event EventHandler<PaneClosingEventArgs> Closing;

		public object Header
		{
			get { return GetValue(HeaderProperty); }
			set { SetValue(HeaderProperty, value); }
		}

		public void Activate()
		{
			Visibility = Visibility.Visible;
			var group = Parent as TabGroupPane;
			if (group != null)
				group.SelectedItem = this;
			Focus();
		}

		internal void Close()
		{
			var e = new PaneClosingEventArgs();
			Closing?.Invoke(this, e);
			if (!e.Cancel)
				Visibility = Visibility.Collapsed;
		}
	}
}
