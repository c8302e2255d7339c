// Stands in for the game engine's input and its standard cross-platform input assets: keys, buttons
// and axes read what the player holds (player/'s hold and release commands).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { UpArrow = 273, DownArrow = 274 }

    public static class Input
    {
        static readonly Dictionary<string, float> held = new Dictionary<string, float>();

        /// <summary>A key (KeyCode name), a button or an axis held at a value.</summary>
        public static void Hold(string name, float value) => held[name] = value;
        public static void Release(string name) => held.Remove(name);
        internal static void ReleaseAll() => held.Clear();
        internal static float Value(string name) => held.TryGetValue(name, out float v) ? v : 0;

        public static bool GetKey(KeyCode key) => Value(key.ToString()) != 0;
        public static bool GetButton(string buttonName) => Value(buttonName) != 0;
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static float GetAxis(string name) => UnityEngine.Input.Value(name);
    }

    /// <summary>An on-screen button that drives the axis Name.</summary>
    public class ButtonHandler : UnityEngine.MonoBehaviour
    {
        public string Name;
        public void SetAxisNeutralState() => UnityEngine.Input.Hold(Name, 0);
    }
}
