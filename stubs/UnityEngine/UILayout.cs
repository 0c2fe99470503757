// Stand-in for the Unity engine's UnityEngine.UI layout and raycast components: GridLayoutGroup,
// LayoutElement and GraphicRaycaster hold their settings; there is no layout pass.
namespace UnityEngine.UI
{
    public class GridLayoutGroup : MonoBehaviour
    {
        public Vector2 cellSize = new Vector2(100f, 100f);
        public Vector2 spacing = Vector2.zero;
        public int constraintCount = 2;
    }

    public class LayoutElement : MonoBehaviour
    {
        public float minWidth = -1f;
        public float minHeight = -1f;
        public float preferredWidth = -1f;
        public float preferredHeight = -1f;
    }

    public class GraphicRaycaster : MonoBehaviour
    {
        public bool ignoreReversedGraphics = true;
    }
}
