// A plain stand-in for Unity's Camera: the screen point is the world point; the engine is not rebuilt.
namespace UnityEngine
{
    public class Camera
    {
        /// <summary>
        /// Never null here; in Unity it is null without a MainCamera-tagged camera.
        /// </summary>
        public static Camera main { get; } = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }
}
