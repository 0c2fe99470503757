/*
 * Plays a box-opening reward sequence. SetReward shows the panel, starts a burst effect and a
 * background image chosen by box type, and after 1.5 seconds reveals the scroll area and calls
 * Refresh. Refresh rebuilds the item grid and schedules each item to fly in and appear: the first
 * m_nShow items 0.3 seconds apart and the rest 0.1 seconds apart, where m_nShow counts items of
 * quality 2 or more. After that it calls DoChange on every item. m_bIsBusy blocks closing by click
 * until that last step runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;


public class ShowBoxRewardPanel : UIPanel, IPointerClickHandler 
{
    private static ShowBoxRewardPanel m_instance;

    /// <summary>
    /// Indexed by box type minus one, like m_arrayImg, so both arrays need one entry per type.
    /// </summary>
    private int[] m_arrayEffectID = new int[] { 3015, 3016, 3017, 3018, 3019 };  // 有适配好坏的特效
    private string[] m_arrayImg = new string[] { "image_52b", "image_53b", "image_54b", "image_55b", "image_52b" };  //背景逻辑图 两个哈比的图名称相同

    private Transform m_tfBg;
    private Transform m_tfParent;
    private Object m_objItem;
    private Transform m_tfTitle;
    private Image m_img;

    /// <summary>
    /// ID returned by UIEffectMgr for the burst effect, kept so OnDisable can delete it.
    /// </summary>
    private ulong m_uEffectID;
    private bool m_bIsBusy;

    /// <summary>
    /// Count of shown items of quality 2 or higher; Refresh uses it to split the reveal timing.
    /// </summary>
    private int m_nShow;
    /// <summary>
    /// Public, so Unity serializes these fields and values set in the inspector override these
    /// defaults.
    /// </summary>
    public float ITEM_WITH = 250.0f;
    public float ITEM_HEIGHT = 250.0f;
    public int COLUME_NUM = 8;
    private List<UIItem> m_listCurShowItem = new List<UIItem>();

    public static ShowBoxRewardPanel Instance()
    {
        return m_instance;
    }

    private void Awake()
    {
        m_instance = this;    
        m_tfBg = transform.FindChild("Scroll View");
        m_tfParent = transform.FindChild("Scroll View/Viewport/Content");
        m_objItem = Resources.Load("UI/UIItem");
        m_tfTitle = transform.Find("Title");
        m_img = transform.Find("Image").GetComponent<Image>();
    }

    /// <summary>
    /// Every show or hide resets the busy flag and hides the title and background image, so each
    /// reward starts with them hidden.
    /// </summary>
    public override void SetEnable(bool bEnable)
    {
        m_bIsBusy = false;
        m_tfTitle.gameObject.SetActive(false);
        m_img.gameObject.SetActive(false);
        base.SetEnable(bEnable);
    }

    private void OnEnable()
    {

    }
    /// <summary>
    /// Removes the burst effect when the panel is deactivated.
    /// </summary>
    private void OnDisable()
    {
        UIEffectMgr.Instance().DelEffect(m_uEffectID);
    }

    /// <summary>
    /// uType must be 1 to 5: it indexes five-entry arrays at uType - 1, and 0 gives index -1.
    /// </summary>
    public void SetReward(ushort uType, List<ShowItem> dicData)
    {
        SetEnable(true);

        //packing shangsehsi 初始不显示武器箱子
        m_tfBg.gameObject.SetActive(false);
        m_tfParent.gameObject.SetActive(false);

        int nEffectID = m_arrayEffectID[uType - 1];
        // Set after SetEnable, which resets it, so clicks stay blocked until Refresh's final
        // timers run.
        m_bIsBusy = true;

        string strImgName = m_arrayImg[uType - 1];

        // The background image arrives asynchronously and is shown only if the loaded object is a
        // Texture2D.
        ResLoadMgr.Instance().LoadRes(strImgName, BundleResType.BundleResType_Icon,
            (BundleRes br) =>
            {
                Texture2D tex = br.m_resObj as Texture2D;
                if (tex != null)
                {
                    Sprite s = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                    m_img.sprite = s;
                    m_img.gameObject.SetActive(true);
                }
            }
        );

        //特效爆碎
        m_uEffectID = UIEffectMgr.Instance().AddEffect(nEffectID, transform, Vector3.one, Vector3.zero, ()=>{});

        //整体先爆炸 延迟相关时间再展现出来
        Timer.Instance().AddTimer(1.5f, false,
            ()=>{
                m_tfBg.gameObject.SetActive(true);
                m_tfParent.gameObject.SetActive(true);
                Refresh(dicData);   //分布道具
            }
        ,eTimerType.eTimerType_InHall);   
    }

    private UIItem NewUIItem()
    {
        GameObject objBorn = Instantiate(m_objItem as GameObject);
        UIItem uiItem = objBorn.AddComponent<UIItem>();
        uiItem.transform.localScale = Vector3.one;

        return uiItem;
    }

    private void Refresh(List<ShowItem> listData)
    {
        if(listData == null)
        {
            return;
        }

        // Destroys every previous item, so the list starts empty and each entry gets a new UIItem.
        ClearItemArea();

        int nIndex = 0;
        m_nShow = 0;
        foreach(var iter in listData)
        {
            // Entries with a zero or negative count are skipped without taking a grid slot.
            if (iter.nNum <= 0)
                continue;
            Protoitem infoItem = null;
            // IDs below 10000 are looked up as ordinary items; 10000 and above are looked up by
            // skin ID.
            if (iter.nID < 10000)
            {
                infoItem = ItemsMgr.Instance().GetItemData(iter.nID);
            }
            else
            {
                infoItem = ItemsMgr.Instance().GetVirtulItemWithSkinID(iter.nID);
            }
            if(infoItem == null)
            {
                Debugger.LogError("boxreward get item is null with id = " + iter.nID);
                continue;
            }

            //显示
            if (infoItem.quality >= 2)
            {
                m_nShow++;
            }

            if (nIndex < m_listCurShowItem.Count)
            {
                m_listCurShowItem[nIndex].SetItemData(iter.nNum, infoItem);
            }
            else
            {
                UIItem uiItem = NewUIItem();
                uiItem.transform.SetParent(m_tfParent);
                uiItem.transform.localScale = Vector3.one;

                // Grid slot from the index: column nIndex % COLUME_NUM and row nIndex / COLUME_NUM
                // going downward; with the defaults, index 9 lands at (250, -250).
                uiItem.transform.localPosition = new Vector3(nIndex % COLUME_NUM* ITEM_WITH,-1*(nIndex/ COLUME_NUM)* ITEM_HEIGHT,0.0f);  //这个位置需要注意
                uiItem.SetItemData(iter.nNum, infoItem);

                m_listCurShowItem.Add(uiItem);
                // Items start hidden, and the fly-in callback activates them.
                m_listCurShowItem[nIndex].gameObject.SetActive(false);          //开始先不显示
            }

            m_listCurShowItem[nIndex].SetExchange(iter.bExchange, iter.nMoney, iter.nMoneyType);

            nIndex++;
        }

        if (m_listCurShowItem.Count > 0)
            m_listCurShowItem[0].SetSelect(true);


        RectTransform rtSr = m_tfParent.GetComponent<RectTransform>();
        Vector2 vecSr = rtSr.sizeDelta;

        // Rows are rounded up, e.g. 10 entries over 8 columns give 2 rows and a content height of
        // 500; the count uses listData.Count, including skipped entries.
        int nCnt = (listData.Count / COLUME_NUM) + (((listData.Count % COLUME_NUM) == 0) ? 0 : 1);//行数
        vecSr.y = nCnt * ITEM_HEIGHT;
        rtSr.sizeDelta = vecSr;

        // Resets the content to its origin so the grid is shown from the top.
        m_tfParent.localPosition = Vector3.zero;

        float fTotalTimer=0;          //最后一件物品开始显示的时间
        for (int i = 0; i < m_listCurShowItem.Count; i++)
        {
            Transform tfMoveTarget = m_listCurShowItem[i].transform;
            float fTimer = 0;
            // Delays go by index: with m_nShow 2 and five items, the items start at 0, 0.3, 0.6,
            // 0.7 and 0.8 seconds.
            if (i < m_nShow)            
            {
                fTimer = 0.3f * i;
            }
            else
            {
                fTimer = 0.3f*m_nShow+(i-m_nShow)*0.1f;
            }     

            // Ends as the delay of the last item, 0.8 in that example.
            fTotalTimer = fTimer;
            Timer.Instance().AddTimer(fTimer, false,
            () =>{
                    // MoveEffect gets effect 5001, the content transform, position (900, -700) and
                    // the item as target; its callback activates and highlights the item. The null
                    // check skips items destroyed meanwhile, which Unity reports as null.
                    UIEffectMgr.Instance().MoveEffect(5001, m_tfParent, new Vector3(900.0f,-700.0f,0.0f), 
                                                        Vector3.one, 
                                                        ()=>{
                                                                if (tfMoveTarget != null)
                                                                {
                                                                    tfMoveTarget.gameObject.SetActive(true);
                                                                    UIItem uiItem = tfMoveTarget.GetComponent<UIItem>();
                                                                    uiItem.Prominent();
                                                                
                                                                }
                                                            }, 
                                                        tfMoveTarget);
                },eTimerType.eTimerType_InHall
            );
        }

        for (int i = 0; i < m_listCurShowItem.Count; i++) //真正的结束时间，等到最后一件物品飞行时间
        {
            // Copies the loop index so each callback keeps its own value instead of sharing i.
            int nListIndex = i;
            // Each timer fires 2 seconds after the last start, 2.8 seconds in that example. It
            // clears the busy flag and calls DoChange on its item, and the bounds check covers a
            // list that has shrunk meanwhile.
            Timer.Instance().AddTimer(fTotalTimer+2f, false,
            () =>
            {
                m_bIsBusy = false;
                if (nListIndex < m_listCurShowItem.Count)
                {
                    Transform tfMoveTarget = m_listCurShowItem[nListIndex].transform;
                    UIItem uiItem = tfMoveTarget.GetComponent<UIItem>();
                    uiItem.DoChange();
                }

             }, eTimerType.eTimerType_InHall
            );
        }

    }

    private void ClearItemArea()
    {
        if (m_listCurShowItem.Count > 0)
        {
            for (int i = 0; i < m_listCurShowItem.Count; ++i)
            {
                m_listCurShowItem[i].SetSelect(false);
                Destroy(m_listCurShowItem[i].gameObject);
            }
        }
        m_listCurShowItem.Clear();
    }



    public void OnPointerClick(PointerEventData eventData)
    {
        // Clicks are ignored until the reveal finishes.
        if (m_bIsBusy)
        {
            return;
        }
        // Closes only when the event has no last-pressed object.
        if (eventData.lastPress == null)
        {
            SetEnable(false);
        }
    }
}
