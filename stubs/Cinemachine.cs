// Stand-in for Cinemachine, not Cinemachine: only the members that src/ and the example call.
using UnityEngine;

namespace Cinemachine
{
    public struct LensSettings
    {
        public float OrthographicSize;
    }

    public class CinemachineVirtualCamera : MonoBehaviour
    {
        public LensSettings m_Lens = new LensSettings { OrthographicSize = 10 };

        /// <summary>This camera's own component of that type.</summary>
        public T GetCinemachineComponent<T>() => GetComponent<T>();
    }

    public class CinemachineFramingTransposer : MonoBehaviour
    {
        public float m_ScreenY = 0.5f;
    }

    public class CinemachineConfiner : MonoBehaviour
    {
        public Collider2D m_BoundingShape2D;
    }
}
