// A plain stand-in for Unity's Component, with only what this project calls; the engine is not rebuilt.
namespace UnityEngine
{
    public class Component
    {
        /// <summary>
        /// A writable field here; in Unity gameObject is a read-only property.
        /// </summary>
        public GameObject gameObject;
    }
}
