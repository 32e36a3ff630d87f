// Stand-in for Telerik's WPF controls, which no package serves: plain WPF subclasses with only the
// members that the import wizard's XAML and code use.
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]

namespace Telerik.Windows.Controls
{
	/// <summary>
	/// Shows its content; the page changes without an animated transition.
	/// </summary>
	public class RadTransitionControl : ContentControl
	{
		public object Transition { get; set; }
	}

	/// <summary>
	/// Disables its content while busy.
	/// </summary>
	public class RadBusyIndicator : ContentControl
	{
		public static readonly DependencyProperty IsBusyProperty = DependencyProperty.Register(
			nameof(IsBusy), typeof(bool), typeof(RadBusyIndicator),
			new PropertyMetadata(false, (d, e) => ((RadBusyIndicator)d).IsEnabled = !(bool)e.NewValue));

		public bool IsBusy
		{
			get { return (bool)GetValue(IsBusyProperty); }
			set { SetValue(IsBusyProperty, value); }
		}
	}

	public class Label : System.Windows.Controls.Label
	{
	}

	/// <summary>
	/// A data grid whose SelectionChanged event carries the rows added to and removed from the
	/// selection.
	/// </summary>
	public class RadGridView : DataGrid
	{
		public static new readonly RoutedEvent SelectionChangedEvent = EventManager.RegisterRoutedEvent(
			"SelectionChanged", RoutingStrategy.Bubble, typeof(System.EventHandler<SelectionChangeEventArgs>), typeof(RadGridView));

		public new event System.EventHandler<SelectionChangeEventArgs> SelectionChanged
		{
			add { AddHandler(SelectionChangedEvent, value); }
			remove { RemoveHandler(SelectionChangedEvent, value); }
		}

		protected override void OnSelectionChanged(SelectionChangedEventArgs e)
		{
			base.OnSelectionChanged(e);
			RaiseEvent(new SelectionChangeEventArgs(SelectionChangedEvent, this, e.AddedItems, e.RemovedItems));
		}
	}

	public class SelectionChangeEventArgs : RoutedEventArgs
	{
		public SelectionChangeEventArgs(RoutedEvent routedEvent, object source, IList addedItems, IList removedItems)
			: base(routedEvent, source)
		{
			AddedItems = addedItems;
			RemovedItems = removedItems;
		}

		public IList AddedItems { get; private set; }

		public IList RemovedItems { get; private set; }
	}
}

namespace Telerik.Windows.Controls.TransitionEffects
{
	public class SlideAndZoomTransition
	{
		public FlowDirection SlideDirection { get; set; }
	}
}
