using System;
using UnityEngine;

/// <summary>
/// Saves whether music and sound effects are on, mutes their sources and tells the buttons.
/// </summary>
public class AudioController : Singleton<AudioController>
{
    #region Variables

    [SerializeField] private AudioSource _music;
    [SerializeField] private AudioSource _sfx;

    public event Action<bool> OnMusicChange;
    public event Action<bool> OnSoundChange;

    public bool IsMusicOn { get { return PlayerPrefs.GetInt("Music", 1) > 0; } }

    public bool IsSfxOn { get { return PlayerPrefs.GetInt("Sfx", 1) > 0; } }

    #endregion Variables

    #region Methods

    public void SwitchMusic()
    {
        OnMusicChange?.Invoke(Switch("Music", _music));
    }

    public void SwitchSfx()
    {
        OnSoundChange?.Invoke(Switch("Sfx", _sfx));
    }

    /// <summary>
    /// Flips the saved channel, mutes or unmutes its source and returns whether it is now on.
    /// </summary>
    private bool Switch(string key, AudioSource source)
    {
        bool isOn = PlayerPrefs.GetInt(key, 1) == 0;
        PlayerPrefs.SetInt(key, isOn ? 1 : 0);
        source.mute = !isOn;
        return isOn;
    }

    #endregion Methods
}
