// Stand-in for EasyTouch 5 (HedgehogTeam.EasyTouch) (not the real library): the static On_TouchUp
// event with a Gesture (position, pickedUIElement). No touch tracking: the host raises taps through
// the host-only EasyTouch.HostTap.
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public class Gesture
    {
        public Vector2 position;
        /// <summary>The UI element under the touch, or null when the touch is not over UI.</summary>
        public GameObject pickedUIElement;
    }

    public static class EasyTouch
    {
        public delegate void TouchUpHandler(Gesture gesture);

        public static event TouchUpHandler On_TouchUp;

        static EasyTouch() { EngineHost.OnReset += () => On_TouchUp = null; }

        /// <summary>Host-only (not EasyTouch API): a touch released at screenPos, over pickedUIElement
        /// (null when not over UI), raises On_TouchUp.</summary>
        public static void HostTap(Vector2 screenPos, GameObject pickedUIElement)
        {
            if (On_TouchUp != null) On_TouchUp(new Gesture { position = screenPos, pickedUIElement = pickedUIElement });
        }
    }
}
