/*
 * Loads scene index 1 behind the splash and holds its activation for at least 3 seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScreen : MonoBehaviour
{
    #region Methods

    private IEnumerator Start()
    {
        AsyncOperation async = SceneManager.LoadSceneAsync(1);
        async.allowSceneActivation = false;

        yield return new WaitForSeconds(3f);

        // Unity holds progress at 0.9 while activation is disallowed, so this loop waits until
        // loading has finished.
        while (async.progress < 0.9f)
            yield return null;

        async.allowSceneActivation = true;
    }

    #endregion Methods
}
