// A plain stand-in for Unity's Input: the host side sets the mouse's state for one frame; the engine is not rebuilt.
namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 mousePosition;

        /// <summary>The button that went down this frame, -1 for none.</summary>
        public static int mouseButtonDown = -1;

        /// <summary>
        /// Stays true until the host resets mouseButtonDown; Unity clears it after one frame.
        /// </summary>
        public static bool GetMouseButtonDown(int button)
        {
            return button == mouseButtonDown;
        }
    }
}
