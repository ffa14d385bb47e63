/*
 * Keeps one multicast delegate per event name in a static dictionary. Subscribe combines a handler
 * into it, Unsubscribe removes it, and SetEvent invokes the combination.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Named events: SetEvent calls every handler subscribed under the name, with its argument.
/// </summary>
public class EventManager
{
    private static Dictionary<string, Action<object>> events = new Dictionary<string, Action<object>>();

    public static void Subscribe(string name, Action<object> handler)
    {
        Action<object> handlers;
        // A name not yet seen leaves handlers null, and null plus a handler is just that handler.
        events.TryGetValue(name, out handlers);
        events[name] = handlers + handler;
    }

    public static void Unsubscribe(string name, Action<object> handler)
    {
        Action<object> handlers;
        // Removing the last handler leaves null under the name, which SetEvent checks before
        // invoking.
        if (events.TryGetValue(name, out handlers))
            events[name] = handlers - handler;
    }

    public static void SetEvent(string name, object arg)
    {
        Action<object> handlers;
        if (events.TryGetValue(name, out handlers) && handlers != null)
            handlers(arg);
    }
}
