// Stand-in for the LeanTween library: value tweens, used as timers, call their completion action
// once their time has passed in frames.
using System;
using System.Collections;
using UnityEngine;

public class LTDescr
{
    private Action _onComplete;

    public LTDescr setOnComplete(Action onComplete)
    {
        _onComplete = onComplete;
        return this;
    }

    internal IEnumerator Run(float time)
    {
        yield return new WaitForSeconds(time);
        _onComplete?.Invoke();
    }
}

public static class LeanTween
{
    public static LTDescr value(float from, float to, float time)
    {
        var tween = new LTDescr();
        Engine.Runner.StartCoroutine(tween.Run(time));
        return tween;
    }
}
