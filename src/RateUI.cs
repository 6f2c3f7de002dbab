/*
 * Shows a rate prompt and rewards rating with hints. Rate stores the Rated flag, grants 2 hints
 * and opens the store. When the app regains focus, the panel closes, the button is dimmed and a
 * reward of 2 is shown. A stored Rated value also dims the button whenever settings open.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateUI : MonoBehaviour
{
    #region Variables

    [SerializeField] PanelUI _setting;
    [SerializeField] PanelUI _panel;
    [SerializeField] RewardUI _reward;
    [SerializeField] Image _rate;

    bool _rating;

    #endregion Variables

    #region Methods

    private void Awake()
    {
        _setting.OnActive += () =>
        {
            // A Rated value above zero halves the button's alpha and stops it receiving clicks.
            bool isRated = PlayerPrefs.GetInt("Rated") > 0;
            _rate.raycastTarget = !isRated;
            _rate.color = isRated ? new Color(1, 1, 1, 0.5f) : Color.white;
        };
    }

    private void OnApplicationFocus(bool hasFocus)
    {
        // _rating limits this to the first return to the app after Rate opened the store.
        if (hasFocus && _rating)
        {
            _rating = false;
            _panel.SetActive(false);

            _rate.raycastTarget = false;
            _rate.color = new Color(1, 1, 1, 0.5f);

            _reward.Show(2);
        }
    }

    public void Show()
    {
        if (PlayerPrefs.GetInt("Rated") > 0)
            return;

        _panel.SetActive(true);
    }

    public void Rate()
    {
        if (PlayerPrefs.GetInt("Rated") > 0)
            return;

        _rating = true;
        // true.GetHashCode() is 1, so the stored flag passes the > 0 checks.
        PlayerPrefs.SetInt("Rated", true.GetHashCode());
        Singleton<HintController>.Instance.AddHint(2);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.origami.paperpuzzle");
    }

    #endregion Methods
}
