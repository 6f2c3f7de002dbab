/*
 * Hides its pack panel, then asks the scene's LevelController to play the chosen level, which
 * shows the gameplay panel.
 */
using UnityEngine;

public class AnimalPack : MonoBehaviour
{
    #region Variables

    [SerializeField] private PanelUI _panel;

    public bool IsTrying;

    #endregion Variables

    #region Methods

    public void SelectLevel(int level)
    {
        _panel.SetActive(false);
        Singleton<LevelController>.Instance.PlayLevel(level);
    }

    #endregion Methods
}
