/*
 * Shows a player's head. SetData splits a packed 16-bit value into an icon id (the low 8 bits) and
 * a frame id (the bits above). It then loads either the player's custom photo or the icon named in
 * the head-icon table, and overlays the frame from the head-frame table. Month-card marks are
 * updated only when the id belongs to the local account. CleanData returns the item to its
 * placeholder state. Textures arrive through asynchronous callbacks, so the sprites change after
 * SetData returns.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class HeadIconItem : MonoBehaviour
{
    Image m_imgIcon;
    Image m_imgFrame;
    //头像底板显示头像挂件底板
    Image m_imgBg;
    Transform m_tfNone;

    private Transform m_MonthCard;
    private Image m_imgMonthCardMark;
    private Image m_imgDoubleMonthCardMark;

    void Awake()
    {
        m_imgIcon = transform.FindChild("Icon").GetComponent<Image>();
        m_imgFrame = transform.FindChild("Frame").GetComponent<Image>();
        m_imgFrame.gameObject.SetActive(false);
        m_imgBg = transform.FindChild("BackImage").GetComponent<Image>();
        m_tfNone = transform.Find("None");

        m_MonthCard = transform.FindChild("MonthCardMark");
        m_imgMonthCardMark = transform.Find("MonthCardMark/MonthCard").GetComponent<Image>();
        m_imgMonthCardMark.gameObject.SetActive(false);
        m_imgDoubleMonthCardMark = transform.Find("MonthCardMark/DoubleMonthCard").GetComponent<Image>();
        m_imgDoubleMonthCardMark.gameObject.SetActive(false);
    }
    // Use this for initialization
    void Start ()
    {
        // Matches this item's size to its parent's.
        Vector2 size =new  Vector2();
        size = transform.parent.GetComponent<RectTransform>().sizeDelta;

        transform.GetComponent<RectTransform>().sizeDelta = size;
        Image imgParent = transform.parent.GetComponent<Image>();
        if (imgParent != null)
        {
            // Makes the parent's Image fully transparent, so only this item's images are visible
            // in that slot.
            imgParent.color = new Color(1f, 1f, 1f, 0f);
        }
    }
	
    public void CleanData()
    {
        // Restores the "None" placeholder and hides the icon, the frame and every month-card mark.
        m_imgIcon.sprite = null;

        m_tfNone.gameObject.SetActive(true);
        m_imgIcon.gameObject.SetActive(false);
        m_imgFrame.gameObject.SetActive(false);

        m_MonthCard.gameObject.SetActive(false);
        m_imgMonthCardMark.gameObject.SetActive(false);
        m_imgDoubleMonthCardMark.gameObject.SetActive(false);
    }

    public void SetData(UInt64 playerId, Int16 sID)
    {
        Int16 iconMask = 255;//后8位掩码                               
        // For sID 0x0305 (773), the mask keeps 5 as the icon id and the shift gives 3 as the frame
        // id.
        Int16 iconID = (Int16)(iconMask & sID);//后8位
        Int16 frameID = (Int16)(sID >> 8);//前8位

        // For other players the month-card marks keep whatever state they already had, for example
        // from CleanData.
        if (playerId == AccountInfoMgr.Instance().PlayerID)
        {
            ShowMonthCardMark();
        }

        m_tfNone.gameObject.SetActive(false);
        m_imgIcon.gameObject.SetActive(true);

        // A custom head is loaded by player id through PhotoLoadMgr instead of from the head-icon
        // table.
        if (iconID == GameDefine.CustomHeadIcon || iconID == 32767)
        {
            // A frame id of 127 is treated as frame 0 for custom heads.
            if (frameID == 127)
            {
                frameID = 0;
            }
            
            PhotoLoadMgr.Instance().LoadCustomHead(playerId, (string strName, Texture tex) =>
            {
                if (tex == null)
                {
                    return;
                }

                m_imgIcon.sprite = Sprite.Create((Texture2D)tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            });
            DecorateHeadFrame(frameID);
            // Returning here skips the head-icon table lookup below.
            return;
        }

        Protoheadicon stProto = Singleton<ProtoManager>.instance.ProtoHeadIconTable.get(iconID);

        ResLoadMgr.Instance().LoadRes(stProto.sprite, BundleResType.BundleResType_Icon, (BundleRes br) =>
        {
            Texture2D tex = br.m_resObj as Texture2D;
            if (tex == null)
            {
                return;
            }

            m_imgIcon.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        });

        DecorateHeadFrame(frameID);
    }

    private void ShowMonthCardMark()
    {       
        // The container shows for any non-zero state. State 1 shows the single mark unless
        // HighVipState is 2. State 2 shows the double mark.
        m_MonthCard.gameObject.SetActive(AccountInfoMgr.Instance().MonthCardState != 0);
        m_imgMonthCardMark.gameObject.SetActive(AccountInfoMgr.Instance().MonthCardState == 1 && MonthCardMgr.Instance.HighVipState != 2);
        m_imgDoubleMonthCardMark.gameObject.SetActive(AccountInfoMgr.Instance().MonthCardState == 2);
    }

    void DecorateHeadFrame(Int16 frameID)
    {
        // A frame id with no table row leaves the frame image as it was: hidden after Awake or
        // CleanData.
        Protoheadframe stProto = Singleton<ProtoManager>.instance.ProtoHeadFrameTable.get(frameID);
        if (stProto != null)
        {
            ResLoadMgr.Instance().LoadRes(stProto.icon, BundleResType.BundleResType_Icon, (BundleRes br) =>
            {
                Texture2D tex = br.m_resObj as Texture2D;
                if (tex == null)
                {
                    return;
                }

                m_imgFrame.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            });

            // The frame becomes visible at once; its sprite is set when the texture load finishes.
            m_imgFrame.gameObject.SetActive(true);
        }
    }
}
