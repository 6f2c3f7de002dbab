using System;
using UnityEngine;

public enum EventID
{
    Gameplay_Start,
    Gameplay_Pause,
    Gameplay_Resume,
    Gameplay_Quit
}

/// <summary>
/// Lets any MonoBehaviour listen to and post events through the scene's EventDispatcher.
/// </summary>
public static class EventDispatcherExtension
{
    #region Methods

    public static void RegisterListener(this MonoBehaviour listener, EventID id, Action<object> callback)
    {
        Singleton<EventDispatcher>.Instance.RegisterListener(id, callback);
    }

    public static void PostEvent(this MonoBehaviour sender, EventID id, object param = null)
    {
        Singleton<EventDispatcher>.Instance.PostEvent(id, param);
    }

    #endregion Methods
}
