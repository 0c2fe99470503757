/*
 * Bulletin panel driven by BulletinMgr. Bulletin(nID) looks up the table row, shows the panel and
 * loads the row's icon asynchronously into the image. An unknown ID and the close button both hand
 * control back through BulletinMgr.GoNext. The toggle writes the "do not show again today" choice
 * into BulletinMgr.OnceNotice.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 公告界面: 显示一张公告图, 关闭后由 BulletinMgr 接着显示下一张
/// </summary>
public class BulletinPanel : UIPanel
{
    private static BulletinPanel m_instance;

    Image m_imgBulletin;
    Toggle m_togOnce;

    public static BulletinPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        m_imgBulletin = transform.Find("Image").GetComponent<Image>();

        //今日不再显示
        m_togOnce = transform.Find("ToggleOnce").GetComponent<Toggle>();
        m_togOnce.onValueChanged.AddListener((bool bSelect) =>
        {
            BulletinMgr.Instance().OnceNotice = bSelect;
        });

        Button btnClose = transform.Find("ButtonClose").GetComponent<Button>();
        btnClose.onClick.AddListener(() =>
        {
            SetEnable(false);
            BulletinMgr.Instance().GoNext();
        });
    }

    public void Bulletin(int nID)
    {
        Protobulletin proto = Singleton<ProtoManager>.instance.ProtoBulletinTable.get(nID);
        if (proto == null)
        {
            // Skip a missing table entry without showing anything, so the queue still advances.
            BulletinMgr.Instance().GoNext();
            return;
        }

        SetEnable(true);
        // Sync the toggle with the stored choice; if the value changes, its listener writes the
        // same value back.
        m_togOnce.isOn = BulletinMgr.Instance().OnceNotice;

        ResLoadMgr.Instance().LoadRes(proto.icon, BundleResType.BundleResType_Icon, (BundleRes br) =>
        {
            Texture2D tex = br.m_resObj as Texture2D;
            if (tex == null)
            {
                return;
            }
            // The sprite covers the whole texture with a centred pivot.
            m_imgBulletin.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        });
    }
}
