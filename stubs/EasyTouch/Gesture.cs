// EasyTouch replacement: Gesture, what one touch (or the mouse) is doing, handed to the EasyTouch events.
using System;
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public partial class Gesture
    {
        public Vector2 position;        // where the touch is now (screen pixels)
        public Vector2 deltaPosition;   // movement since the previous frame
        public Vector2 swipeVector;     // position - where the touch began
        public float swipeLength;       // length of swipeVector
        public EasyTouch.SwipeDirection swipe;
        public GameObject pickedObject; // the object under the touch when it began (ray from Camera.main)

        /// <summary>Angle of the swipe or drag in degrees, counter-clockwise from the right (-180..180).</summary>
        public float GetSwipeOrDragAngle() => MathF.Atan2(swipeVector.y, swipeVector.x) * 180f / MathF.PI;
    }
}
