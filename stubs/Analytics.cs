// Stand-in for the analytics service: prints each event it is sent.
using UnityEngine;

public class Analytics : MonoBehaviour
{
    public void TutorialComplete(int step)
    {
        Engine.Log(name, "TutorialComplete", step);
    }
}
