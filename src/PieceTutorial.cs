/*
 * Holds two public flags, CanDrag and CanRotate, for other components to set.
 */
using UnityEngine;

public class PieceTutorial : MonoBehaviour
{
    #region Variables

    public bool CanDrag;
    public bool CanRotate;

    #endregion Variables
}
