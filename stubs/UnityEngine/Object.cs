// Stand-in for the game engine's objects, not the engine: only the members the scripts and the example call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Only a null reference is false here, while Unity's test is also false for a destroyed
        /// object.
        /// </summary>
        public static implicit operator bool(Object exists) => !ReferenceEquals(exists, null);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Rigidbody rigidbody => gameObject.rigidbody;
        public Collider collider => gameObject.collider;

        // Calls a message by name, as the engine does; a component without it is skipped.
        internal void Call(string methodName, object value = null)
        {
            // GetMethod finds only public methods, so a private message method is never called
            // here, while Unity calls private ones too.
            MethodInfo method = GetType().GetMethod(methodName);
            if (method != null)
            {
                object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;
    }

    public class GameObject : Object
    {
        // The live objects of the loaded scene.
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string name;
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Collider collider => GetComponent<Collider>();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
            {
                component.Call(methodName, value);
            }
        }

        public static GameObject Find(string name) => all.Find(o => o.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => all.Find(o => o.tag == tag);

        public static GameObject[] FindGameObjectsWithTag(string tag) => all.FindAll(o => o.tag == tag).ToArray();
    }

    public class HideInInspector : Attribute
    {
    }

    public class GUISkin : Object
    {
    }

    public class GUITexture : Component
    {
    }

    public class Texture2D : Object
    {
    }
}
