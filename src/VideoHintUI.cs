/*
 * Each time the panel opens, it lets the shop show or hide the video hint button and picks the
 * icon from the hint count returned.
 */
using UnityEngine;
using UnityEngine.UI;

public class VideoHintUI : MonoBehaviour
{
    #region Variables

    [SerializeField] private PanelUI _panel;
    [SerializeField] private ShopUI _shop;
    [SerializeField] private GameObject _button;
    [SerializeField] private Image _image;
    [SerializeField] private Sprite _normal;
    [SerializeField] private Sprite _max;

    #endregion Variables

    #region Methods

    private void Awake()
    {
        _panel.OnActive += () =>
        {
            int count = _shop.CheckHint(_button);

            // A count of 0 or less shows the normal sprite, and 1 or more shows the max sprite.
            if (count < 1)
            {
                _image.sprite = _normal;
            }
            else
            {
                _image.sprite = _max;
            }
        };
    }


    #endregion Methods
}
