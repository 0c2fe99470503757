/*
 * Drives a seven-step contribution reward panel. Init reads thresholds, labels and icons from the
 * friendly-reward table once, the first time the panel is enabled. SetData then lays out the
 * progress bar, the claimable and claimed markers and the ended state from server values, and
 * clicking a reached step sends a claim request. Separately, Start renders a skin preview through
 * a child camera into a RenderTexture shown by a RawImage. It picks the skin from the last reward
 * item Init recorded and loads the prefabs asynchronously.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class GiftActivityPanel : UIPanel
{
    /// <summary>
    /// Sizes all four per-step arrays. Awake looks up one BackImage/GiftBtns/Btn child per step, so
    /// the hierarchy must have that many.
    /// </summary>
    private static int m_nStepCount = 7;
    private static uint m_nMaxContribution = 10000; //最大贡献
    Button[] m_giftBtns = new Button[m_nStepCount];
    Transform[] m_giftTfHasGet = new Transform[m_nStepCount];
    Transform[] m_giftCanGet = new Transform[m_nStepCount];
    /// <summary>
    /// Contribution needed for each step, filled by Init from the table key equal to the step
    /// index. A step with no table row stays 0 and counts as reached; so do all steps before Init
    /// runs.
    /// </summary>
    uint[] m_nStepValue = new uint[m_nStepCount];

    /// <summary>
    /// Set by Awake and null until an Awake has run.
    /// </summary>
    private static GiftActivityPanel m_instance;
    private Transform m_activityEnd;
    private RectTransform m_fillRed;
    private RectTransform m_fillBack;
    Text m_textGiftNum;
    uint m_currentContribution;
    Slider m_slider;
    Text m_textEndTime;

    /// <summary>
    /// Item id of the last reward row for which Init found item data. ShowDynamicHalo turns it into
    /// the preview skin id, and it is still 0 if Init has not run by Start.
    /// </summary>
    int m_nLastId = 0;//用于动态光环

    Camera m_camera;
    RawImage m_rawImg;
    RenderTexture m_rt;
    Protoskin m_data;
    Transform m_tfCamreChild;

    bool m_bInit = false;



    public static GiftActivityPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        Button btnClose = transform.Find("BackImage/Close").GetComponent<Button>();
        btnClose.onClick.AddListener(Close);

        for (int i = 0; i < m_nStepCount; i++)
        {
            m_giftBtns[i] = transform.Find("BackImage/GiftBtns/Btn" + i.ToString() + "/icon").GetComponent<Button>();
            // A fresh copy per iteration. Each lambda captures its own nTemp, whereas capturing
            // the shared loop variable i would give every button the value it has after the loop,
            // 7.
            uint nTemp = (uint)i;
            m_giftBtns[i].onClick.AddListener(() => { OnClickGetGift(nTemp); });
            m_giftTfHasGet[i] = transform.Find("BackImage/GiftBtns/Btn" + i.ToString() + "/hasget");
            m_giftTfHasGet[i].gameObject.SetActive(false);
            m_giftCanGet[i] = transform.Find("BackImage/GiftBtns/Btn" + i.ToString() + "/canget");
            m_giftCanGet[i].gameObject.SetActive(false);
        }

        m_textGiftNum = transform.Find("BackImage/Gifticon/number").GetComponent<Text>();
        m_slider = transform.Find("BackImage/GiftSlider").GetComponent<Slider>();

        m_activityEnd = transform.Find("BackImage/ActivityOver");
        m_fillRed = transform.Find("BackImage/GiftSlider/FillArea/FillRed").GetComponent<RectTransform>();
        m_fillBack = transform.Find("BackImage/GiftSlider/FillArea/FillBack").GetComponent<RectTransform>();
        m_textEndTime = transform.Find("BackImage/endtime").GetComponent<Text>();

        m_camera = transform.FindChild("Camera").GetComponent<Camera>();
        m_rawImg = transform.FindChild("BackImage/HaloImage/MaskImage/RawImage").GetComponent<RawImage>();
    }

    void Start()
    {
        GameDefine.UIScreenReset(transform);
        ShowDynamicHalo();
    }

    void Update()
    {

    }

    void Close()
    {
        SetEnable(false);
    }

    void Init()
    {
        // One-time setup. Later enables reuse the labels, icons and thresholds read the first
        // time.
        if(m_bInit)
        {
            return;
        }

        Dictionary<int, Protofriendly_reward> dictData = Singleton<ProtoManager>.instance.ProtoFriendlyRewardTable.get();
        foreach(var item in dictData)
        {
            // Keys outside 0..6 are ignored, so extra table rows never index past the arrays.
            if (item.Key >= 0 && item.Key < m_giftBtns.Length)
            {
                Button btn = m_giftBtns[item.Key];
                Image img = m_giftBtns[item.Key].transform.GetComponent<Image>();
                Text text = m_giftBtns[item.Key].transform.Find("Text").GetComponent<Text>();
                text.text = item.Value.needvalue + "贡献";

                Protoitem itemData = ItemsMgr.Instance().GetItemData(item.Value.itemid);
                if(itemData != null)
                {
                    ResLoadMgr.Instance().LoadRes(itemData.icon, BundleResType.BundleResType_Icon, (BundleRes br) =>
                    {
                        Texture2D t2d = br.m_resObj as Texture2D;
                        if (t2d == null)
                        {
                            return;
                        }
                        img.sprite = Sprite.Create(t2d, new Rect(0, 0, t2d.width, t2d.height), new Vector2(0.5f, 0.5f));
                    });
                    // Overwritten for each row with item data, so it ends as the last such row in
                    // dictionary iteration order.
                    m_nLastId = item.Value.itemid;
                }

                m_nStepValue[item.Key] = (uint)item.Value.needvalue;
            }
        }

        m_bInit = true;
    }

    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);
        if (bEnable)
        {
            // Init runs right after base.SetEnable, so thresholds are in place before any SetData
            // that follows the enable.
            Init();
        }
    }

    public void SetContribution(uint nContribution)
    {
        m_currentContribution = nContribution;
        m_textGiftNum.text = m_currentContribution.ToString();

        // nNext becomes the first step whose threshold the contribution has not reached; a value
        // of 7 means every step is reached.
        int nNext = 0;
        float fSlider = 0;
        for (; nNext < m_nStepCount; nNext ++)
        {
            if (m_currentContribution < m_nStepValue[nNext])
            {
                break;
            }
        }

        if(nNext == m_nStepCount)
        {
            fSlider = 1f;
        }
        else if(nNext == 0)
        {
            // Inside the first segment. With step 0 at 100 and a contribution of 50, the bar reads
            // 1/7 * 0.5, about 0.071. Threshold 0 exceeds the contribution here, so the divisor is
            // never zero.
            float fStep = 1.0f / m_nStepCount * (nContribution / (float)m_nStepValue[0]);
            fSlider += fStep;
        }
        else
        {
            // Each of the seven segments takes an equal 1/7 of the bar, whatever the contribution
            // gap. With thresholds 100 and 300 and a contribution of 200, nNext is 1, giving 1/7
            // plus 1/7 * (100 / 200), about 0.214.
            fSlider = (float)nNext / (float)m_nStepCount;
            uint nLeftContribution = 0;
            uint nTotalCons = 0;
            if (nNext != 0)
            {
                nTotalCons = m_nStepValue[nNext - 1];
                nLeftContribution = m_currentContribution - m_nStepValue[nNext - 1];
            }
            else
            {
                nLeftContribution = m_currentContribution;
            }

            // The threshold at nNext exceeds the contribution, which is at least the previous
            // threshold. So the divisor is positive and the subtraction above cannot wrap.
            float fStep = 1.0f / m_nStepCount * (nLeftContribution / (float)(m_nStepValue[nNext] - m_nStepValue[nNext - 1]));
            fSlider += fStep;
        }

        fSlider = Mathf.Clamp01(fSlider);
        m_slider.value = fSlider;

        // Marks every reached step as claimable, including claimed ones. SetHasGet hides the
        // claimed ones afterwards, which is why SetData calls it second.
        for(int i = 0; i < m_nStepCount; i++)
        {
            m_giftCanGet[i].gameObject.SetActive(nContribution >= m_nStepValue[i]);
        }
    }

    /// <summary>
    /// Only turns markers on. Nothing else in this class hides a hasget marker after Awake.
    /// </summary>
    public void SetHasGet(List<uint> gets)
    {
        for(int i = 0; i < gets.Count; i++)
        {
            uint temp = gets[i];
            if (temp < m_nStepCount && temp >= 0)
            {
                m_giftCanGet[temp].gameObject.SetActive(false);
                m_giftTfHasGet[temp].gameObject.SetActive(true);
                // Moving the marker to the end of its parent's children makes it draw over the
                // button and the canget marker.
                m_giftTfHasGet[temp].SetAsLastSibling();
            }
        }
    }

    public void SetData(uint nContribution, List<uint> hasGet, ulong startTime, ulong endTime)
    {
        SetContribution(nContribution);
        SetHasGet(hasGet);
        m_textEndTime.text = GameDefine.GetDateTime(endTime);

        // Once server time passes the end, the slider fills with the FillBack rect and the ended
        // banner shows. Otherwise the FillRed rect is the fill and the banner is hidden.
        if(TimeSynchronization.ServerTimestamp > endTime)
        {
            m_fillRed.gameObject.SetActive(false);
            m_fillBack.gameObject.SetActive(true);
            m_slider.fillRect = m_fillBack;
            m_activityEnd.gameObject.SetActive(true);
        }
        else
        {
            m_fillRed.gameObject.SetActive(true);
            m_fillBack.gameObject.SetActive(false);
            m_slider.fillRect = m_fillRed;
            m_activityEnd.gameObject.SetActive(false);
        }
    }

    void OnClickGetGift(uint n)
    {
        // Checks only the cached contribution against the step threshold before sending the claim.
        if(m_currentContribution >= m_nStepValue[n])
        {
            ServerMsgMgr.Instance().SendGiftActivityGet(n);
        }
    }

    #region 光环显示
    void ShowDynamicHalo()
    {
        // The skin id is the reward item id modulo 10000.
        m_data = Singleton<ProtoManager>.instance.ProtoskinMgrTable.get(m_nLastId % 10000);
        // A 256x256 target with a 24-bit depth buffer. The camera draws into it and the RawImage
        // displays it.
        m_rt = new RenderTexture(256, 256, 24);
        m_camera.targetTexture = m_rt;
        m_rawImg.texture = m_rt;

        if (m_tfCamreChild != null)
        {
            GameObject.Destroy(m_tfCamreChild.gameObject);
            m_tfCamreChild = null;
        }

        // Runs after the old holder is queued for destruction and before the new one exists, so
        // the fresh Ball created below is not removed with the rest.
        ClearChildData();

        GameObject go = new GameObject("Ball");
        m_tfCamreChild = go.transform;
        m_tfCamreChild.SetParent(m_camera.transform);
        m_tfCamreChild.localPosition = Vector3.zero;
        m_tfCamreChild.localScale = GameDefine.SCALE_PROJECTION_BASEBALL;
        m_tfCamreChild.localRotation = Quaternion.identity;

        Protoskin protoDefault = null;
        Protoskin protoHalo = null;
        Protoskin protoTrail = null;

        var listUsed = AccountInfoMgr.Instance().GetAllUsedSkins();
        // A spore skin is previewed on its own. Any other type is combined with a base image.
        if(m_data.type == (int)eSkinType.eSkinType_Spore)
        {
            Protoskin protoSpore = Singleton<ProtoManager>.instance.ProtoskinMgrTable.get(m_data.id);
            ResLoadMgr.Instance().LoadRes(protoSpore.prefab, BundleResType.BundleResType_Prefab, OnLoadSpore);
        }
        else
        {
            switch((eSkinType)m_data.type)
            {
                case eSkinType.eSkinType_Halo:
                    protoHalo = Singleton<ProtoManager>.instance.ProtoskinMgrTable.get(m_data.id);
                    break;
                case eSkinType.eSkinType_Trail:
                    protoTrail = Singleton<ProtoManager>.instance.ProtoskinMgrTable.get(m_data.id);
                    break;
                case eSkinType.eSkinType_BaseImage:
                    protoDefault = Singleton<ProtoManager>.instance.ProtoskinMgrTable.get(m_data.id);
                    break;
                default:
                    break;
            }

            // If the reward skin is not itself a base image, the first base image among the
            // account's used skins is taken.
            for (int i = 0; i < listUsed.Count; i++)
            {
                Protoskin skin = Singleton<ProtoManager>.instance.ProtoskinMgrTable.get(listUsed[i]);
                if (skin == null)
                {
                    continue;
                }
                eSkinType eType = (eSkinType)skin.type;
                switch (eType)
                {
                    case eSkinType.eSkinType_BaseImage:
                        if (protoDefault == null)
                        {
                            protoDefault = Singleton<ProtoManager>.instance.ProtoskinMgrTable.get(skin.id);
                        }
                        break;
                    default:
                        break;
                }
            }

            if (protoDefault != null)
            {
                ResLoadMgr.Instance().LoadRes(protoDefault.prefab, BundleResType.BundleResType_Prefab, OnLoadSkin);
            }
            else
            {
                // Fallback base prefab for when neither the reward nor the used skins supply one.
                ResLoadMgr.Instance().LoadRes("default_01", BundleResType.BundleResType_Prefab, OnLoadSkin);
            }
            if (protoHalo != null)
            {
                ResLoadMgr.Instance().LoadRes(protoHalo.prefab, BundleResType.BundleResType_Prefab, OnLoadHalo);
            }
            if (protoTrail != null)
            {
                ResLoadMgr.Instance().LoadRes(protoTrail.prefab, BundleResType.BundleResType_Prefab, OnLoadTrail);
            }

        }
    }

    void ClearChildData()
    {
        // Walks from the last child down, destroying every child of the camera.
        for (int i = m_camera.transform.childCount; i > 0; i--)
        {
            GameObject.Destroy(m_camera.transform.GetChild(i - 1).gameObject);
        }
    }

    void OnLoadSpore(BundleRes br)
    {
        OnLoad(br, eSkinType.eSkinType_Spore);
    }

    void OnLoadSkin(BundleRes br)
    {
        OnLoad(br, eSkinType.eSkinType_BaseImage);
    }

    void OnLoadHalo(BundleRes br)
    {
        OnLoad(br, eSkinType.eSkinType_Halo);
    }

    void OnLoadTrail(BundleRes br)
    {
        OnLoad(br, eSkinType.eSkinType_Trail);
    }

    /// <summary>
    /// Shared load handler: instantiates the prefab under the current Ball holder and sizes it by
    /// skin type. A null result is dropped.
    /// </summary>
    void OnLoad(BundleRes br, eSkinType eType)
    {
        if (br.m_resObj == null)
        {
            return;
        }
        GameObject go = GameObject.Instantiate(br.m_resObj as GameObject);
        go.transform.SetParent(m_tfCamreChild);

        // SetParent keeps the world pose, so scale and position are reset below in local space.
        Vector3 scale = go.transform.localScale;
        switch (eType)
        {
            case eSkinType.eSkinType_Halo:
                scale = GameDefine.SCALE_PROJECTION_GUAGNGHUAN;
                break;
            case eSkinType.eSkinType_Spore:
                scale = GameDefine.SCALE_PROJECTION_BAOZI;
                break;
            case eSkinType.eSkinType_Trail:
                scale = GameDefine.SCALE_PROJECTION_TUOWEI;
                break;
            case eSkinType.eSkinType_BaseImage:
                // A base image that is itself the reward uses the WAIGUAN scale. One taken from
                // the used skins or the default uses the model scale.
                if(m_data.type == (int)eType)
                {
                    scale = GameDefine.SCALE_PROJECTION_WAIGUAN;
                }
                else
                {
                    scale = GameDefine.SCALE_PROJECTION_WAIGUAN_MODEL;
                }
                break;
            default:
                // Any other type logs an error and keeps the prefab's own scale.
                Debugger.LogError("Save error res type when load obj:" + m_data.name + " type is " + m_data.type);
                break;
        }

        go.transform.localScale = scale;
        go.transform.localPosition = Vector3.zero;

        GameDefine.SetObjsLayer(go, GameDefine.OVERSHADOWS);
    }
    #endregion
}
