// Stand-in for the CnControls virtual input manager: named virtual axes whose values the host
// sets for a touch.
using System.Collections.Generic;

namespace CnControls
{
    public static class CnInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>
        /// The named axis's value, 0 if it was never set.
        /// </summary>
        public static float GetAxis(string name)
        {
            float value;
            return axes.TryGetValue(name, out value) ? value : 0f;
        }

        /// <summary>
        /// Host side: sets the named axis for a touch.
        /// </summary>
        public static void SetAxis(string name, float value)
        {
            axes[name] = value;
        }
    }
}
