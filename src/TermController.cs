/*
 * Shows the terms panel and acts on the player's answer: accepting closes it and removes this
 * object, and declining quits the app.
 */
using UnityEngine;

public class TermController : MonoBehaviour
{
    #region Variables

    [SerializeField] private PanelUI _panel;

    #endregion Variables


    #region Methods

    public void Show()
    {
        _panel.SetActive(true);
    }

    /// <summary>
    /// Disables the term panel and destroys the TermController object.
    /// </summary>
    public void Accept()
    {
        _panel.SetActive(false);

        // A 0-to-0 tween acts as a one-second timer, so the panel can animate closed before the
        // object is destroyed.
        LeanTween.value(0, 0, 1)
            .setOnComplete(() => Destroy(gameObject));
    }

    public void Deaccept()
    {
        Application.Quit();
    }

    public void OpenTerm()
    {
        Application.OpenURL("https://studio.example/home/privacy-policy");
    }

    #endregion Methods
}
