// Stand-in for the Unity engine API: Input, fed by the host one frame at a time.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Touch
    {
        public Vector2 position { get; set; }
    }

    public enum KeyCode
    {
        Space = 32,
        Q = 113,
        UpArrow = 273, DownArrow
    }

    // What the host sets holds for the next frame tick and is cleared when that frame ends.
    public static class Input
    {
        private static Touch[] currentTouches = new Touch[0];
        private static bool mousePressed;
        private static Vector3 currentMousePosition;
        private static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

        static Input()
        {
            EngineHost.FrameEnded += Clear;
            EngineHost.Resetting += () => { Clear(); currentMousePosition = Vector3.zero; };
        }

        // The mouse keeps its position over frames, as a real pointer does; the button is released.
        private static void Clear()
        {
            currentTouches = new Touch[0];
            mousePressed = false;
            keysDown.Clear();
            keysUp.Clear();
        }

        public static int touchCount => currentTouches.Length;

        public static Touch[] touches => (Touch[])currentTouches.Clone();

        public static Vector3 mousePosition => currentMousePosition;

        public static bool GetMouseButton(int button) => button == 0 && mousePressed;

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

        public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);

        // Stand-in only: fingers on the screen at these pixel positions during the next frame.
        public static void SetTouches(params Vector2[] positions)
        {
            currentTouches = positions.Select(p => new Touch { position = p }).ToArray();
        }

        // Stand-in only: the left button's state during the next frame, and the pointer's pixel position.
        public static void SetMouse(bool pressed, Vector3 position)
        {
            mousePressed = pressed;
            currentMousePosition = position;
        }

        // Stand-in only: the key goes down in the next frame (GetKeyDown).
        public static void PressKey(KeyCode key) => keysDown.Add(key);

        // Stand-in only: the key comes up in the next frame (GetKeyUp).
        public static void ReleaseKey(KeyCode key) => keysUp.Add(key);
    }
}
