// Stand-in for UnityEngine.Input and KeyCode (the engine is not available here): there is no touch screen or
// keyboard; a key pressed through Engine.PressKey is down for the next frame only, and the pointer (mouse button 0,
// as a touch reads on the phone) is where and while Engine.SetPointer holds it.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Escape = 27,
        G = 103
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> _pending = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> _down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> _up = new HashSet<KeyCode>();
        static Vector3 _pointer;
        static bool _held;
        static bool _wasHeld;

        internal static void Press(KeyCode key)
        {
            _pending.Add(key);
        }

        internal static void SetPointer(Vector3 position, bool held)
        {
            _pointer = position;
            _held = held;
        }

        internal static void BeginFrame()
        {
            _down.Clear();
            _down.UnionWith(_pending);
            _pending.Clear();
        }

        // A key down in this frame is up in the next.
        internal static void EndFrame()
        {
            _up.Clear();
            _up.UnionWith(_down);
            _down.Clear();
            _wasHeld = _held;
        }

        internal static void Clear()
        {
            _pending.Clear();
            _down.Clear();
            _up.Clear();
            _pointer = Vector3.zero;
            _held = false;
            _wasHeld = false;
        }

        public static bool GetKeyDown(KeyCode key) { return _down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return _up.Contains(key) && !_down.Contains(key); }

        // The pointer is button 0, down in the frame it is pressed; there is no other button and no axis device.
        public static Vector3 mousePosition { get { return _pointer; } }
        public static bool GetMouseButtonDown(int button) { return button == 0 && _held && !_wasHeld; }
        public static bool GetMouseButton(int button) { return button == 0 && _held; }
        public static bool GetButton(string buttonName) { return false; }
        public static float GetAxis(string axisName) { return 0f; }
    }
}
