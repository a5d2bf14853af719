using UnityEngine;

/// <summary>
/// Sits on UiKlikani in level 3. Fanny3Pack invokes InfoPc three seconds after the reception PC's
/// video starts.
/// </summary>
public class UI3Lobby : MonoBehaviour
{
    public GameObject Batuzek;

    /// <summary>
    /// Hides the video, shows the PC's text and marks the info from reception, which the lockers wait
    /// for.
    /// </summary>
    public void InfoPc()
    {
        Batuzek.GetComponent<Fanny3Pack>().videoKonzole.gameObject.SetActive(false);
        Batuzek.GetComponent<Fanny3Pack>().PcTextiky.SetActive(true);
        Batuzek.GetComponent<Fanny3Pack>().InfoZRecepce = true;
    }
}
