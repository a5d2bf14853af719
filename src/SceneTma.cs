using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Takes the door scripts (Dvere1–4) to the next level's scene.
/// </summary>
public class SceneTma : MonoBehaviour
{
    public void TransitionToScene(string scena)
    {
        SceneManager.LoadScene(scena);
    }
}
