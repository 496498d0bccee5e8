// A stand-in for Unity, which is not on these machines: objects, components and the script base
// class, with only the members the game's scripts and the host side use.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }

    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public GameObject gameObject => this;
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>The component on this object, else on the nearest parent that has one.</summary>
        public T GetComponentInParent<T>() where T : class
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Transform parent { get; set; }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        private class Invocation
        {
            public string method;
            public float wait;
            public float rate;
        }

        private readonly List<Invocation> invocations = new List<Invocation>();

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invocations.Add(new Invocation { method = methodName, wait = time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            invocations.RemoveAll(i => i.method == methodName);
        }

        public bool IsInvoking()
        {
            return invocations.Count > 0;
        }

        /// <summary>Calls the script's method of that name, private or not, if it has one.</summary>
        internal void Send(string methodName)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }

        /// <summary>Lets a frame of that many seconds pass: each invocation that falls due runs once.</summary>
        internal void RunInvocations(float seconds)
        {
            foreach (Invocation invocation in invocations.ToArray())
            {
                invocation.wait -= seconds;
                if (invocation.wait <= 0)
                {
                    invocation.wait = invocation.rate;
                    Send(invocation.method);
                }
            }
        }
    }

    /// <summary>The engine's own side: it starts a script and runs its frames, as Unity does.</summary>
    public static class Player
    {
        public static void Start(MonoBehaviour behaviour)
        {
            behaviour.Send("Start");
        }

        public static void Frames(MonoBehaviour behaviour, int n)
        {
            for (int i = 0; i < n; i++)
            {
                behaviour.Send("Update");
                behaviour.RunInvocations(1f / 60);
            }
        }
    }
}
