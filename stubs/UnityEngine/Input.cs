// Plain stand-in for the Unity engine (not Unity's code): touches and keys, fed by the host.
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's, this TouchPhase has no Canceled.
    /// </summary>
    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public enum KeyCode { Escape = 27 }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static int touchCount => EngineHost.touches.Count;
        public static Touch GetTouch(int index) => EngineHost.touches[index];
        public static bool GetKey(KeyCode key) => EngineHost.keys.Contains(key);

        // On a touch screen the first touch stands for the left button; there is no other.
        public static bool GetMouseButtonDown(int button) => button == 0 && EngineHost.touches.Any(t => t.phase == TouchPhase.Began);
    }
}
