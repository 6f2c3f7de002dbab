/*
 * Each time the hint panel opens, it asks the UI controller to recheck hints and ads, and the
 * assignment replaces any earlier handler.
 */
using UnityEngine;

public class HintUI : MonoBehaviour
{
    #region Variables

    [SerializeField] private PanelUI _panel;

    #endregion Variables

    #region Methods

    private void OnEnable()
    {
        _panel.OnActive = () => Singleton<UIController>.Instance.CheckHintAndAds();
    }

    #endregion Methods
}
