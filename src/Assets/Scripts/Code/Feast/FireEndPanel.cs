/*
 * End-of-round result screen. SetData stores the survival time, remaining lives and reward list;
 * SetEnable(true) then runs Refresh, so SetData has to be called before the panel is shown.
 * Refresh shows a tip that depends on the room type, the time as mm:ss, the lives, up to six
 * reward slots, and a no-reward flag when the list is empty. The back button asks the server to
 * leave the room and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

//篝火结束结算界面逻辑
public class FireEndPanel : UIPanel
{

    static FireEndPanel m_instance;

    public static FireEndPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        m_textLiveTime = transform.Find("LiveTime").GetComponent<Text>();

        m_textLeft = transform.Find("Lifes").GetComponent<Text>();

        m_tfNoFlag = transform.Find("NoFlag");
        m_tfNoFlag.gameObject.SetActive(false);

        m_tfTipShengCun = transform.Find("TipShengCun");
        m_tfTipHongBao = transform.Find("TipHongBao");

        Button btnBack = transform.Find("ButtonBack").GetComponent<Button>();
        btnBack.onClick.AddListener(OnBack);

        for (int i = 0; i < ITEMNUM; i++)
        {
            Transform tf = transform.Find("RewardList/UIItem" + i);
            UIItem item = tf.gameObject.AddComponent<UIItem>();
            item.gameObject.SetActive(false);
            m_listItem.Add(item);
        }
    }


    private uint m_uLiveTime = 0;
    private ushort m_uLifes = 0;
    private List<ShowItem> m_listData = new List<ShowItem>();
    private List<UIItem> m_listItem = new List<UIItem>();
    private Text m_textLiveTime = null;
    private Text m_textLeft = null;
    private Transform m_tfNoFlag = null;
    private Transform m_tfTipShengCun = null;
    private Transform m_tfTipHongBao = null;
    private const uint ITEMNUM = 6;
    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);

        if (bEnable)
            Refresh();
    }

    public void SetData(uint uLiveTime, ushort uLifes, List<ShowItem> list)
    {
        m_uLiveTime = uLiveTime;
        m_uLifes = uLifes;
        m_listData.Clear();
        // The panel holds the caller's list itself, and Refresh reads it later.
        m_listData = list;
    }

    void Refresh()
    {
        m_tfTipHongBao.gameObject.SetActive(false);
        m_tfTipShengCun.gameObject.SetActive(false);
        // At most one tip is shown, and only for these two room types; any other type shows
        // neither.
        if (AccountInfoMgr.Instance().RoomType == (int)GameDefine.ROOMTYPE_HONGBAO)
        {
            m_tfTipHongBao.gameObject.SetActive(true);
            
        }
        else if (AccountInfoMgr.Instance().RoomType == (int)GameDefine.ROOMTYPE_SHENGCUN)
        {
            m_tfTipShengCun.gameObject.SetActive(true);
        }
        // Splits seconds for the mm:ss label; 125 seconds shows as 02:05.
        uint nMins = m_uLiveTime / 60;
        uint nSeconds = m_uLiveTime % 60;
        string strTime = string.Format("{0:d2}:{1:d2}", nMins, nSeconds);
        m_textLiveTime.text = strTime;
        m_textLeft.text = m_uLifes.ToString();

        for (int i = 0; i < ITEMNUM; i++)
        {
            // Slots past the list length are hidden, and rewards beyond the sixth are not shown.
            bool bEnable = i < m_listData.Count;

            m_listItem[i].gameObject.SetActive(bEnable);
            if (bEnable)
            {
                // Item data is looked up directly in ProtoItemTable by ID, not through ItemsMgr.
                Protoitem item = ProtoManager.instance.ProtoItemTable.get(m_listData[i].nID);
                m_listItem[i].SetItemData(m_listData[i].nNum, item);
            }
        }

        m_tfNoFlag.gameObject.SetActive(m_listData.Count <= 0);
    }

    void OnBack()
    {
        // The leave-room request is sent before the panel hides itself.
        ServerMsgMgr.Instance().RequestOutRoom();
        SetEnable(false);
    }
}
