/*
 * Stand-in for the Unity engine's objects, which can't run here: objects of the loaded scene and
 * prefabs, their components and scripts, and the transform, with only the members that the game
 * and its start call.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// The T components on the active objects of the loaded scene, in the order they were made.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToArray();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)(Object)((GameObject)(Object)original).Clone();
        }

        /// <summary>
        /// Frees what the object holds: a texture drops its pixels.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.Release();
        }

        internal virtual void Release() { }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        readonly bool asset;
        bool active = true;

        /// <summary>
        /// A new object joins the loaded scene, as in Unity.
        /// </summary>
        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            this.asset = asset;
            transform = new Transform { gameObject = this };
            if (!asset)
            {
                Engine.objects.Add(this);
            }
        }

        /// <summary>
        /// Active itself and under active parents; a prefab is an asset and never active in a scene.
        /// </summary>
        public bool activeInHierarchy => active && !asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            Engine.Awaken();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.Awaken();
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>
        /// The first active object of the loaded scene with this name, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
        }

        public static GameObject FindWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
        }

        internal GameObject Clone()
        {
            GameObject clone = new GameObject(name + "(Clone)") { tag = tag, active = active };
            clone.transform.position = transform.position;
            foreach (Component component in components)
            {
                clone.components.Add(component.Copy(clone));
            }
            Engine.Awaken();
            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Copy(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            copy.awoken = false;
            return copy;
        }

        /// <summary>
        /// Called once, when the object is first active in the loaded scene.
        /// </summary>
        internal virtual void Wake() { }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent { get; private set; }

        public void SetParent(Transform parent)
        {
            this.parent = parent;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Run(routine);
        }

        internal override void Wake()
        {
            Send("Awake");
        }

        /// <summary>
        /// Calls the script's own message method, public or private, when it has one.
        /// </summary>
        internal void Send(string message, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null && method.GetParameters().Length == args.Length)
            {
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }
    }
}
