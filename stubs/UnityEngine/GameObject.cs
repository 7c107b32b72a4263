// A plain stand-in for the Unity engine, which can't run here.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A named object of the scene, holding its components.</summary>
    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new();
        internal readonly List<Component> components = new();

        public string name;
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }
}
