// Stand-in for the CnControls joystick package: holds the stick's movement values, which the
// host writes for a touch, and releases the stick on pointer up.
using UnityEngine;
using UnityEngine.EventSystems;

namespace CnControls
{
    public class SimpleJoystick : MonoBehaviour
    {
        /// <summary>
        /// True while the stick is released.
        /// </summary>
        public bool joystick_up;
        public float horizontalJoyStick_Movement;
        public float VerticleJoyStick_Movement;

        /// <summary>
        /// Releases the stick: both movement values go back to 0. data may be null.
        /// </summary>
        public void OnPointerUp(PointerEventData data)
        {
            joystick_up = true;
            horizontalJoyStick_Movement = 0f;
            VerticleJoyStick_Movement = 0f;
        }
    }
}
