/*
 * Head icon picker with two pages, icons and frames, listed from the head icon and head frame
 * tables. SetEnable(true) splits the current packed head id into icon and frame, shows the icon
 * page, and calls Refresh, which fills a pool of HeadContainer entries. Picking an entry stores
 * its id for the current page through OnSelectChange. OnOK checks the frame with CanUseFrame,
 * repacks both ids and sends them to the server.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 选择头像界面: 头像 / 头像框两页, 确定后设置头像; 也可拍照上传自定义头像
/// 头像ID: 后8位为头像, 前8位为头像框
/// </summary>
public class SelectHeadIconPanel : UIPanel
{
    private const int PAGE_ICON = 0;
    private const int PAGE_FRAME = 1;

    private static SelectHeadIconPanel m_instance;

    int m_nPage = PAGE_ICON;
    int m_nIconID = 0;
    int m_nFrameID = 0;

    List<Toggle> m_listTog = new List<Toggle>();
    Transform m_tfParent;
    ToggleGroup m_group;
    Object m_objHead;
    List<HeadContainer> m_listHead = new List<HeadContainer>();

    public static SelectHeadIconPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        string[] arrTog = new string[] { "Select/TgIcon", "Select/TgFrame" };
        for (int i = 0; i < arrTog.Length; i++)
        {
            Toggle tog = transform.Find(arrTog[i]).GetComponent<Toggle>();
            // A per-iteration copy is needed because a lambda capturing i would see its final
            // value, 2, on every toggle.
            int nPage = i;
            tog.onValueChanged.AddListener((bool bSelect) =>
            {
                // SetEnable sets m_nPage before turning the toggles on, so this check skips a
                // second Refresh there; deselect events are ignored.
                if (bSelect && m_nPage != nPage)
                {
                    m_nPage = nPage;
                    Refresh();
                }
            });
            m_listTog.Add(tog);
        }

        m_tfParent = transform.Find("Scroll View/Viewport/Content");
        m_group = m_tfParent.GetComponent<ToggleGroup>();
        m_objHead = Resources.Load("UI/HeadContainer");

        Button btnOK = transform.Find("ButtonOK").GetComponent<Button>();
        btnOK.onClick.AddListener(OnOK);

        Button btnPhoto = transform.Find("ButtonPhoto").GetComponent<Button>();
        btnPhoto.onClick.AddListener(() =>
        {
            PhotoLoadMgr.Instance().TakeHeadIcon();
            SetEnable(false);
        });

        Button btnClose = transform.Find("ButtonClose").GetComponent<Button>();
        btnClose.onClick.AddListener(() =>
        {
            SetEnable(false);
        });
    }

    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);
        if (bEnable)
        {
            short sHeadID = AccountInfoMgr.Instance().m_attr.sHeadIconID;
            // Split trace: 773 gives icon 773 & 255 = 5 and frame (773 >> 8) & 255 = 3. Masking
            // after the shift also handles a negative short: -14335 >> 8 is -56, and -56 & 255 is
            // 200.
            m_nIconID = sHeadID & 255;
            m_nFrameID = (sHeadID >> 8) & 255;
            m_nPage = PAGE_ICON;
            for (int i = 0; i < m_listTog.Count; i++)
            {
                m_listTog[i].isOn = (i == m_nPage);
            }
            Refresh();
        }
    }

    void Refresh()
    {
        List<int> listID = new List<int>();
        List<string> listSprite = new List<string>();
        if (m_nPage == PAGE_ICON)
        {
            foreach (KeyValuePair<int, Protoheadicon> kv in Singleton<ProtoManager>.instance.ProtoHeadIconTable.get())
            {
                listID.Add(kv.Key);
                listSprite.Add(kv.Value.sprite);
            }
        }
        else
        {
            foreach (KeyValuePair<int, Protoheadframe> kv in Singleton<ProtoManager>.instance.ProtoHeadFrameTable.get())
            {
                listID.Add(kv.Key);
                listSprite.Add(kv.Value.icon);
            }
        }

        int nSelect = m_nPage == PAGE_ICON ? m_nIconID : m_nFrameID;
        for (int i = 0; i < listID.Count; i++)
        {
            if (i >= m_listHead.Count)
            {
                // The pool grows to the longest list shown so far; entries past the current list
                // are disabled below.
                m_listHead.Add(NewHeadContainer());
            }
            HeadContainer head = m_listHead[i];
            head.SetEnable(true);
            head.SetData(listID[i], listSprite[i], i, m_nPage == PAGE_ICON ? 1 : 2);
            // Only the entry matching the stored id for this page is marked.
            head.SetSelect(listID[i] == nSelect);
        }
        for (int i = listID.Count; i < m_listHead.Count; i++)
        {
            m_listHead[i].SetEnable(false);
        }
    }

    HeadContainer NewHeadContainer()
    {
        GameObject go = Instantiate(m_objHead) as GameObject;
        go.transform.SetParent(m_tfParent);
        go.transform.localScale = Vector3.one;
        HeadContainer head = go.AddComponent<HeadContainer>();
        // A shared ToggleGroup keeps one entry selected at a time.
        head.SetGroup(m_group);
        head.m_eventSelectChange += OnSelectChange;
        return head;
    }

    void OnSelectChange(int nID, bool bSelect)
    {
        // Deselect events are ignored. Icon and frame ids are stored separately, so switching
        // pages keeps the other page's choice.
        if (!bSelect)
        {
            return;
        }
        if (m_nPage == PAGE_ICON)
        {
            m_nIconID = nID;
        }
        else
        {
            m_nFrameID = nID;
        }
    }

    //头像框是否可用: 月卡头像框需要开通相应的月卡
    bool CanUseFrame(int nFrameID)
    {
        Protoheadframe proto = Singleton<ProtoManager>.instance.ProtoHeadFrameTable.get(nFrameID);
        // A frame with no row, or with no chargeid list, is usable.
        if (proto == null || proto.chargeid == null || proto.chargeid.Count == 0)
        {
            return true;
        }
        int nState = AccountInfoMgr.Instance().MonthCardState;
        // Trace: chargeid [8] with MonthCardState 1 fails both checks and returns false; with
        // state 2 it passes.
        if (proto.chargeid.Contains(7) && nState >= 1)
        {
            return true;
        }
        if (proto.chargeid.Contains(8) && nState == 2)
        {
            return true;
        }
        return false;
    }

    void OnOK()
    {
        // Frame 0 skips the check.
        if (m_nFrameID != 0 && !CanUseFrame(m_nFrameID))
        {
            NoticeMgr.Instance().Notice("开通月卡后才能使用该头像框");
            return;
        }
        // Packs the frame into the high byte: frame 3 and icon 5 give (3 << 8) | 5 = 773, the
        // reverse of the split in SetEnable.
        ServerMsgMgr.Instance().RequetUpdateIcon((ushort)((m_nFrameID << 8) | m_nIconID));
        SetEnable(false);
    }
}
