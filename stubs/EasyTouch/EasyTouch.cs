// EasyTouch replacement: the static touch events, raised each frame from the engine's mouse/touch input.
using System;
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public static class EasyTouch
    {
        public enum SwipeDirection { None, Left, Right, Up, Down, UpLeft, UpRight, DownLeft, DownRight }

        public delegate void GestureHandler(Gesture gesture);

        public static event GestureHandler On_TouchStart, On_TouchDown, On_TouchUp, On_DragStart, On_Drag, On_DragEnd;

        const float DragThreshold = 5f;   // pixels the touch must move before it counts as a drag

        static bool touching, dragging;
        static Vector2 startPos, lastPos;
        static GameObject picked;

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Hook()
        {
            Host.PreUpdate += Update;
            Host.Resetting += () =>
            {
                touching = dragging = false; picked = null;
                On_TouchStart = On_TouchDown = On_TouchUp = On_DragStart = On_Drag = On_DragEnd = null;
            };
        }

        static void Update()
        {
            // Only mouse button 0 and the pointer position are read, so a single touch is followed
            // and no multi-finger gesture is raised, unlike EasyTouch, which tracks each finger
            // with its own index.
            bool down = Input.GetMouseButton(0);
            Vector3 m = Input.mousePosition;
            var pos = new Vector2(m.x, m.y);
            if (down && !touching)
            {
                touching = true; dragging = false;
                startPos = lastPos = pos;
                picked = Pick(pos);
                On_TouchStart?.Invoke(Make(pos));
                On_TouchDown?.Invoke(Make(pos));
            }
            else if (down)
            {
                if (!dragging && (pos - startPos).magnitude > DragThreshold)
                {
                    dragging = true;
                    On_DragStart?.Invoke(Make(pos));
                }
                On_TouchDown?.Invoke(Make(pos));
                if (dragging) On_Drag?.Invoke(Make(pos));
            }
            else if (touching)
            {
                touching = false;
                if (dragging) On_DragEnd?.Invoke(Make(pos));
                dragging = false;
                On_TouchUp?.Invoke(Make(pos));
                picked = null;
            }
            lastPos = pos;
        }

        static Gesture Make(Vector2 pos)
        {
            var v = pos - startPos;
            return new Gesture
            {
                position = pos, deltaPosition = pos - lastPos,
                swipeVector = v, swipeLength = v.magnitude, swipe = Direction(v),
                pickedObject = picked == null ? null : picked,
            };
        }

        static SwipeDirection Direction(Vector2 v)
        {
            if (v.x == 0f && v.y == 0f) return SwipeDirection.None;
            float a = MathF.Atan2(v.y, v.x) * 180f / MathF.PI;   // -180..180, 0 = right, 90 = up
            int sector = (int)MathF.Floor((a + 22.5f + 360f) % 360f / 45f);
            return sector switch
            {
                0 => SwipeDirection.Right, 1 => SwipeDirection.UpRight, 2 => SwipeDirection.Up, 3 => SwipeDirection.UpLeft,
                4 => SwipeDirection.Left, 5 => SwipeDirection.DownLeft, 6 => SwipeDirection.Down, _ => SwipeDirection.DownRight,
            };
        }

        static GameObject Pick(Vector2 pos)
        {
            var cam = Camera.main;
            if (cam == null) return null;
            RaycastHit hit;
            if (Physics.Raycast(cam.ScreenPointToRay(new Vector3(pos.x, pos.y, 0f)), out hit, float.PositiveInfinity, ~0))
                return hit.collider.gameObject;
            return null;
        }
    }
}
