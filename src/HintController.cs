using System.Collections;
using UnityEngine;

/// <summary>
/// Holds the saved hint count and a countdown that gives one hint each time it runs out.
/// </summary>
public class HintController : Singleton<HintController>
{
    #region Variables

    private const int MaxVideoHints = 3;

    [SerializeField] private int _countDownSeconds = 120;

    private int _secondsLeft;
    private bool _isCounting;

    public int HintCount
    {
        get { return PlayerPrefs.GetInt("Hint"); }
        private set { PlayerPrefs.SetInt("Hint", value); }
    }

    #endregion Variables

    #region Methods

    public void AddHint(int count)
    {
        HintCount += count;
    }

    /// <summary>
    /// Adds hints without going past the video maximum, and returns whether the count is at it.
    /// </summary>
    public bool AddToMax(int count)
    {
        if (HintCount < MaxVideoHints)
            HintCount = System.Math.Min(HintCount + count, MaxVideoHints);
        return HintCount >= MaxVideoHints;
    }

    /// <summary>
    /// true starts or resumes the countdown; false pauses it.
    /// </summary>
    public void ActiveCountDown(bool active)
    {
        if (active && !_isCounting)
            StartCoroutine(CountDownRoutine());
        else if (!active)
            StopAllCoroutines();
        _isCounting = active;
    }

    private IEnumerator CountDownRoutine()
    {
        while (true)
        {
            if (_secondsLeft <= 0)
                _secondsLeft = _countDownSeconds;
            yield return new WaitForSeconds(1f);
            if (--_secondsLeft <= 0)
                AddHint(1);
        }
    }

    #endregion Methods
}
