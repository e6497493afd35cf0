// Stand-in for Unity's Time and Input (UnityEngine): the host sets them a frame at a time.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime { get; } = 0.02f;
    }

    public enum KeyCode
    {
        Space
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Ended
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static HashSet<string> keysDown = new HashSet<string>();
        static HashSet<string> keysHeld = new HashSet<string>();

        public static Touch[] touches { get; private set; } = new Touch[0];

        public static bool GetKeyDown(string name)
        {
            return keysDown.Contains(name);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return GetKeyDown(key.ToString().ToLowerInvariant());
        }

        public static bool GetKey(string name)
        {
            return keysHeld.Contains(name);
        }

        /// <summary>
        /// Host-side: the keys pressed in the next frame, the keys held in it, and its touches.
        /// </summary>
        public static void SetFrame(IEnumerable<string> pressed, IEnumerable<string> held, params Touch[] frameTouches)
        {
            keysDown = new HashSet<string>(pressed);
            keysHeld = new HashSet<string>(held.Concat(pressed));
            touches = frameTouches;
        }
    }
}
