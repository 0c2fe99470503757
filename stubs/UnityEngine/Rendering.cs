// Stand-in for the Unity engine's Camera, Canvas, Renderer, Material, TextMesh, Gizmos and LayerMask:
// they hold what the code gives them; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public RenderTexture targetTexture;

        /// <summary>The camera tagged MainCamera; without a scene, a "Main Camera" made on first use.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in Engine.Components<Camera>())
                {
                    if (c.gameObject.CompareTag("MainCamera") && c.enabled)
                    {
                        return c;
                    }
                }
                GameObject go = new GameObject("Main Camera");
                go.tag = "MainCamera";
                return go.AddComponent<Camera>();
            }
        }

        /// <summary>The point in the orthographic view: (0,0) at its bottom left, (1,1) at its top right.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            float height = orthographicSize * 2f;
            float width = height * Screen.width / Screen.height;
            Vector3 eye = transform.position;
            return new Vector3((position.x - eye.x) / width + 0.5f, (position.y - eye.y) / height + 0.5f, position.z - eye.z);
        }
    }

    public class Canvas : Behaviour
    {
        public bool overrideSorting = false;
        public int sortingOrder = 0;
    }

    public class Material : Object
    {
        private Dictionary<string, object> m_properties = new Dictionary<string, object>();
        internal bool m_instance;

        public Color color
        {
            get
            {
                object value;
                return m_properties.TryGetValue("_Color", out value) ? (Color)value : Color.white;
            }
            set { m_properties["_Color"] = value; }
        }

        /// <summary>Whether the material holds a property of that name (there is no shader to name others).</summary>
        public bool HasProperty(string propertyName)
        {
            return m_properties.ContainsKey(propertyName);
        }

        public void SetColor(string propertyName, Color value)
        {
            m_properties[propertyName] = value;
        }

        public void SetFloat(string propertyName, float value)
        {
            m_properties[propertyName] = value;
        }

        internal Material Instance()
        {
            Material copy = (Material)MemberwiseClone();
            copy.m_properties = new Dictionary<string, object>(m_properties);
            copy.m_instance = true;
            copy.name = name + " (Instance)";
            return copy;
        }
    }

    public class Renderer : Component
    {
        private Material[] m_materials = new Material[0];

        public int sortingOrder = 0;

        public Material[] sharedMaterials
        {
            get { return (Material[])m_materials.Clone(); }
            set { m_materials = value == null ? new Material[0] : (Material[])value.Clone(); }
        }

        /// <summary>The renderer's own copies of its materials, made on first use (named "... (Instance)").</summary>
        public Material[] materials
        {
            get
            {
                for (int i = 0; i < m_materials.Length; i++)
                {
                    if (m_materials[i] != null && !m_materials[i].m_instance)
                    {
                        m_materials[i] = m_materials[i].Instance();
                    }
                }
                return (Material[])m_materials.Clone();
            }
            set { sharedMaterials = value; }
        }

        internal override Object CloneValues()
        {
            Renderer copy = (Renderer)base.CloneValues();
            copy.m_materials = (Material[])m_materials.Clone();
            return copy;
        }
    }

    public class TextMesh : Component
    {
        public string text = string.Empty;
    }

    public static class Gizmos
    {
        public static Color color = Color.white;

        /// <summary>Gizmos are drawn in the editor only: nothing to do.</summary>
        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }
    }

    public static class LayerMask
    {
        private static readonly Dictionary<string, int> s_layers = new Dictionary<string, int>
        {
            { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 }
        };

        /// <summary>
        /// The layer's number: Unity's built-in layers, and the project's own layers numbered from 8 in the
        /// order they are first named (the project settings that would number them are not here).
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            int layer;
            if (!s_layers.TryGetValue(layerName, out layer))
            {
                layer = 8 + s_layers.Count - 5;
                if (layer > 31)
                {
                    return -1;
                }
                s_layers[layerName] = layer;
            }
            return layer;
        }
    }
}
