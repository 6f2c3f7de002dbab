/*
 * Serves the shop panel and the reward-video hint offers. Opening the panel, and any call to
 * CheckHint, shows the given video button only when a reward ad is loaded and fewer than 3 hints
 * are held. Both WatchHint overloads add 2 hints capped at a maximum and show the reward panel.
 * Then one refreshes the button and the other runs a callback.
 */
using UnityEngine;

public class ShopUI : MonoBehaviour
{
    #region Variables

    [SerializeField] private PanelUI _panel;
    [SerializeField] private RewardUI _reward;
    [SerializeField] private GameObject _videoHint;
    [SerializeField] private GameObject _removeAds;

    #endregion Variables

    public GameObject RemoveAds { get { return _removeAds; } }

    public bool IsVideoLoaded { get { return Singleton<Admob>.Instance.IsRewardLoaded(); } }

    #region Methods

    private void Awake()
    {
        _panel.OnActive += () => CheckHint(_videoHint);
    }

    /// <summary>
    /// Returns the hint count it read before the button update, so callers can reuse it.
    /// </summary>
    public int CheckHint(GameObject go)
    {
        int hintCount = Singleton<HintController>.Instance.HintCount;
        go.SetActive(Singleton<Admob>.Instance.IsRewardLoaded() && hintCount < 3);

        return hintCount;
    }

    public void WatchHint(GameObject go)
    {
        // The earned callback sets reward and the close callback reads it, so a video closed early
        // grants nothing.
        bool reward = false;
        Singleton<Admob>.Instance.ShowReward(
            () =>
            {
                reward = true;
            },
            () =>
            {
                if (!reward)
                    return;

                bool isMax = Singleton<HintController>.Instance.AddToMax(2);
                _reward.Show(2, isMax);
                CheckHint(go);
            });
    }

    public void WatchHint(System.Action onReward)
    {
        bool reward = false;
        Singleton<Admob>.Instance.ShowReward(
            () =>
            {
                reward = true;
            },
            () =>
            {
                if (!reward)
                    return;

                bool isMax = Singleton<HintController>.Instance.AddToMax(2);
                _reward.Show(2, isMax);

                onReward?.Invoke();
            });
    }

    /// <summary>
    /// These purchase methods hand straight off to the purchase manager.
    /// </summary>
    public void BuyHint6()
    {
        Singleton<IAPManager>.Instance.BuyHints6();
    }

    public void BuyHint25()
    {
        Singleton<IAPManager>.Instance.BuyHints25();
    }

    public void BuyDiamondMember()
    {
        Singleton<IAPManager>.Instance.BuyDiamondMember();
    }

    public void BuyRemoveAds()
    {
        Singleton<IAPManager>.Instance.BuyRemoveAds();
    }
    #endregion Methods
}
