using UnityEngine;

/// <summary>
/// Sits on UiKlikani in level 1. Fanny1Pack invokes VideoAway three seconds after the console video
/// starts.
/// </summary>
public class UI1Intro : MonoBehaviour
{
    public GameObject Batuzek;

    /// <summary>
    /// Hides the video, shows the console text and marks the console explored, which the elevator
    /// condition reads.
    /// </summary>
    public void VideoAway()
    {
        Batuzek.GetComponent<Fanny1Pack>().VidejkoPryc.SetActive(false);
        Batuzek.GetComponent<Fanny1Pack>().PCTextik.SetActive(true);
        Batuzek.GetComponent<Fanny1Pack>().KonzoleProzkoumana = true;
    }
}
