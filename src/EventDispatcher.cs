/*
 * Keeps each event ID's callbacks in registration order and calls them all when that ID is posted;
 * posting an ID that was never registered does nothing.
 */
using System;
using System.Collections.Generic;

public class EventDispatcher : Singleton<EventDispatcher>
{
    #region Variables

    private readonly Dictionary<EventID, List<Action<object>>> _listeners = new Dictionary<EventID, List<Action<object>>>();

    #endregion Variables

    #region Methods

    public void RegisterListener(EventID id, Action<object> callback)
    {
        if (!_listeners.ContainsKey(id))
            _listeners[id] = new List<Action<object>>();
        _listeners[id].Add(callback);
    }

    public void PostEvent(EventID id, object param)
    {
        if (!_listeners.ContainsKey(id))
            return;
        // Iterates over a copy, so a callback that registers another one does not disturb the
        // loop.
        foreach (Action<object> callback in _listeners[id].ToArray())
            callback(param);
    }

    #endregion Methods
}
