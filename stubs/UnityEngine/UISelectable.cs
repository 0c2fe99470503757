// Stand-in for the Unity engine's UnityEngine.UI controls: Button, Toggle and ToggleGroup, InputField,
// Slider, Dropdown and ScrollRect keep their values and fire their events as Unity does; a click or
// a drag reaches them through the EventSystems handler interfaces. A copy made by Instantiate gets
// fresh events: listeners added at run time stay with the original.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public enum CanvasUpdate
    {
        PostLayout = 2
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;

        /// <summary>Active in the scene, enabled and interactable: a click does something.</summary>
        protected bool CanPress()
        {
            return gameObject.activeInHierarchy && enabled && interactable;
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public UnityEvent onClick = new UnityEvent();

        internal override Object CloneValues()
        {
            Button copy = (Button)base.CloneValues();
            copy.onClick = new UnityEvent();
            return copy;
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (CanPress())
            {
                onClick.Invoke();
            }
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        private bool m_isOn;
        private ToggleGroup m_group;

        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public ToggleGroup group
        {
            get { return m_group; }
            set
            {
                m_group = value;
                if (m_group != null && m_isOn)
                {
                    m_group.NotifyToggleOn(this);
                }
            }
        }

        /// <summary>
        /// Setting a new value fires onValueChanged. In a group, turning one on turns the others off,
        /// and the last one on stays on.
        /// </summary>
        public bool isOn
        {
            get { return m_isOn; }
            set
            {
                if (m_isOn == value)
                {
                    return;
                }
                m_isOn = value;
                if (m_group != null && gameObject.activeInHierarchy && enabled)
                {
                    if (m_isOn || (!m_group.AnyTogglesOn() && !m_group.allowSwitchOff))
                    {
                        m_isOn = true;
                        m_group.NotifyToggleOn(this);
                    }
                }
                onValueChanged.Invoke(m_isOn);
            }
        }

        internal override Object CloneValues()
        {
            Toggle copy = (Toggle)base.CloneValues();
            copy.onValueChanged = new UnityEvent<bool>();
            return copy;
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (CanPress())
            {
                isOn = !isOn;
            }
        }
    }

    public class ToggleGroup : MonoBehaviour
    {
        public bool allowSwitchOff = false;

        // the live toggles whose group is this one
        private List<Toggle> Toggles()
        {
            return Engine.Components<Toggle>().FindAll(t => t.group == this);
        }

        internal void NotifyToggleOn(Toggle toggle)
        {
            foreach (Toggle other in Toggles())
            {
                if (other != toggle)
                {
                    other.isOn = false;
                }
            }
        }

        internal bool AnyTogglesOn()
        {
            return Toggles().Exists(t => t.isOn);
        }
    }

    public class InputField : Selectable
    {
        private string m_text = string.Empty;

        public int characterLimit = 0;
        public bool shouldHideMobileInput = false;
        public UnityEvent<string> onValueChanged = new UnityEvent<string>();
        public UnityEvent<string> onEndEdit = new UnityEvent<string>();

        /// <summary>Setting new text (cut to characterLimit when there is one) fires onValueChanged.</summary>
        public string text
        {
            get { return m_text; }
            set
            {
                string next = value == null ? string.Empty : value;
                if (characterLimit > 0 && next.Length > characterLimit)
                {
                    next = next.Substring(0, characterLimit);
                }
                if (next == m_text)
                {
                    return;
                }
                m_text = next;
                onValueChanged.Invoke(m_text);
            }
        }

        // There is no on-screen keyboard to open or close: text comes from the host's "type" command.
        public void ActivateInputField()
        {
        }

        public void DeactivateInputField()
        {
        }

        internal override Object CloneValues()
        {
            InputField copy = (InputField)base.CloneValues();
            copy.onValueChanged = new UnityEvent<string>();
            copy.onEndEdit = new UnityEvent<string>();
            return copy;
        }
    }

    public class Slider : Selectable
    {
        private float m_value;

        public RectTransform fillRect;

        public float value
        {
            get { return m_value; }
            set { m_value = Mathf.Clamp01(value); }
        }
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text;

            public OptionData(string text)
            {
                this.text = text;
            }
        }

        private int m_value;

        public List<OptionData> options = new List<OptionData>();
        public UnityEvent<int> onValueChanged = new UnityEvent<int>();

        /// <summary>The chosen option; choosing another one fires onValueChanged.</summary>
        public int value
        {
            get { return m_value; }
            set
            {
                if (value == m_value || options.Count == 0)
                {
                    return;
                }
                m_value = Mathf.Clamp(value, 0, options.Count - 1);
                onValueChanged.Invoke(m_value);
            }
        }

        public void AddOptions(List<string> texts)
        {
            foreach (string text in texts)
            {
                options.Add(new OptionData(text));
            }
        }

        public void ClearOptions()
        {
            options.Clear();
            m_value = 0;
        }

        internal override Object CloneValues()
        {
            Dropdown copy = (Dropdown)base.CloneValues();
            copy.options = new List<OptionData>(options);
            copy.onValueChanged = new UnityEvent<int>();
            return copy;
        }
    }

    public class ScrollRect : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        private RectTransform m_content;

        public UnityEvent<Vector2> onValueChanged = new UnityEvent<Vector2>();

        /// <summary>The scrolled content; without a scene it is the usual Viewport/Content child.</summary>
        public RectTransform content
        {
            get
            {
                if (m_content == null)
                {
                    m_content = (RectTransform)transform.Find("Viewport/Content");
                }
                return m_content;
            }
            set { m_content = value; }
        }

        // How much of the content does not fit in the view.
        private Vector2 Hidden()
        {
            RectTransform view = (RectTransform)transform;
            return content.sizeDelta - view.sizeDelta;
        }

        /// <summary>0 with the content's left edge in view, 1 with its right edge in view.</summary>
        public float horizontalNormalizedPosition
        {
            get
            {
                float hidden = Hidden().x;
                return hidden <= 0f ? 0f : Mathf.Clamp01(-content.anchoredPosition.x / hidden);
            }
            set
            {
                Vector2 p = content.anchoredPosition;
                MoveContent(new Vector2(-Mathf.Clamp01(value) * Mathf.Max(Hidden().x, 0f), p.y));
            }
        }

        /// <summary>1 with the content's top edge in view, 0 with its bottom edge in view.</summary>
        public float verticalNormalizedPosition
        {
            get
            {
                float hidden = Hidden().y;
                return hidden <= 0f ? 1f : Mathf.Clamp01(1f - content.anchoredPosition.y / hidden);
            }
            set
            {
                Vector2 p = content.anchoredPosition;
                MoveContent(new Vector2(p.x, (1f - Mathf.Clamp01(value)) * Mathf.Max(Hidden().y, 0f)));
            }
        }

        private void MoveContent(Vector2 position)
        {
            if (position == content.anchoredPosition)
            {
                return;
            }
            content.anchoredPosition = position;
            onValueChanged.Invoke(new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition));
        }

        public void Rebuild(CanvasUpdate executing)
        {
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
        }

        /// <summary>Moves the content with the pointer.</summary>
        public virtual void OnDrag(PointerEventData eventData)
        {
            MoveContent(content.anchoredPosition + eventData.delta);
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
        }

        internal override Object CloneValues()
        {
            ScrollRect copy = (ScrollRect)base.CloneValues();
            copy.onValueChanged = new UnityEvent<Vector2>();
            return copy;
        }
    }
}
