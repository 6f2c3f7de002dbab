/*
 * Fills in and opens the reward panel, showing either a count of earned hints or a max state with
 * no count.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardUI : MonoBehaviour
{
    #region Variables

    [SerializeField] private PanelUI _panel;
    [SerializeField] private Text _title;
    [SerializeField] private Text _count;
    [SerializeField] private Image _hint;
    [SerializeField] private Sprite _countSprite;
    [SerializeField] private Sprite _maxSprite;

    #endregion Variables

    #region Methods

    public void Show(int count, bool isMax = false)
    {
        // With isMax, the count label is hidden and count is unused. Otherwise count appears both
        // in the title, as in Hint x2, and in the label.
        if (isMax)
        {
            _title.text = "Hint Max";
            _hint.sprite = _maxSprite;
            _count.gameObject.SetActive(false);
        }
        else
        {
            _title.text = "Hint x" + count;
            _hint.sprite = _countSprite;
            _count.gameObject.SetActive(true);
            _count.text = count.ToString();
        }

        _panel.SetActive(true);
    }

    public void Hide()
    {
        _panel.SetActive(false);
    }
    #endregion Methods
}
