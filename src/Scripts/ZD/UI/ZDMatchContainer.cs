/*
 * One team slot in the match waiting area. SetData records the team id, shows the team name, flags
 * the slot when the id is the player's own team and loads the team icon asynchronously from the
 * icon table. Clean returns the slot to empty: id 0, placeholder text from notice 13010, and icon
 * and flag hidden. ZDMatchWaitingPanel compares GetID with incoming member ids to keep each team
 * in the same slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZDMatchContainer : MonoBehaviour
{
    ulong m_uID = 0;
    Image m_imgIcon = null;
    Text m_text = null;
    Transform m_tfSelf = null;

    void Awake()
    {
        m_imgIcon = transform.Find("IconBg/Icon").GetComponent<Image>();
        m_text = transform.Find("Text").GetComponent<Text>();
        m_tfSelf = transform.Find("IconBg/SelfFlag");
    }

    public void SetData(ulong uID,ushort uIconID,string strName)
    {
        m_uID = uID;
        m_text.text = strName;

        m_tfSelf.gameObject.SetActive(m_uID == ZDMgr.Instance().GetMyID());

        Protozdicon proto = Singleton<ProtoManager>.instance.ProtoZDIconTable.get(uIconID);
        if (proto != null)
        {
            ResLoadMgr.Instance().LoadRes(proto.icon, BundleResType.BundleResType_Icon,
                delegate(BundleRes br)
                {
                    Texture2D texture = br.m_resObj as Texture2D;
                    if (texture == null)
                    {
                        return;
                    }

                    // The icon is shown again only once a texture actually loads, because Clean
                    // hides it.
                    m_imgIcon.gameObject.SetActive(true);

                    m_imgIcon.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                }
            );
        }
    }

    public ulong GetID()
    {
        return m_uID;
    }

    public void Clean()
    {
        m_uID = 0;
        m_text.text = NoticeMgr.Instance().GetNoticeString(13010);
        m_imgIcon.gameObject.SetActive(false);
        m_tfSelf.gameObject.SetActive(false);
    }
}
