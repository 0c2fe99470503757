/*
 * Shows a reward panel built from the seven-land table. On the first enable it sorts the table
 * rows by key, uses the row with key 0 as the grand reward (its description text plus, for ids
 * above 20000, a loaded clothes model), and turns every other row into a LandRewardItem cloned
 * from a hidden template. Later enables only ask each item to refresh its state. While the panel
 * is enabled, Refresh is subscribed to SevenLandMgr's reward-state event, and disabling removes
 * it. Awake has to run before SetEnable, because it resolves the child transforms and the template
 * that Init relies on.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using System;

public class SevenLandPanel : UIPanel
{
    /// <summary>
    /// Set by Awake to the most recently awakened panel, so Instance returns null before any panel
    /// has awakened.
    /// </summary>
    static SevenLandPanel m_instance;

    Transform m_tfRewardParent;
    Text m_textReward;
    Button m_btnClose;
    Transform m_tfContainerParent;
    Transform m_tfTemp;
    Text m_textDate;

    /// <summary>
    /// Filled by Init, and Refresh walks this list, so every live item must be in it to be updated.
    /// </summary>
    private List<LandRewardItem> m_listItem = new List<LandRewardItem>(); 

    /// <summary>
    /// Makes Init run once per panel; after that, enabling goes through Refresh and the items are
    /// not rebuilt.
    /// </summary>
    private bool m_bInit = false;

    public static SevenLandPanel Instance()
    {
        return m_instance;
    }

    private void Awake()
    {
        m_instance = this;

        m_tfRewardParent = transform.Find("one/rewardbg");
        m_textReward = transform.Find("one/discribeBg/Text").GetComponent<Text>();
        m_tfContainerParent = transform.Find("one/Scroll View/Viewport/Content");
        m_tfTemp = m_tfContainerParent.Find("LandRewardItem");
        // The template stays hidden inside Content, and NewLandRewardItem activates each clone.
        m_tfTemp.gameObject.SetActive(false);
        m_textDate = transform.Find("one/Date/LabelTime").GetComponent<Text>();

        m_btnClose = transform.Find("one/ButtonClose").GetComponent<Button>();
        m_btnClose.onClick.AddListener(() =>
        {
            // Closing goes through SetEnable(false), which also unsubscribes Refresh from the
            // manager event.
            SetEnable(false);
        });
    }

    private void Init()
    {
        m_bInit = true;

        m_listItem.Clear();

        Dictionary<int, Protosevenland> dict = Singleton<ProtoManager>.instance.ProtoSevenLandTable.get();
        // The sorted pairs are copied into a new dictionary, and the loop below creates items in
        // the order it enumerates them.
        dict = dict.OrderBy(p => p.Key).ToDictionary(o => o.Key, o => o.Value);
        foreach (KeyValuePair<int, Protosevenland> pair in dict)
        {
            // Key 0 fills the top reward area instead of becoming a list item.
            if (pair.Key == 0)
            {
                SetTotalReward(pair.Value);
            }
            else
            {
                AddNewRewardItem(pair.Value);
            }
        }


        m_textDate.text = SevenLandMgr.Instance().GetActiveTimeStamp();
    }

    private void SetTotalReward(Protosevenland data)
    {
        // The id ranges pick the lookup table: 20005 goes to the clothes table, 15000 to the skin
        // table, and 9000 skips both. The id is narrowed to Int16 for the lookup.
        if(data.rewardid>20000)
        {
            Protoclothes clothesdata = Singleton<ProtoManager>.instance.ProtoClothesMrgTable.get((Int16)data.rewardid);
            if(clothesdata == null)
            {
                UnityEngine.Debug.LogError("get closthes error id is " + data.id);
                return;
            }
            
            // The model is attached later, in OnLoadClothes, once loading completes.
            ResLoadMgr.Instance().LoadRes(clothesdata.prefab, BundleResType.BundleResType_Prefab, OnLoadClothes);
        }
        else if(data.rewardid>10000)
        {
            // If the row is missing it logs and returns before the description is set; when it is
            // found, nothing is loaded here.
            Protoskin skindata = Singleton<ProtoManager>.instance.ProtoskinMgrTable.get((Int16)data.rewardid);
            if(skindata == null)
            {
                UnityEngine.Debug.LogError("get skin error id is " + data.id);
                return;
            }
        }
        else
        {
           
        }

        // The table stores line breaks as a backslash followed by n, and these become real
        // newlines before display.
        string content = data.content;
        content = content.Replace(@"\n", "\n");
        m_textReward.text = content;
    }

    private void AddNewRewardItem(Protosevenland data)
    {
        LandRewardItem item = NewLandRewardItem();
        item.SetData(data);

        m_listItem.Add(item);
    }


    private void OnLoadSkin(BundleRes br)
    {
        Texture2D textture = br.m_resObj as Texture2D;
        if (textture == null)
        {
            return;
        }
        // Builds a sprite that covers the whole texture, with a centred pivot.
        m_tfRewardParent.GetComponent<Image>().sprite = Sprite.Create(textture, new Rect(0, 0, textture.width, textture.height), new Vector2(0.5f, 0.5f));
        
    }

    void OnLoadClothes(BundleRes br)
    {
        if (br.m_resObj == null)
        {
            return;
        }

        // The model is parented under the reward background and reset to its origin, with a fixed
        // projection scale.
        GameObject obj = Instantiate(br.m_resObj as GameObject);
        obj.transform.SetParent(m_tfRewardParent);
        obj.transform.localScale = GameDefine.SCALE_PROJECTION_SEVENLAND;
        obj.transform.localPosition = Vector3.zero;
        GameDefine.SetObjsLayer(obj, GameDefine.OVERSHADOWS);
        UIDepth depth = obj.AddComponent<UIDepth>();
        depth.isUI = false;
        // One sorting order above the panel's own UIDepth, so the model draws over the panel; the
        // panel needs a UIDepth component.
        depth.order = transform.GetComponent<UIDepth>().order + 1;
    }

    /// <summary>
    /// The base state changes first; then either the one-time build or a state refresh runs, and
    /// the event subscription follows visibility.
    /// </summary>
    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);

        if (bEnable)
        {
            if (!m_bInit)
            {
                Init();
            }
            else
            {
                Refresh();
            }

            // Adding on each enable and removing on each disable keeps one handler attached while
            // the panel is visible.
            SevenLandMgr.Instance().m_eventLandRewardStateChange += Refresh;
        }
        else
        {
            SevenLandMgr.Instance().m_eventLandRewardStateChange -= Refresh;
        }
    }

    public void Refresh()
    {
        for (int i = 0; i < m_listItem.Count; ++i)
        {
            m_listItem[i].RefreshState();
        }
    }

    private LandRewardItem NewLandRewardItem()
    {
        // Clones the hidden template and activates it so it appears in the list.
        GameObject obj = Instantiate(m_tfTemp.gameObject);
        obj.gameObject.SetActive(true);
        // The scale is saved and restored because SetParent keeps the world scale, which can
        // change localScale under Content.
        Vector3 scale = obj.transform.localScale;
        obj.transform.SetParent(m_tfContainerParent);
        obj.transform.localScale = scale;
        // Returns the LandRewardItem on the clone, which is null if the template has none.
        LandRewardItem containerItem = obj.GetComponent<LandRewardItem>();

        m_listItem.Add(containerItem);

        return containerItem;
    }

}
