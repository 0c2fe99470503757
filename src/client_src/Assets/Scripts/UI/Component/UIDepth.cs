/*
 * Sets draw order from the order field, either through a sorting Canvas for UI or on every child
 * Renderer otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIDepth : MonoBehaviour
{
    public int order;
    public bool isUI = true;

    void Start()
    {
        Refresh();
    }

    public void SetOrder(int or)
    {
        order = or;
        Refresh();
    }

    void Refresh()
    {
        if (isUI)
        {
            Canvas canvas = GetComponent<Canvas>();
            if (canvas == null)
                canvas = gameObject.AddComponent<Canvas>();

            canvas.overrideSorting = true;
            canvas.sortingOrder = order;

            GraphicRaycaster raycast = GetComponent<GraphicRaycaster>();
            if (raycast == null)
                raycast = gameObject.AddComponent<GraphicRaycaster>();
            raycast.ignoreReversedGraphics = true;

            // Subtracts again on every Refresh: SetOrder(2) twice moves the object 12 units along
            // -Z in total.
            transform.localPosition -= Vector3.forward * 3 * order;
        }
        else
        {
            Renderer[] rends = GetComponentsInChildren<Renderer>();
            foreach (Renderer rend in rends)
                rend.sortingOrder = order;
        }
    }
}
