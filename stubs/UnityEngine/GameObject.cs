// A plain stand-in for Unity's GameObject, with only what this project calls; the engine is not rebuilt.
namespace UnityEngine
{
    public class GameObject
    {
        public Transform transform;

        public GameObject()
        {
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // The component is not kept on the object, unlike Unity, where AddComponent attaches
            // it.
            return new T { gameObject = this };
        }
    }
}
