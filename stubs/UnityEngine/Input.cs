// Stand-in for UnityEngine: Input read by the game, set by the host before each frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static Vector3 _nextMousePosition;
        private static bool _nextPressed;
        private static bool _pressed;
        private static bool _down;
        private static bool _up;
        private static readonly HashSet<KeyCode> NextKeys = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; private set; }

        public static void SetMouse(Vector3 position, bool pressed)
        {
            _nextMousePosition = position;
            _nextPressed = pressed;
        }

        public static void PressKey(KeyCode key)
        {
            NextKeys.Add(key);
        }

        /// <summary>
        /// The button argument is ignored: every button reports the one pressed state set by
        /// SetMouse, whereas Unity tracks each mouse button separately.
        /// </summary>
        public static bool GetMouseButton(int button)
        {
            return _pressed;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return _down;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return _up;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return KeysDown.Contains(key);
        }

        internal static void BeginFrame()
        {
            mousePosition = _nextMousePosition;
            _down = _nextPressed && !_pressed;
            _up = !_nextPressed && _pressed;
            _pressed = _nextPressed;
            KeysDown.Clear();
            KeysDown.UnionWith(NextKeys);
            NextKeys.Clear();
        }

        internal static void EndFrame()
        {
            _down = false;
            _up = false;
            KeysDown.Clear();
        }

        internal static void Clear()
        {
            _nextMousePosition = Vector3.zero;
            mousePosition = Vector3.zero;
            _nextPressed = false;
            _pressed = false;
            _down = false;
            _up = false;
            NextKeys.Clear();
            KeysDown.Clear();
        }
    }
}
