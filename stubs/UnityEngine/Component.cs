// Stand-in for the Unity engine's Component, Behaviour and MonoBehaviour: a component's place on its
// GameObject, and coroutines (run by Engine's frame step).
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject
        {
            get { return m_gameObject; }
        }

        public Transform transform
        {
            get { return m_gameObject.transform; }
        }

        public string tag
        {
            get { return m_gameObject.tag; }
            set { m_gameObject.tag = value; }
        }

        /// <summary>A copy with the same values, for Instantiate.</summary>
        internal virtual Object CloneValues()
        {
            Component copy = (Component)MemberwiseClone();
            copy.m_destroyed = false;
            return copy;
        }

        public T GetComponent<T>() where T : Component
        {
            return m_gameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return m_gameObject.GetComponent(type);
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            return m_gameObject.GetComponentsInChildren<T>();
        }

        /// <summary>Calls the method of that name (with its one argument, if given) on every MonoBehaviour of this GameObject and of its parents.</summary>
        public void SendMessageUpwards(string methodName, params object[] value)
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                foreach (Component c in t.gameObject.m_components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null && !mb.m_destroyed)
                    {
                        // A method name that no behaviour has is skipped silently here, while
                        // Unity, under its default RequireReceiver option, logs an error when no
                        // receiver is found.
                        Engine.Call(mb, methodName, value);
                    }
                }
            }
        }

    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled != value)
                {
                    m_enabled = value;
                    Engine.EnabledChanged(this);
                }
            }
        }
    }

    public class Coroutine
    {
        internal IEnumerator m_routine;
        internal MonoBehaviour m_owner;
        internal string m_methodName;
        internal Coroutine m_waitFor;
        internal bool m_started;
        internal bool m_done;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine, null);
        }

        /// <summary>Starts the coroutine method of that name, with its one argument.</summary>
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return Engine.StartCoroutine(this, (IEnumerator)method.Invoke(this, new object[] { value }), methodName);
        }

        public void StopCoroutine(string methodName)
        {
            Engine.StopCoroutines(this, methodName);
        }

        public void StopAllCoroutines()
        {
            Engine.StopCoroutines(this, null);
        }
    }
}
