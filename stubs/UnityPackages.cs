// Stand-in for the Unity packages that src/ names (UnityEngine.UI, Video, InputSystem, the 2D lights of
// the Universal Render Pipeline, SceneManagement, Events, EventSystems), not the packages: only the
// members that src/ and the example call.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
    }
}

namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        /// <summary>The stand-in's record of how often the video was started, for the example to show.</summary>
        public int timesPlayed;

        public void Play() => timesPlayed++;
    }
}

namespace UnityEngine.InputSystem
{
    public class PlayerInput : Behaviour
    {
    }
}

namespace UnityEngine.Rendering.Universal
{
    public class Light2D : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        public float intensity = 1;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static string active = "", asked;

        /// <summary>Records the scene asked for; it becomes the active one when the frame ends.</summary>
        public static void LoadScene(string sceneName) => asked = sceneName;

        public static Scene GetActiveScene() => new Scene { name = active };

        internal static void FinishLoad()
        {
            active = asked ?? active;
            asked = null;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
    }
}
