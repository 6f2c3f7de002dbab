/*
 * Handles the gameplay buttons. Going home hides gameplay and shows home before posting
 * Gameplay_Quit, while pausing or resuming shows or hides the pause panel before posting
 * Gameplay_Pause or Gameplay_Resume. Hint checking is handed to ShopUI along with the hint video
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIController : Singleton<UIController>
{
    #region Variables

    public Button Hint;
    public Button Pause;

    [SerializeField] private ShopUI _shop;
    [SerializeField] private GameObject _hintVideo;

    #endregion Variables

    #region Methods

    public void CheckHintAndAds()
    {
        _shop.CheckHint(_hintVideo);
    }

    public void BackToHome()
    {
        Singleton<SceneController>.Instance.SetActive(Scene.Gameplay, false);
        Singleton<SceneController>.Instance.SetActive(Scene.Home, true);
        this.PostEvent(EventID.Gameplay_Quit);
    }

    public void PauseGame()
    {
        Singleton<SceneController>.Instance.SetActive(Scene.Pause, true);
        this.PostEvent(EventID.Gameplay_Pause);
    }

    public void ResumeGame()
    {
        Singleton<SceneController>.Instance.SetActive(Scene.Pause, false);
        this.PostEvent(EventID.Gameplay_Resume);
    }

    #endregion Methods
}
