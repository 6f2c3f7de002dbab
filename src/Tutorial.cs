/*
 * Steps through a three-part tutorial. Each step hides the previous step's animation, plays its
 * own and reports progress to analytics. Step2 unlocks dragging on the Leaf piece and Step3
 * unlocks rotating it. On a first play, marked by a stored Play value below 1, Step1 disables the
 * hint and pause buttons. CompleteTutorial re-enables them and stores Play as 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : Singleton<Tutorial>
{
    #region Variables

    [SerializeField] private Animation _step1;
    [SerializeField] private Animation _step2;
    [SerializeField] private Animation _step3;

    public PieceTutorial Apple;
    public PieceTutorial Leaf;

    #endregion Variables


    #region Methods

    public void Step1()
    {
        if (PlayerPrefs.GetInt("Play") < 1)
        {
            Singleton<UIController>.Instance.Hint.interactable = false;
            Singleton<UIController>.Instance.Pause.interactable = false;
        }
        _step1.Play();
    }

    public void Step2()
    {
        Leaf.CanDrag = true;
        _step1.gameObject.SetActive(false);
        _step2.Play();
        Singleton<Analytics>.Instance.TutorialComplete(1);
    }

    public void Step3()
    {
        Leaf.CanRotate = true;
        _step2.gameObject.SetActive(false);
        _step3.Play();
        Singleton<Analytics>.Instance.TutorialComplete(2);
    }

    public void CompleteTutorial()
    {
        gameObject.SetActive(false);
        _step3.gameObject.SetActive(false);

        Singleton<UIController>.Instance.Hint.interactable = true;
        Singleton<UIController>.Instance.Pause.interactable = true;

        PlayerPrefs.SetInt("Play", 1);
        Singleton<Analytics>.Instance.TutorialComplete(3);
    }

    #endregion Methods
}
