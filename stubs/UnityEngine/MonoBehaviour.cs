// A plain stand-in for Unity's MonoBehaviour; the engine is not rebuilt, so the host calls Update itself.
namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
    }
}
