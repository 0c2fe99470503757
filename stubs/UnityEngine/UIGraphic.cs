// Stand-in for the Unity engine's UnityEngine.UI graphics: Graphic, Text, Image and RawImage hold
// what the code gives them (text, colour, sprite, fill, texture); nothing is drawn.
namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }
    }

    public class Text : Graphic
    {
        private string m_text = string.Empty;
        public int fontSize = 14;

        public string text
        {
            get { return m_text; }
            set { m_text = value == null ? string.Empty : value; }
        }

        /// <summary>The height the text needs: one line of fontSize per line of text.</summary>
        public float preferredHeight
        {
            get { return m_text.Split('\n').Length * fontSize; }
        }
    }

    public class Image : Graphic
    {
        private float m_fillAmount = 1f;

        public Sprite sprite;

        public float fillAmount
        {
            get { return m_fillAmount; }
            set { m_fillAmount = Mathf.Clamp01(value); }
        }
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }
}
