using UnityEngine;

public class CompleteUI : MonoBehaviour
{
    #region Variables

    [SerializeField] private PanelUI _panel;
    [SerializeField] private ParticleSystem _firework;

    #endregion Variables

    #region Methods

    private void Awake()
    {
        // Added once, so each opening plays the firework once however often the object is enabled.
        _panel.OnActive += () => { _firework.Play(); };
    }
    #endregion Methods
}
