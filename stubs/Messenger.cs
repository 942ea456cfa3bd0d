// Stand-in for the Messenger plug-in (named events), written from its callers.
using System.Collections.Generic;

public delegate void Callback();

public static class Messenger
{
	static Dictionary<string, Callback> _listeners = new Dictionary<string, Callback>();

	public static void AddListener(string eventType, Callback handler)
	{
		_listeners.TryGetValue(eventType, out Callback existing);
		_listeners[eventType] = existing + handler;
	}

	public static void RemoveListener(string eventType, Callback handler)
	{
		if (_listeners.TryGetValue(eventType, out Callback existing)) _listeners[eventType] = existing - handler;
	}

	public static void Broadcast(string eventType)
	{
		if (_listeners.TryGetValue(eventType, out Callback handlers) && handlers != null) handlers();
	}

	public static void Cleanup() { _listeners.Clear(); }
}
