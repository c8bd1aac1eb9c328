using System;
using System.Collections.Generic;

/// <summary>
/// The game's own events: listeners subscribe by event type, and triggering an event calls every
/// listener of its type.
/// </summary>
public class EventManager : Singleton<EventManager>
{
	Dictionary<Type, Delegate> listeners = new Dictionary<Type, Delegate>();

	public void AddListener<T>(Action<T> handler) where T : GameEvent
	{
		Delegate current;
		listeners.TryGetValue(typeof(T), out current);
		listeners[typeof(T)] = Delegate.Combine(current, handler);
	}

	public void RemoveListener<T>(Action<T> handler) where T : GameEvent
	{
		Delegate current;
		if (listeners.TryGetValue(typeof(T), out current))
			listeners[typeof(T)] = Delegate.Remove(current, handler);
	}

	public void TriggerEvent(GameEvent evt)
	{
		Delegate handlers;
		if (listeners.TryGetValue(evt.GetType(), out handlers) && handlers != null)
			handlers.DynamicInvoke(evt);
	}
}
