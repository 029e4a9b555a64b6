// Stand-in for the Unity engine, which cannot run here: game objects and their components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool cloning;
        internal bool isAsset;
        internal string sceneName;

        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            sceneName = Host.ActiveScene;
            Attach(new Transform());
            Host.objects.Add(this);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal string scene
        {
            get { return transform.parent == null ? sceneName : transform.parent.gameObject.scene; }
        }

        internal bool IsAsset
        {
            get { return transform.parent == null ? isAsset : transform.parent.gameObject.IsAsset; }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was == activeInHierarchy)
            {
                return;
            }
            foreach (var behaviour in GetComponentsInChildren<MonoBehaviour>(true))
            {
                if (value)
                {
                    Host.Awake(behaviour);
                }
                else
                {
                    behaviour.coroutines.Clear();
                }
            }
        }

        /// <summary>
        /// Only T is attached. This stub reads no RequireComponent attribute, unlike Unity, whose
        /// AddComponent also adds every component that the class requires.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Attach(new T());
        }

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (!cloning && component is MonoBehaviour behaviour)
            {
                Host.Awake(behaviour);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        // The object itself always; its children only while active, unless includeInactive.
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return Tree(includeInactive).SelectMany(g => g.components.OfType<T>()).ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        internal IEnumerable<GameObject> Tree(bool includeInactive)
        {
            // The object itself is yielded even when it is inactive and includeInactive is false,
            // unlike Unity, which leaves out components on any inactive object, the caller
            // included.
            yield return this;
            foreach (Transform child in transform)
            {
                if (includeInactive || child.gameObject.activeSelf)
                {
                    foreach (var g in child.gameObject.Tree(includeInactive))
                    {
                        yield return g;
                    }
                }
            }
        }

        // Active objects only.
        public static GameObject Find(string name)
        {
            return Host.LiveObjects().FirstOrDefault(g => g.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return gameObject.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return gameObject.GetComponentInParent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        public bool isActiveAndEnabled
        {
            get { return enabled && gameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(System.Collections.IEnumerator routine)
        {
            var coroutine = new Coroutine(routine);
            coroutines.Add(coroutine);
            coroutine.Step();
            if (coroutine.done)
            {
                coroutines.Remove(coroutine);
            }
            return coroutine;
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }
}
