// Stand-in for the ad service: a rewarded video that is loaded and watched to the end unless its
// two public fields say otherwise.
using System;
using UnityEngine;

public class Admob : MonoBehaviour
{
    public bool Loaded = true;
    public bool WatchedToEnd = true;

    public bool IsRewardLoaded()
    {
        return Loaded;
    }

    public void ShowReward(Action onReward, Action onClose)
    {
        Engine.Log(name, "reward video", WatchedToEnd ? "watched" : "skipped");
        if (WatchedToEnd)
            onReward();
        onClose();
    }
}
