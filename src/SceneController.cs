/*
 * Shows or hides one panel, found at the Scene value's index in _panels.
 */
using UnityEngine;

public class SceneController : Singleton<SceneController>
{
    #region Variables

    [SerializeField] private PanelUI[] _panels;

    #endregion Variables

    #region Methods

    public void SetActive(Scene scene, bool active)
    {
        _panels[(int)scene].SetActive(active);
    }

    #endregion Methods
}
