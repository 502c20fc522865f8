// Stand-in for CN Controls' input manager, which cannot be had here: the axes are where the on-screen
// stick is held, and the host (the example or a test) holds it.
using System.Collections.Generic;

namespace CnControls
{
    public static class CnInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        public static float GetAxisRaw(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;
    }
}
