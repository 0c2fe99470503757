/*
 * A Button that also fires OnClickExp the moment the pointer goes down, but only when CanPress
 * allows it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// 按下即触发的按钮: OnClickExp 在按下时就响应(onClick 仍在点击完成时响应)
/// </summary>
public class ButtonExp : Button, IPointerDownHandler
{
    public UnityEvent OnClickExp = new UnityEvent();

    public virtual void OnPointerDown(PointerEventData eventData)
    {
        if (CanPress())
        {
            OnClickExp.Invoke();
        }
    }
}
