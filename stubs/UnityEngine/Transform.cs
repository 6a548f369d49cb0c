// A plain stand-in for Unity's Transform, with only what this project calls; the engine is not rebuilt.
namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 position;
    }
}
