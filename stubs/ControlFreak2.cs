// Stand-in for the Control Freak 2 touch-input asset: only the two reads the game makes. The host
// holds a button down for one frame (its `fire` command holds "Fire1"); nothing else is read.
namespace ControlFreak2
{
    public static class CF2Input
    {
        /// <summary>The button the host holds down this frame, or null.</summary>
        public static string held;

        public static bool GetButton(string buttonName)
        {
            return buttonName == held;
        }

        public static float GetAxis(string axisName)
        {
            return axisName == held ? 1f : 0f;
        }
    }
}
