/*
 * Removes the instance handlers of WPF routed events from an element, reading its non-public
 * handler store by reflection and calling RemoveHandler for each handler found.
 * RemoveAllEventHandlers walks every registered routed event, while RemoveEventHandler takes only
 * events whose name matches.
 */
using System.Reflection;
using System.Windows;

namespace ViCSiM
{
	/// <summary>
	/// Removes the instance handlers of WPF routed events from an element (the handlers added
	/// with AddHandler, in XAML or in code); class handlers stay.
	/// </summary>
	public static class CEventHelper
	{
		/// <summary>
		/// Read by reflection because the property is not public.
		/// </summary>
		private static readonly PropertyInfo HANDLERS_STORE = typeof(UIElement).GetProperty("EventHandlersStore", BindingFlags.Instance | BindingFlags.NonPublic);

		public static void RemoveAllEventHandlers(DependencyObject element)
		{
			foreach (RoutedEvent routedEvent in EventManager.GetRoutedEvents())
			{
				RemoveHandlers(element, routedEvent);
			}
		}

		public static void RemoveEventHandler(DependencyObject element, string eventName)
		{
			foreach (RoutedEvent routedEvent in EventManager.GetRoutedEvents())
			{
				// Matching is by name only, so every registered event with this name loses its
				// handlers.
				if (routedEvent.Name == eventName)
				{
					RemoveHandlers(element, routedEvent);
				}
			}
		}

		private static void RemoveHandlers(DependencyObject element, RoutedEvent routedEvent)
		{
			UIElement ui = element as UIElement;
			// Elements that are not UIElement, or that have no store, are left unchanged.
			object store = (ui == null) ? null : HANDLERS_STORE.GetValue(ui, null);
			if (store == null)
			{
				return;
			}
			var handlers = (RoutedEventHandlerInfo[])store.GetType().GetMethod("GetRoutedEventHandlers").Invoke(store, new object[] { routedEvent });
			if (handlers == null)
			{
				return;
			}
			foreach (RoutedEventHandlerInfo info in handlers)
			{
				ui.RemoveHandler(routedEvent, info.Handler);
			}
		}
	}
}
