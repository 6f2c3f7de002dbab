/*
 * Sets the level title and plays levels: it remembers the level, shows the gameplay panel, then
 * posts Gameplay_Start to listeners.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelController : Singleton<LevelController>
{
    #region Variables

    [SerializeField] private Text _title;

    public bool IsTrying;

    private int _currentLevel;

    #endregion Variables

    #region Methods

    public void SetTitle(int level)
    {
        _title.text = "Level " + level;
    }

    public void PlayLevel(int level)
    {
        _currentLevel = level;
        Singleton<SceneController>.Instance.SetActive(Scene.Gameplay, true);
        this.PostEvent(EventID.Gameplay_Start);
    }

    /// <summary>
    /// Before any PlayLevel call, _currentLevel is 0, so this plays level 1.
    /// </summary>
    public void NextLevel()
    {
        PlayLevel(_currentLevel + 1);
    }

    #endregion Methods
}
