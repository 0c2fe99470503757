/*
 * Popup listing exchange records. Awake builds a fixed pool of six hidden rows from the template,
 * stacked from the top of the scroll content. SetEnable(true) asks FireHallMgr for the records.
 * When the data arrives, RefreshData shows one row per record, shows the no-data tip only when the
 * list is null, and resizes the content to fit. Row height comes from the template and drives both
 * the row positions and the content size.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class FireChangeRecordPanel : UIPanel 
{

    private static FireChangeRecordPanel m_instance;
    public static FireChangeRecordPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        m_textMoney = transform.Find("BackGround/SubTitle/Money").GetComponent<Text>();
        m_textChangeCode = transform.Find("BackGround/SubTitle/ExchangeCode").GetComponent<Text>();

        Button btnClose = transform.Find("BackGround/BtnClose").GetComponent<Button>();
        btnClose.onClick.AddListener(() => 
        {
            SetEnable(false);
        });

        m_tfNoneFlag = transform.Find("BackGround/NoneDataTip");

        m_tfParent = transform.Find("BackGround/ScrollView/Viewport/Content");
        m_tfRecordItem = m_tfParent.Find("RecordItem");
        // The template's height sets both the row spacing below and the content heights computed
        // here and in RefreshData.
        m_fItemHeight = m_tfRecordItem.GetComponent<RectTransform>().sizeDelta.y;

        RectTransform parentRect = m_tfParent.GetComponent<RectTransform>();
        Vector2 size = parentRect.sizeDelta;
        // Starts the content at full height for all six pooled rows.
        size.y = m_nRecordCount * m_fItemHeight;
        parentRect.sizeDelta = size;
        m_tfParent.localPosition = Vector3.zero;

        //根据固定数量创建模板
        for (int i = 0; i < m_nRecordCount; i++)
        {
            GameObject go = GameObject.Instantiate(m_tfRecordItem.gameObject);
            // Passing false keeps the clone's local values rather than its world position, so the
            // scale and position set next apply directly.
            go.transform.SetParent(m_tfParent, false);
            go.transform.localScale = Vector3.one;
            RectTransform tempRect = go.GetComponent<RectTransform>();
            tempRect.pivot = new Vector2(0.5f, 1.0f);
            // The top pivot makes y the row's top edge. Row i sits at -(height*i)-30; with an
            // 80-unit height the rows start at -30, -110 and -190.
            go.transform.localPosition = new Vector3(0, -1.0f * m_fItemHeight * i - 30, 0);
            go.SetActive(false);
            FireChangeItem item = go.AddComponent<FireChangeItem>();
            m_listFireChangeItems.Add(item);
        }


    }

    const int m_nRecordCount = 6;
    float m_fItemHeight = 0;
    private Transform m_tfParent = null;
    private Transform m_tfRecordItem = null;

    private Text m_textMoney;
    private Text m_textChangeCode;
    private Button m_btnClose;
    private Transform m_tfNoneFlag = null;

    List<FireChangeItem> m_listFireChangeItems = new List<FireChangeItem>();
    
    void Start()
    {
        GameDefine.UIScreenReset(transform);
    }


    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);
        if (bEnable)
        {
            // The template is hidden on every show so it never appears as an extra row.
            m_tfRecordItem.gameObject.SetActive(false);
            RequestFireChangeLog();
        }
    }

    //点击显示之后 立即向服务端发送 请求兑换历史记录
    void RequestFireChangeLog()
    {
        FireHallMgr.Instance().RequestFireChangeData();
    }

    //拿到数据之后 刷新界面
    public  void RefreshData( List<FireChangeRecord> listData)
    {
        // The tip shows only for a null list. An empty list hides the tip and shows no rows.
        m_tfNoneFlag.gameObject.SetActive(listData == null);
        int nDataCount = 0;
        for (int i = 0; i < m_listFireChangeItems.Count; i++)
            m_listFireChangeItems[i].gameObject.SetActive(false);

        if (listData != null)
        {
            nDataCount = listData.Count;
            for (int i = 0; i < listData.Count; i++)
            {
                m_listFireChangeItems[i].gameObject.SetActive(true);
                m_listFireChangeItems[i].RefreshData(listData[i]);
            }
        }

        RectTransform parentRect = m_tfParent.GetComponent<RectTransform>();
        Vector2 size = parentRect.sizeDelta;
        // Adds half a row of padding: 3 records at an 80-unit height give 280.
        size.y = (nDataCount + 0.5f) * m_fItemHeight;
        parentRect.sizeDelta = size;
        m_tfParent.localPosition = Vector3.zero;
    }
}
