using UnityEngine;

/// <summary>
/// Sits on UiKlikani in level 2. Fanny2Pack shows textOdAicka on the back-room PC and invokes VenZPc
/// 2.5 s after its video starts.
/// </summary>
public class UI2Zazemi : MonoBehaviour
{
    public GameObject Batuzek;
    public GameObject textOdAicka;

    /// <summary>
    /// Hides the video, so the AI's text stands.
    /// </summary>
    public void VenZPc()
    {
        Batuzek.GetComponent<Fanny2Pack>().videoKonzole.gameObject.SetActive(false);
    }
}
