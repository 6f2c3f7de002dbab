/*
 * Shows or hides a panel through an Animator bool, then raises OnActive or OnDeactive for any
 * listeners.
 */
using System;
using UnityEngine;

public class PanelUI : MonoBehaviour
{
    #region Variables

    [SerializeField] private Animator _animator;

    public Action OnActive;
    public Action OnDeactive;

    private readonly int ActiveHash = Animator.StringToHash("Active");

    #endregion Variables

    #region Methods

    /// <summary>
    /// In the editor, fills in the Animator from the same object when none is assigned.
    /// </summary>
    private void OnValidate()
    {
        if (_animator != null)
            return;

        _animator = GetComponent<Animator>();
    }

    public void SetActive(bool active)
    {
        // The object is made active first so the Animator can run, and hiding never deactivates it
        // here.
        if (!gameObject.activeSelf)
            gameObject.SetActive(true);

        _animator.SetBool(ActiveHash, active);

        if (active)
        {
            if (OnActive != null)
                OnActive();
        }
        else
        {
            if (OnDeactive != null)
                OnDeactive();
        }
    }
    #endregion Methods
}
