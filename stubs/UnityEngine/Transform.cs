// Stand-in for the Unity engine's Transform and RectTransform: the scene tree, positions as plain
// offsets from the parent, and Find/FindChild that make the missing child (there is no scene file).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform m_parent;
        internal List<Transform> m_children = new List<Transform>();

        public Vector3 localPosition = Vector3.zero;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get { return m_parent; }
            set { SetParent(value); }
        }

        public int childCount
        {
            get { return m_children.Count; }
        }

        public Vector3 position
        {
            get { return m_parent == null ? localPosition : m_parent.position + localPosition; }
            set { localPosition = m_parent == null ? value : value - m_parent.position; }
        }

        public Quaternion rotation
        {
            get { return localRotation; }
            set { localRotation = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public Vector3 right
        {
            get { return Vector3.right; }
        }

        public Vector3 up
        {
            get { return Vector3.up; }
        }

        public Vector3 forward
        {
            get { return Vector3.forward; }
        }

        public void Rotate(Vector3 eulers)
        {
            localEulerAngles = localEulerAngles + eulers;
        }

        public void SetParent(Transform newParent)
        {
            SetParent(newParent, true);
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (newParent == m_parent)
            {
                return;
            }
            bool wasActive = gameObject.activeInHierarchy;
            Vector3 world = position;
            if (m_parent != null)
            {
                m_parent.m_children.Remove(this);
            }
            m_parent = newParent;
            if (m_parent != null)
            {
                m_parent.m_children.Add(this);
            }
            if (worldPositionStays)
            {
                position = world;
            }
            Engine.ActiveChanged(gameObject, wasActive);
        }

        /// <summary>The child at that index; missing children up to it are made, as the scene would have held them.</summary>
        public Transform GetChild(int index)
        {
            while (m_children.Count <= index)
            {
                GameObject go = new GameObject(name + "_" + m_children.Count);
                go.transform.SetParent(this, false);
            }
            return m_children[index];
        }

        public void SetAsLastSibling()
        {
            if (m_parent != null)
            {
                m_parent.m_children.Remove(this);
                m_parent.m_children.Add(this);
            }
        }

        /// <summary>
        /// The child at that path ("a/b/c"); a missing child is made, as the scene would have held it.
        /// </summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                Transform next = null;
                foreach (Transform child in t.m_children)
                {
                    if (child.gameObject.name == part && !child.m_destroyed)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    GameObject go = new GameObject(part);
                    go.transform.SetParent(t, false);
                    next = go.transform;
                }
                t = next;
            }
            return t;
        }

        public Transform FindChild(string path)
        {
            return Find(path);
        }
    }

    public class RectTransform : Transform
    {
        public enum Edge
        {
            Left = 0,
            Right = 1,
            Top = 2,
            Bottom = 3
        }

        public Vector2 sizeDelta = new Vector2(100f, 100f);
        public Vector2 pivot = new Vector2(0.5f, 0.5f);

        /// <summary>The position in the parent (the anchors are kept at the parent's centre).</summary>
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        /// <summary>The rectangle around the pivot, in local coordinates.</summary>
        public Rect rect
        {
            get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); }
        }

        /// <summary>Sets the width (Left/Right) or height (Top/Bottom) and the distance from that edge of the parent.</summary>
        public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
        {
            RectTransform parentRect = parent as RectTransform;
            Vector2 parentSize = parentRect == null ? Vector2.zero : parentRect.sizeDelta;
            Vector2 p = anchoredPosition;
            if (edge == Edge.Left || edge == Edge.Right)
            {
                sizeDelta = new Vector2(size, sizeDelta.y);
                float fromLeft = edge == Edge.Left ? inset + size * pivot.x : parentSize.x - inset - size * (1f - pivot.x);
                p.x = fromLeft - parentSize.x * 0.5f;
            }
            else
            {
                sizeDelta = new Vector2(sizeDelta.x, size);
                float fromBottom = edge == Edge.Bottom ? inset + size * pivot.y : parentSize.y - inset - size * (1f - pivot.y);
                p.y = fromBottom - parentSize.y * 0.5f;
            }
            anchoredPosition = p;
        }
    }

    public static class RectTransformUtility
    {
        /// <summary>
        /// The screen point in the rectangle's local coordinates. Screen and canvas share one scale (an
        /// overlay canvas), so the camera does not change the answer.
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 origin = rect.position;
            localPoint = new Vector2(screenPoint.x - Screen.width * 0.5f - origin.x, screenPoint.y - Screen.height * 0.5f - origin.y);
            return true;
        }
    }
}
