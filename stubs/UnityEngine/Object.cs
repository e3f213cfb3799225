// Stand-in for the Unity engine: objects, components and behaviours, as the scripts call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
            copy.transform.position = position;
            foreach (var component in original.components)
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (var behaviour in copy.components.OfType<MonoBehaviour>())
            {
                behaviour.started = false;
                behaviour.Call("Awake");
            }
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // Removes the object at once and accepts only a GameObject, whereas Unity destroys at
            // the end of the frame and can also destroy components.
            GameObject.scene.Remove((GameObject)obj);
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public int layer;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            scene.Add(this);
        }

        public static GameObject Find(string name)
        {
            return scene.Find(o => o.name == name);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }

        public T GetComponent<T>()
        {
            // Transform is kept apart from the components list, so GetComponent<Transform>() gives
            // null here, unlike Unity.
            return components.OfType<T>().FirstOrDefault();
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Call(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        /// <summary>
        /// Always (1, 1, 1) here, whereas Unity derives it from the scale hierarchy.
        /// </summary>
        public Vector3 lossyScale => new Vector3(1, 1, 1);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Host.Schedule(new Host.Pending { owner = this, method = methodName }, time);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Host.Resume(new Host.Pending { owner = this, routine = routine });
        }

        internal void Call(string methodName, object value = null)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return;
            }
            var result = method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            if (result is IEnumerator routine)
            {
                StartCoroutine(routine);
            }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class SerializeField : Attribute
    {
    }
}
