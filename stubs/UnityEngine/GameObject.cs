// Stand-in for the Unity engine's UnityEngine.GameObject: a node of the scene tree that holds components.
// With no scene file, GetComponent<T>() adds a missing T, as the scene or prefab would have held one.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true;
        internal bool m_prefab = false;
        internal bool m_bornActive = false; // an Instantiate copy that was active when made: its prefab's components woke then
        private Transform m_transform;

        public string tag = "Untagged";
        public int layer = 0;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            // Every GameObject gets a RectTransform in this stub, unlike Unity, where new
            // GameObject() gets a plain Transform.
            m_transform = new RectTransform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            Engine.Register(this);
        }

        public Transform transform
        {
            get { return m_transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public bool activeSelf
        {
            get { return m_activeSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_transform; t != null; t = t.parent)
                {
                    if (!t.gameObject.m_activeSelf || t.gameObject.m_prefab)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            m_activeSelf = value;
            Engine.ActiveChanged(this, wasActive);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                return m_transform;
            }
            Component c = (Component)Activator.CreateInstance(type);
            c.m_gameObject = this;
            // The name is copied once here, unlike Unity, where a component's name always reads
            // its GameObject's name, so renaming the object later does not reach this component.
            c.name = name;
            m_components.Add(c);
            Engine.Added(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_components)
            {
                if (type.IsInstanceOfType(c) && !c.m_destroyed)
                {
                    return c;
                }
            }
            if (type.IsAbstract || type.IsInterface)
            {
                return null;
            }
            Component added = AddComponent(type);
            if (m_bornActive && !activeInHierarchy && added is MonoBehaviour)
            {
                Engine.Wake((MonoBehaviour)added);
            }
            return added;
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> found = new List<T>();
            Engine.Collect(m_transform, found, false);
            return found.ToArray();
        }
    }
}
