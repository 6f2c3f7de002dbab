/*
 * Toggles music or sound effects from a button and keeps its sprite in step with the audio
 * controller. Start subscribes to the matching change event and sets the first sprite, and it also
 * caches the controller, so Switch works only after Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundButtonUI : MonoBehaviour
{
    #region Variables

    [SerializeField] private bool _isButtonMusic;
    [SerializeField] private Image _buttonImage;
    [SerializeField] private Sprite _spriteOn;
    [SerializeField] private Sprite _spriteOff;

    private AudioController _audio;

    #endregion Variables

    #region Methods

    public void Switch()
    {
        if (_isButtonMusic)
            _audio.SwitchMusic();
        else
            _audio.SwitchSfx();
    }

    private void Start()
    {
        _audio = Singleton<AudioController>.Instance;

        if (_isButtonMusic)
        {
            _audio.OnMusicChange += RefreshButton;
            RefreshButton(_audio.IsMusicOn);
        }
        else
        {
            _audio.OnSoundChange += RefreshButton;
            RefreshButton(_audio.IsSfxOn);
        }
    }

    private void RefreshButton(bool isOn)
    {
        // isOn true picks _spriteOn and false picks _spriteOff, for either kind of button.
        if (_isButtonMusic)
            _buttonImage.sprite = isOn ? _spriteOn : _spriteOff;
        else
            _buttonImage.sprite = isOn ? _spriteOn : _spriteOff;
    }
    #endregion Methods
}
