/*
 * Drives the gameplay clock and the offer to watch a video for hints. Event listeners start a
 * coroutine that ticks once a second on game start, freeze its count while paused and tear it down
 * on quit. Opening and closing the panel switch the hint countdown on and off. After more than 60
 * unpaused ticks with no hints left and a reward video loaded, the add-hint button is shown.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GameplayUI : MonoBehaviour
{
    #region Variables

    [SerializeField] private PanelUI _panel;
    [SerializeField] private ShopUI _shop;
    [SerializeField] private Animator _shaking;
    [SerializeField] Image _ads;

    private static readonly int _shakeHash = Animator.StringToHash("IsShake");

    private float _totalTime;
    private bool _isPausing;
    private bool _canShowAds;

    #endregion Variables

    #region Methods

    private void Awake()
    {
        _panel.OnActive += () => Singleton<HintController>.Instance.ActiveCountDown(true);
        _panel.OnDeactive += () => Singleton<HintController>.Instance.ActiveCountDown(false);

        this.RegisterListener(EventID.Gameplay_Start, param =>
        {
            StartCoroutine(ShakingClockRoutine());
        });

        this.RegisterListener(EventID.Gameplay_Pause, param =>
        {
            _isPausing = true;
        });

        this.RegisterListener(EventID.Gameplay_Resume, param =>
        {
            _isPausing = false;
        });

        this.RegisterListener(EventID.Gameplay_Quit, param =>
        {
            Stop();
        });
    }

    public void AddHint()
    {
        // The button is hidden only once the shop reports a finished, rewarded video.
        _shop.WatchHint(() =>
        {
            SetActiveButtonAddHint(false);
        });
    }

    /// <summary>
    /// The clock shakes only if hints remain when the game starts, and StopShaking or Stop clears
    /// it.
    /// </summary>
    private IEnumerator ShakingClockRoutine()
    {
        if (Singleton<HintController>.Instance.HintCount > 0)
        {
            _shaking.SetBool(_shakeHash, true);
        }

        _totalTime = 0;
        while (true)
        {
            if (!_isPausing)
            {
                _totalTime++;
                // The button can first appear on the 61st unpaused tick, and _canShowAds, once
                // set, keeps later ticks from enabling it again.
                if (_totalTime > 60 && !_canShowAds && Singleton<HintController>.Instance.HintCount == 0 && _shop.IsVideoLoaded)
                {
                    _canShowAds = true;
                    SetActiveButtonAddHint(true);
                }
            }
            yield return new WaitForSeconds(1f);
        }
    }

    private void SetActiveButtonAddHint(bool active)
    {
        _ads.gameObject.SetActive(active);
    }

    public void StopShaking()
    {
        _shaking.SetBool(_shakeHash, false);
    }

    public void Stop()
    {
        // The coroutine is stopped before the reset, so no running tick can change the counter or
        // the button afterwards.
        StopAllCoroutines();
        _isPausing = false;
        _totalTime = 0;
        SetActiveButtonAddHint(false);
        _shaking.SetBool(_shakeHash, false);
    }

    #endregion Methods
}
