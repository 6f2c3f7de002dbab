using UnityEngine;

/// <summary>
/// Gives the one T of the loaded scene, found on first use and found again once it is destroyed.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    #region Variables

    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
                _instance = FindObjectOfType<T>();
            return _instance;
        }
    }

    #endregion Variables
}
