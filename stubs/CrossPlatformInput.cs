// Stand-in for the Standard Assets cross-platform input (touch sticks and buttons): the host sets
// the axes and presses the buttons.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<string> buttonsDown = new HashSet<string>();

        public static float GetAxis(string name) => axes.TryGetValue(name, out var value) ? value : 0f;

        /// <summary>The axis keeps this value until it is set again.</summary>
        public static void SetAxis(string name, float value) => axes[name] = value;

        public static bool GetButtonDown(string name) => buttonsDown.Contains(name);

        /// <summary>The button is down for the next frame only.</summary>
        public static void SetButtonDown(string name) => buttonsDown.Add(name);
    }
}
