/*
 * Wraps a toggle that carries an icon image. SetData loads a texture by name through ResLoadMgr
 * and turns it into a sprite when loading completes. SetSelect, SetGroup and IsSelected pass
 * through to the Toggle on the same object, so Awake must run before any of them.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZDIconContainer : MonoBehaviour
{
    Image m_imgIcon = null;
    Toggle m_togSelf = null;


    string m_strSprite = null;
    int m_nID = 0;
    float m_fWidth = 0f;
    float m_fHeight = 0f;

    public delegate void EventSelectChange(int nID,bool bSelect);
    public EventSelectChange m_eventSelectChange;

	void Awake()
    {
        m_imgIcon = transform.Find("Background/Icon").GetComponent<Image>();
        m_togSelf = gameObject.GetComponent<Toggle>();

        RectTransform trans = transform.GetComponent<RectTransform>();
        m_fWidth = trans.rect.width;
        m_fHeight = trans.rect.height;
    }

    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);
    }

    public void SetSelect(bool bSelect)
    {
        // Assigns only when the state differs, so an unchanged selection leaves the toggle
        // untouched.
        if (m_togSelf.isOn != bSelect)
        {
            m_togSelf.isOn = bSelect;
        }
    }

    public void SetData(string strSprite)
    {
        ResLoadMgr.Instance().LoadRes(strSprite, BundleResType.BundleResType_Icon,
            delegate(BundleRes br)
            {
                Texture2D texture = br.m_resObj as Texture2D;
                // If the loaded resource is not a Texture2D, the previous sprite stays in place.
                if (texture == null)
                {
                    return;
                }

                m_imgIcon.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            }
            );
    }

    public void SetGroup(ToggleGroup tg)
    {
        m_togSelf.group = tg;
    }

    public bool IsSelected()
    {
        return m_togSelf.isOn;
    }
}
