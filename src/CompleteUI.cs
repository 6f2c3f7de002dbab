using UnityEngine;

public class CompleteUI : MonoBehaviour
{
    #region Variables

    [SerializeField] private PanelUI _panel;
    [SerializeField] private ParticleSystem _firework;

    #endregion Variables

    #region Methods

    private void OnEnable()
    {
        // Adds a handler on every enable, so after repeated enables the firework is triggered more
        // than once.
        _panel.OnActive += () => { _firework.Play(); };
    }
    #endregion Methods
}
