// Stand-in for the Unity engine: input, held by name. The host sets it before a frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static Dictionary<string, float> held = new Dictionary<string, float>();
        static Dictionary<string, float> before = new Dictionary<string, float>();

        public static void Set(string axisName, float value)
        {
            held[axisName] = value;
        }

        public static void Clear()
        {
            held.Clear();
        }

        internal static void EndFrame()
        {
            before = new Dictionary<string, float>(held);
        }

        public static float GetAxis(string axisName)
        {
            // Returns the held value unsmoothed, like GetAxisRaw, whereas Unity smooths keyboard
            // axes in GetAxis.
            return held.GetValueOrDefault(axisName);
        }

        public static float GetAxisRaw(string axisName)
        {
            return GetAxis(axisName);
        }

        public static bool GetButton(string buttonName)
        {
            return GetAxis(buttonName) != 0;
        }

        public static bool GetButtonDown(string buttonName)
        {
            return GetButton(buttonName) && before.GetValueOrDefault(buttonName) == 0;
        }
    }
}
