/*
 * A Unity UI panel that previews one skin record and offers buy, use, unuse, evolve and synthesize
 * actions for it. SetData stores the record and calls RefreshData, which rebuilds a preview object
 * under a camera that renders into a RawImage. RefreshData loads prefabs asynchronously through
 * ResLoadMgr callbacks that all funnel into OnLoad, then picks the action layout from ownership,
 * evolution, synthesis and sale state. Button handlers send requests through ServerMsgMgr and
 * share m_bIsBusy, which blocks them while an evolution effect plays. RefreshData does nothing
 * while the object is inactive, so SetEnable(true) must come before SetData; SetEnable also keeps
 * OnAddPifu subscribed to the add-skin event only while the panel is shown.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ChildPifuPanel : MonoBehaviour {
    /// <summary>
    /// Assigned in Awake, so Instance() returns null until the panel's object has been awakened.
    /// </summary>
    private static ChildPifuPanel m_instance;
    private Camera m_camera;
    private RawImage m_rawImg;
    /// <summary>
    /// The skin being shown; replaced by SetData, or by OnAddPifu when the next evolution stage is
    /// granted. It starts as an empty record, so handlers have a non-null value before SetData
    /// runs.
    /// </summary>
    private Protoskin m_data = new Protoskin();
    private RenderTexture m_rt;
    /// <summary>
    /// Root of the current preview; every loaded prefab is parented under it, and RefreshData
    /// destroys and recreates it each time.
    /// </summary>
    private Transform m_tfCamreChild;
    private Text m_textName;
    private Text m_textLevel;
    private Transform m_tfTypeNotBuy;
    private Transform m_tfTypeBuy;
    private Transform m_tfTypeEvolution;
    private Transform m_tfOutPrint;
    private Text m_textOutDescribe;
    private Button m_btnBuy;
    private Text m_textPrice;
    private Transform m_tfMoney1;
    private Transform m_tfMoney2;
    private Transform m_tfMoney3;
    private Button m_btnSyn;
    private Button m_btnUp;
    private Button m_btnUnuseEvo;
    private Button m_btnUseEvo;
    private Button m_btnUseBuy;
    private Button m_btnUnuseBuy;
    private Button m_btnYanJing;
    private Transform m_tfNeedItem;
    private Transform m_tfNeedMoney;
    private Text m_textProgress;
    private Image m_imgProgressFilled;
    private Image m_imgEvolutionNeed;
    private Text m_textNeedMoney;
    /// <summary>
    /// Set by OnAddPifu while an evolution effect plays and cleared by the effect callback or by
    /// SetEnable; each action handler returns at once while it is true.
    /// </summary>
    private bool m_bIsBusy;//当前锁定状态 购买 进化 等		
    private int m_nLastGameIns;
    /// <summary>
    /// Id of the pending emoji replay timer; 0 means none is pending.
    /// </summary>
    private int m_nTimerID;
    
    public static ChildPifuPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        // These unguarded lookups throw a NullReferenceException if a child is missing from the
        // hierarchy.
        m_camera = transform.FindChild("Camera").GetComponent<Camera>();
        m_rawImg = transform.FindChild("RawImagebg/Image/RawImage").GetComponent<RawImage>();
        
        // The preview image is itself a button that opens ImageShowPanel with the evolution
        // chain's levels; it does nothing when the skin has no evolution info.
        Button showall = transform.FindChild("RawImagebg/Image").GetComponent<Button>();
        showall.onClick.AddListener(() =>
        {
            Protoevolution evo = EvolutionMgr.Instance().GetEvolutionInfo(m_data.id);
            if (evo == null)
                return;
            ImageShowPanel.Instance().SetEnable(true);
            ImageShowPanel.Instance().SetImageShow(evo.levels);
        });
        // 256x256 colour target with a 24-bit depth buffer; the camera draws into it and the
        // RawImage displays it, which puts the 3D preview inside the UI.
        m_rt = new RenderTexture(256, 256, 24);//创建RenderTexture
        m_camera.targetTexture = m_rt;
        m_rawImg.texture = m_rt;

        Button btnClose = transform.FindChild("ButtonClose").GetComponent<Button>();
        btnClose.onClick.AddListener(() =>
        {
            SetEnable(false);
        });

        m_textName = transform.FindChild("Name").GetComponent<Text>();

        // Each container lookup is guarded; if a container is missing its buttons stay null, and
        // the Refresh methods that touch it would throw.
        m_tfTypeNotBuy = transform.FindChild("TypeNotBuyContainer");
        if (m_tfTypeNotBuy != null)
        {
            m_btnBuy = m_tfTypeNotBuy.Find("Buy").GetComponent<Button>();
            m_btnBuy.onClick.AddListener(OnBuy);
            m_textPrice = m_btnBuy.transform.Find("Price").GetComponent<Text>();
            m_tfMoney1 = m_btnBuy.transform.Find("Image1");
            m_tfMoney2 = m_btnBuy.transform.Find("Image2");
            m_tfMoney3 = m_btnBuy.transform.Find("Image3");
        }

        m_tfTypeBuy = transform.FindChild("TypeBuyContainer");
        if (m_tfTypeBuy != null)
        {
            m_btnUseBuy = m_tfTypeBuy.FindChild("ButtonUse").GetComponent<Button>();
            m_btnUseBuy.onClick.AddListener(OnUse);
            m_btnUnuseBuy = m_tfTypeBuy.FindChild("ButtonUnUse").GetComponent<Button>();
            m_btnUnuseBuy.onClick.AddListener(UnUse);
        }

        m_tfOutPrint = transform.Find("TypeOutPrintContainer");
        if (m_tfOutPrint != null)
        {
            m_textOutDescribe = m_tfOutPrint.Find("Text").GetComponent<Text>();
        }

        // The lookup string ends with a space, so the scene object's name must end with the same
        // space for the evolution controls to be wired.
        m_tfTypeEvolution = transform.FindChild("TypeEvolutionContainer ");
        if (m_tfTypeEvolution != null)
        {
            m_btnUseEvo = m_tfTypeEvolution.FindChild("ButtonUse").GetComponent<Button>();
            m_btnUseEvo.onClick.AddListener(OnUse);
            m_btnUnuseEvo = m_tfTypeEvolution.FindChild("ButtonUnUse").GetComponent<Button>();
            m_btnUnuseEvo.onClick.AddListener(UnUse);
            m_btnUp = m_tfTypeEvolution.FindChild("ButtonUP").GetComponent<Button>();
            m_btnUp.onClick.AddListener(EvolutionSkin);
            m_btnSyn = m_tfTypeEvolution.FindChild("ButtonSynthesis").GetComponent<Button>();
            m_btnSyn.onClick.AddListener(SynthesisSkin);
            m_tfNeedItem = m_tfTypeEvolution.Find("NeedItem");
            // These progress and icon widgets are shared by RefreshEvolution and RefreshSynthesis,
            // which both write them.
            m_imgProgressFilled = m_tfTypeEvolution.FindChild("NeedItem/Progress/Filled").GetComponent<Image>();
            m_textProgress = m_tfTypeEvolution.FindChild("NeedItem/Progress/Text").GetComponent<Text>();
            m_imgEvolutionNeed = m_tfTypeEvolution.FindChild("NeedItem/ItemIcon").GetComponent<Image>();
            m_tfNeedMoney = m_tfTypeEvolution.Find("NeedMoney");
            m_textNeedMoney = m_tfNeedMoney.Find("MoneyNum").GetComponent<Text>();
            m_btnYanJing = m_tfTypeEvolution.FindChild("yanjing").GetComponent<Button>();
            // Same behaviour as clicking the preview image.
            m_btnYanJing.onClick.AddListener(() =>
            {
                Protoevolution evo = EvolutionMgr.Instance().GetEvolutionInfo(m_data.id);
                if (evo == null)
                    return;
                ImageShowPanel.Instance().SetEnable(true);
                ImageShowPanel.Instance().SetImageShow(evo.levels);
            });
        }
    }
    void Start()
    {
        GameDefine.UIScreenReset(transform);
    }
    /// <summary>
    /// 购买
    /// </summary>
    private void OnBuy()
    {
        // The price starts at the base price. A valid mall discount replaces it; for example, base
        // 100 with a discounted product.money of 80 checks the balance against 80 and later buys
        // through BuyMallSkin.
        if (m_bIsBusy)
            return;

        bool bDiscount = false;//折扣

        int nPrice = m_data.price;//物品价格
        int nMallID = MallMgr.Instance().GetMallIDWithItemID(m_data.id);

        if (MallMgr.Instance().IsDiscountValued(nMallID))
        {
            bDiscount = true;
            SaleProduct product = MallMgr.Instance().GetSaleProduct(nMallID);
            nPrice = product.money;
        }

        // A limited-sale skin can only be bought inside its valid window, and is then routed
        // through the mall purchase like a discounted one.
        if (m_data.limitsale != 0)
        {
            bool bValue = MallMgr.Instance().IsTimeLimitAndValued(nMallID);
            if (!bValue)
            {
                NoticeMgr.Instance().Notice(7006);
                return;
            }
            else
                bDiscount = true;
        }

        // moneytype selects the balance to check: 1 Money, 2 Gold, 3 Token; any other value skips
        // the balance check.
        if (m_data.moneytype == 1)
        {
            if (AccountInfoMgr.Instance().Money < nPrice)
            {
                NoticeMgr.Instance().Notice(103);
                return;
            }
        }
        else if (m_data.moneytype == 2)
        {
            if (AccountInfoMgr.Instance().Gold < nPrice)
            {
                NoticeMgr.Instance().Notice(102);
                return;
            }
        }
        else if (m_data.moneytype == 3)
        {
            if (AccountInfoMgr.Instance().Token < nPrice)
            {
                NoticeMgr.Instance().Notice(104);
                return;
            }
        }

        // Nothing is sent until the player confirms; the callback uses the bDiscount and nMallID
        // computed above and reads m_data at confirm time.
        SurePanel.Instance().SetInfo(7002, new SurePanel.CallBack(() =>
        {
            if (bDiscount)
            {
                ServerMsgMgr.Instance().BuyMallSkin(nMallID);
            }
            else
            {
                if (m_data.moneytype == 2)
                {
                    // For non-discounted Gold purchases, the item id, type, quantity "1", money
                    // type and a label are also passed to ThirdInterFace before the server
                    // request.
                    ThirdInterFace.Instance().PurChase(m_data.id + "", "" + m_data.type, "1", "" + m_data.moneytype, "钻石");
                }
                ServerMsgMgr.Instance().RequestBuySkin(m_data.id);
            }
        }));
        SurePanel.Instance().SetEnable(true);
    }
    /// <summary>
    /// 使用
    /// </summary>
    private void OnUse()
    {
        if (m_bIsBusy)
            return;

        // Prefers the permanent skin id; if it is not owned, falls back to time_skinid, and stops
        // with a notice if neither is owned. The panel closes right after sending, without waiting
        // for a reply.
        int nId = m_data.id;
        if (!AccountInfoMgr.Instance().IsHasSkin(m_data.id))
        {
            nId = m_data.time_skinid;
            if (!AccountInfoMgr.Instance().IsHasSkin(nId))
            {
                NoticeMgr.Instance().Notice(4001);
                return;
            }            
        }
        //使用本机皮肤
        if (m_data.type == (int)eSkinType.eSkinTyp_Emoji)
        {
            ServerMsgMgr.Instance().EquipEmojis(nId, true);
        }
        else
        {
            ServerMsgMgr.Instance().RequestUseSkin(nId, true);
        }

        SetEnable(false);
    }
    /// <summary>
    /// 取消使用
    /// </summary>
    private void UnUse()
    {
        if (m_bIsBusy)
            return;

        // Resolves the id the same way as OnUse and sends the same requests with false to unequip.
        int nId = m_data.id;
        if (!AccountInfoMgr.Instance().IsHasSkin(m_data.id))
        {
            nId = m_data.time_skinid;
            if (!AccountInfoMgr.Instance().IsHasSkin(nId))
            {
                NoticeMgr.Instance().Notice(4001);
                return;
            }
        }

        if(m_data.type == (int)eSkinType.eSkinTyp_Emoji)
        {
            ServerMsgMgr.Instance().EquipEmojis(nId, false);
        }
        else
        {
            ServerMsgMgr.Instance().RequestUseSkin(nId, false);
        }        

        SetEnable(false);
    }
    /// <summary>
    /// 进化
    /// </summary>
    private void EvolutionSkin()
    {
        if (m_bIsBusy)
            return;

        // Only acts when evolution info exists. It checks Money against costmoney first, then
        // refuses a tid below zero, which RefreshEvolution shows as MAX for -1; item counts are
        // not checked here.
        Protoevolution evo = EvolutionMgr.Instance().GetEvolutionInfo(m_data.id);
        if (evo != null)
        {
            if ((int)AccountInfoMgr.Instance().Money < evo.costmoney)
            {
                NoticeMgr.Instance().Notice(103);
                return;
            }
            if (evo.tid < 0)
            {
                NoticeMgr.Instance().Notice(7001);
                return;
            }
            ServerMsgMgr.Instance().Evolution(m_data.id);
        }        
    }
    /// <summary>
    /// 合成
    /// </summary>
    private void SynthesisSkin()
    {
        if (m_bIsBusy)
            return;

        // Sends the request with no local check of materials or ownership.
        ServerMsgMgr.Instance().Synthesis(m_data.id);
    }
    /// <summary>
    /// 显示、隐藏
    /// </summary>
    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);
        // Each true call adds one subscription and each false call removes one, so repeated true
        // calls make OnAddPifu run once per subscription.
        m_bIsBusy = false;

        if (bEnable)
        {
            AccountInfoMgr.Instance().m_eventAddSkin += OnAddPifu;
        }
        else
        {
            AccountInfoMgr.Instance().m_eventAddSkin -= OnAddPifu;
        }
    }

    /// <summary>
    /// Called with the id of each newly added skin while the panel is shown.
    /// </summary>
    private void OnAddPifu(ushort uID)
    {
        if (m_data == null)
            return;

        // For a skin in an evolution chain, actions stay locked until effect 3011 finishes. The
        // callback then refreshes if the added id is the shown skin, or switches to the next
        // stage. For example, showing id 10 whose next id is 11, adding 11 makes m_data record 11
        // and rebuilds the preview.
        if (EvolutionMgr.Instance().Has(m_data.id))
        {
            m_bIsBusy = true;
            UIEffectMgr.Instance().AddEffect(3011, transform, Vector3.one, Vector3.zero, () =>
            {
                m_bIsBusy = false;

                if (m_data.id == uID)
                {
                    RefreshData();
                }
                if (EvolutionMgr.Instance().GetNextID(m_data.id) == uID)
                {
                    // The table is keyed by short here, so the ushort id is cast before lookup.
                    Protoskin protoskin = Singleton<ProtoManager>.instance.ProtoskinMgrTable.get((short)uID);
                    m_data = protoskin;

                    RefreshData();
                }
            });
        }
        else
        {
            // Outside an evolution chain, only the shown skin's own arrival matters;
            // non-synthesized skins get notice 4002 before the refresh.
            if (m_data.id == uID)
            {
                if (!SynthesisMgr.Instance().Has(uID))
                {
                    NoticeMgr.Instance().Notice(4002);
                }
                RefreshData();
            }
        }
    }
    /// <summary>
    /// 清除孩子
    /// </summary>
    private void ClearChildData()
    {
        // Walks from the last child down, so indexes stay valid while children are destroyed;
        // Destroy itself takes effect at the end of the frame.
        for (int i = m_camera.transform.childCount; i > 0; --i)
        {
            Destroy(m_camera.transform.GetChild(i - 1).gameObject);
        }
    }
    /// <summary>
    /// 设置数据
    /// </summary>
    public void SetData(Protoskin ptData)
    {
        // Has no visible effect while the panel is inactive, because RefreshData returns early;
        // the stored record is still kept.
        m_data = ptData;
        RefreshData();
    }
    /// <summary>
    /// 刷新数据
    /// </summary>
    private void RefreshData()
    {
        if (!gameObject.activeSelf)
            return;

        // The old preview root and every other camera child are removed, then a fresh root is
        // created at the camera origin with the base projection scale.
        if (m_tfCamreChild != null)
        {//保存上一个图片
            Destroy(m_tfCamreChild.gameObject);
            m_tfCamreChild = null;
        }
        ClearChildData();

        //装载播放对象
        GameObject cameraObj = new GameObject("Ball");
        m_tfCamreChild = cameraObj.transform;
        m_tfCamreChild.SetParent(m_camera.transform);
        m_tfCamreChild.localPosition = Vector3.zero;
        m_tfCamreChild.localScale = GameDefine.SCALE_PROJECTION_BASEBALL;
        m_tfCamreChild.localRotation = Quaternion.identity;
        m_nLastGameIns = cameraObj.GetInstanceID();

        //自己穿戴
        Protoskin ptSkinSelfUse = null;//外观
        Protoskin ptSkinSelfImage = null;//光环
        Protoskin ptSkinSelfTrail = null;//拖尾
        Protoskin ptSkinCommonUse = null;//表情
        // Ids of the skins the player currently has equipped.
        List<int> skins = AccountInfoMgr.Instance().GetAllUsedSkins();

        // A spore skin loads only its own prefab, with no base model under it.
        if (m_data.type == (int)eSkinType.eSkinType_Spore)//孢子
        {
            Protoskin protoskin = Singleton<ProtoManager>.instance.ProtoskinMgrTable.get(m_data.id);
            ResLoadMgr.Instance().LoadRes(protoskin.prefab, BundleResType.BundleResType_Prefab, OnLoadSpore);
        }
        else
        {
            // The shown skin's type fills one slot. The equipped list can then fill only the
            // base-appearance slot, and only if it is still empty, so a halo, trail or emoji
            // previews on the player's equipped appearance.
            if (m_data.type == (int)eSkinType.eSkinType_Halo)//光环
            {
                ptSkinSelfImage = Singleton<ProtoManager>.instance.ProtoskinMgrTable.get(m_data.id);
            }
            else if (m_data.type == (int)eSkinType.eSkinType_Trail)//拖尾
            {
                ptSkinSelfTrail = Singleton<ProtoManager>.instance.ProtoskinMgrTable.get(m_data.id);
            }
            else if (m_data.type == (int)eSkinType.eSkinType_BaseImage)//外观
            {
                ptSkinSelfUse = Singleton<ProtoManager>.instance.ProtoskinMgrTable.get(m_data.id);
            }
            else if (m_data.type == (int)eSkinType.eSkinTyp_Emoji)//表情
            {
                ptSkinCommonUse = Singleton<ProtoManager>.instance.ProtoskinMgrTable.get(m_data.id);
            }

            // Equipped halos, trails and emojis are ignored; only the first equipped base-image
            // skin is used.
            for (int i = 0; i < skins.Count; i++)
            {
                Protoskin ptSkin = Singleton<ProtoManager>.instance.ProtoskinMgrTable.get(skins[i]);
                if (ptSkin == null)
                    continue;
                eSkinType eType = (eSkinType)ptSkin.type;
                if (eType == eSkinType.eSkinType_BaseImage)
                {
                    if (ptSkinSelfUse == null)
                    {
                        ptSkinSelfUse = Singleton<ProtoManager>.instance.ProtoskinMgrTable.get(ptSkin.id);
                    }
                    continue;
                }
            }

            //装载模型
            if (ptSkinSelfUse == null)
            {
                // With no base appearance shown or equipped, the preview falls back to the
                // "default_01" prefab.
                ResLoadMgr.Instance().LoadRes("default_01", BundleResType.BundleResType_Prefab, OnLoadSkin);
            }
            else
            {
                ResLoadMgr.Instance().LoadRes(ptSkinSelfUse.prefab, BundleResType.BundleResType_Prefab, OnLoadSkin);
            }
            if (ptSkinSelfImage != null)
            {
                ResLoadMgr.Instance().LoadRes(ptSkinSelfImage.prefab, BundleResType.BundleResType_Prefab, OnLoadHalo);
            }
            if (ptSkinSelfTrail != null)
            {
                ResLoadMgr.Instance().LoadRes(ptSkinSelfTrail.prefab, BundleResType.BundleResType_Prefab, OnLoadTrail);
            }
            if (ptSkinCommonUse != null)
            {
                ResLoadMgr.Instance().LoadRes(ptSkinCommonUse.prefab, BundleResType.BundleResType_Prefab, OnLoadEmoji);
            }
        }
        m_textName.text = m_data.name;

        //刷新状态
        m_tfNeedMoney.gameObject.SetActive(false);
        // Layout choice: owned with evolution goes to RefreshEvolution, and owned otherwise to
        // RefreshBuy. Not owned with synthesis goes to RefreshSynthesis. Not owned with notsale 1,
        // or a mall entry out of print, goes to RefreshOutPrint; anything else goes to
        // RefreshWillBuy.
        if (AccountInfoMgr.Instance().IsHasSkin(m_data.id))
        {
            if (EvolutionMgr.Instance().Has(m_data.id))
            {
                RefreshEvolution();
            }
            else
            {
                RefreshBuy();
            }
        }
        else
        {
            if (SynthesisMgr.Instance().Has(m_data.id))
            {
                RefreshSynthesis();
            }
            else
            {
                if (m_data.notsale == 1)
                {
                    RefreshOutPrint();
                }
                else
                {
                    int nMallID = MallMgr.Instance().GetMallIDWithItemID(m_data.id);

                    if (MallMgr.Instance().IsOutPrint(nMallID))
                    {
                        RefreshOutPrint();
                    }
                    else
                    {
                        RefreshWillBuy();
                    }
                }
            }
        }
    }

    /// <summary>
    /// 限量刷新
    /// </summary>
    private void RefreshOutPrint()
    {
        // Out-of-print skins show only their description, with no action buttons.
        m_tfOutPrint.gameObject.SetActive(true);
        m_tfTypeBuy.gameObject.SetActive(false);
        m_tfTypeEvolution.gameObject.SetActive(false);
        m_tfTypeNotBuy.gameObject.SetActive(false);

        m_textOutDescribe.text = m_data.describe;
    }

    /// <summary>
    /// 进阶刷新
    /// </summary>
    private void RefreshEvolution()
    {
        m_tfOutPrint.gameObject.SetActive(false);
        m_tfTypeBuy.gameObject.SetActive(false);
        m_tfTypeEvolution.gameObject.SetActive(true);
        m_tfTypeNotBuy.gameObject.SetActive(false);

        m_btnSyn.gameObject.SetActive(false);
        m_btnUp.gameObject.SetActive(true);

        Protoevolution info = EvolutionMgr.Instance().GetEvolutionInfo(m_data.id);
        // With a money cost, the item block shifts 160 units left to make room for the cost
        // display; otherwise it sits centred and the cost text is cleared.
        if (info != null && info.costmoney > 0)
        {
            m_tfNeedItem.transform.localPosition = new Vector3(-160, 0, 0);
            m_tfNeedMoney.gameObject.SetActive(true);
            m_textNeedMoney.text = info.costmoney.ToString();
        }
        else
        {
            m_tfNeedItem.transform.localPosition = new Vector3(0, 0, 0);
            m_tfNeedMoney.gameObject.SetActive(false);
            m_textNeedMoney.text = string.Empty;
        }

        // Exactly one of Use and UnUse is shown, depending on whether this skin is equipped.
        if (AccountInfoMgr.Instance().IsUsedSkin(m_data.id))
        {
            m_btnUnuseEvo.gameObject.SetActive(true);
            m_btnUseEvo.gameObject.SetActive(false);
        }
        else
        {
            m_btnUnuseEvo.gameObject.SetActive(false);
            m_btnUseEvo.gameObject.SetActive(true);
        }

        //进化所需
        Protoevolution evolution = EvolutionMgr.Instance().GetEvolutionInfo(m_data.id);
        int needNum = 0;
        int haveNum = 0;
        if (evolution != null)
        {
            // needsnum[i] pairs with needsid[i], and the counts are summed across all materials.
            // For example, needs A:3 and B:2 with A 1 and B 5 owned gives "6/5"; Image clamps the
            // 1.2 fill to full.
            for (int i = 0; i < evolution.needsid.Count; i++)
            {
                needNum += evolution.needsnum[i];
                haveNum += ItemsMgr.Instance().GetItemCount(evolution.needsid[i]);
            }
            m_textProgress.text = string.Format("{0:d}/{1:d}", haveNum, needNum);
            // A zero total leaves the bar empty instead of dividing by zero.
            if (needNum != 0)
            {
                m_imgProgressFilled.fillAmount = (float)haveNum / needNum;
            }
            else
            {
                m_imgProgressFilled.fillAmount = 0;
            }

            // 最高图鉴处理
            if (evolution.tid == -1)
            {
                m_textProgress.text = "MAX";
                m_imgProgressFilled.fillAmount = 1;
            }

            //图片
            Protoitem evolutionItemPt = ItemsMgr.Instance().GetItemData(evolution.needsid[0]);
            if (evolutionItemPt != null)
            {
                // The sprite is set when the icon finishes loading, built from the whole texture
                // with a centred pivot.
                ResLoadMgr.Instance().LoadRes(evolutionItemPt.icon, BundleResType.BundleResType_Icon, delegate(BundleRes br)
                    {
                        Texture2D texture2D = br.m_resObj as Texture2D;
                        if (texture2D == null)
                            return;

                        m_imgEvolutionNeed.sprite = UnityEngine.Sprite.Create(texture2D, new Rect(0, 0, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f));
                    }
                );
            }
        }
    }

    /// <summary>
    /// 合成刷新
    /// </summary>
    private void RefreshSynthesis()
    {
        m_tfOutPrint.gameObject.SetActive(false);
        m_tfTypeBuy.gameObject.SetActive(false);
        m_tfTypeEvolution.gameObject.SetActive(true);
        m_tfTypeNotBuy.gameObject.SetActive(false);

        // RefreshData reaches this method only for unowned skins, so these IsHasSkin checks hide
        // Use and Up and show the synthesis button.
        m_btnUnuseEvo.gameObject.SetActive(false);
        m_btnUseEvo.gameObject.SetActive(AccountInfoMgr.Instance().IsHasSkin(m_data.id));
        m_btnSyn.gameObject.SetActive(!AccountInfoMgr.Instance().IsHasSkin(m_data.id));
        m_btnUp.gameObject.SetActive(AccountInfoMgr.Instance().IsHasSkin(m_data.id));

        // Relies on SynthesisMgr.Has(id) meaning this returns a record with at least one material,
        // since it is dereferenced below.
        Protosynthesis evolution = SynthesisMgr.Instance().GetSynthesisInfo(m_data.id);

        /*进度条*/
        int needNum = 0;
        int haveNum = 0;
        if (m_data != null)
        {
            for (int i = 0; i < evolution.needsid.Count; i++)
            {
                needNum += evolution.needsnum[i];
                haveNum += ItemsMgr.Instance().GetItemCount(evolution.needsid[i]);
            }

            //图片
            Protoitem evolutionItemPt = ItemsMgr.Instance().GetItemData(evolution.needsid[0]);
            if (evolutionItemPt != null)
            {
                ResLoadMgr.Instance().LoadRes(evolutionItemPt.icon, BundleResType.BundleResType_Icon, delegate(BundleRes br)
                {
                    Texture2D texture2D = br.m_resObj as Texture2D;
                    if (texture2D == null)
                        return;

                    m_imgEvolutionNeed.sprite = UnityEngine.Sprite.Create(texture2D, new Rect(0, 0, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f));
                }
                );
            }
        }
        // Unlike evolution, there is no MAX override here.
        m_textProgress.text = string.Format("{0:d}/{1:d}", haveNum, needNum);
        if (needNum != 0)
        {
            m_imgProgressFilled.fillAmount = (float)haveNum / needNum;
        }
        else
        {
            m_imgProgressFilled.fillAmount = 0;
        }
    }

    /// <summary>
    /// 即将购买刷新
    /// </summary>
    private void RefreshWillBuy()
    {
        m_tfOutPrint.gameObject.SetActive(false);
        m_tfTypeBuy.gameObject.SetActive(false);
        m_tfTypeEvolution.gameObject.SetActive(false);
        m_tfTypeNotBuy.gameObject.SetActive(true);

        //价格
        if (!AccountInfoMgr.Instance().IsHasSkin(m_data.id))
        {
            int price = m_data.price;
            int nMallID = MallMgr.Instance().GetMallIDWithItemID(m_data.id);

            if (MallMgr.Instance().IsDiscountValued(nMallID))
            {
                SaleProduct product = MallMgr.Instance().GetSaleProduct(nMallID);
                price = product.money;
            }

            m_textPrice.text = price.ToString();
        }

        // Only the icon for moneytype 1, 2 or 3 is shown; other values show no currency icon.
        m_tfMoney1.gameObject.SetActive(false);
        m_tfMoney2.gameObject.SetActive(false);
        m_tfMoney3.gameObject.SetActive(false);
        switch (m_data.moneytype)
        {
            case 1:
                m_tfMoney1.gameObject.SetActive(true);
                break;
            case 2:
                m_tfMoney2.gameObject.SetActive(true);
                break;
            case 3:
                m_tfMoney3.gameObject.SetActive(true);
                break;
        }


        //是否有限时
        int nSkinID = m_data.time_skinid;
        if (AccountInfoMgr.Instance().IsHasSkin(nSkinID))
        {
            m_tfTypeBuy.gameObject.SetActive(true);
            if (AccountInfoMgr.Instance().IsUsedSkin(nSkinID))
            {
                m_btnUseBuy.gameObject.SetActive(false);
                m_btnUnuseBuy.gameObject.SetActive(true);
            }
            else
            {
                m_btnUseBuy.gameObject.SetActive(true);
                m_btnUnuseBuy.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 购买刷新
    /// </summary>
    private void RefreshBuy()
    {
        m_tfOutPrint.gameObject.SetActive(false);
        m_tfTypeBuy.gameObject.SetActive(true);
        m_tfTypeEvolution.gameObject.SetActive(false);
        m_tfTypeNotBuy.gameObject.SetActive(false);

        if (AccountInfoMgr.Instance().IsHasSkin(m_data.id))
        {
            // Emojis count as in use through IsUsedEmoji, so UnUse appears for an equipped emoji
            // as well as an equipped skin.
            if (AccountInfoMgr.Instance().IsUsedSkin(m_data.id) || AccountInfoMgr.Instance().IsUsedEmoji(m_data.id))
            {
                m_btnUseBuy.gameObject.SetActive(false);
                m_btnUnuseBuy.gameObject.SetActive(true);
            }
            else
            {
                m_btnUseBuy.gameObject.SetActive(true);
                m_btnUnuseBuy.gameObject.SetActive(false);
            }
        }
        else
        {
            m_btnUseBuy.gameObject.SetActive(false);
            m_btnUnuseBuy.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Each load callback binds its skin type and forwards to OnLoad.
    /// </summary>
    private void OnLoadSpore(BundleRes br)
    {
        OnLoad(br, eSkinType.eSkinType_Spore);
    }

    private void OnLoadSkin(BundleRes br)
    {
        OnLoad(br, eSkinType.eSkinType_BaseImage);
    }

    private void OnLoadHalo(BundleRes br)
    {
        OnLoad(br, eSkinType.eSkinType_Halo);
    }

    private void OnLoadTrail(BundleRes br)
    {
        OnLoad(br, eSkinType.eSkinType_Trail);
    }

    private void OnLoadEmoji(BundleRes br)
    {
        OnLoad(br, eSkinType.eSkinTyp_Emoji);
    }

    /// <summary>
    /// Instances are parented to whatever preview root exists when the load finishes; a resource
    /// with no object is ignored.
    /// </summary>
    private void OnLoad(BundleRes br,eSkinType eType)
    {
        if (br.m_resObj == null)
            return;

        GameObject obj = (GameObject)Instantiate(br.m_resObj as GameObject);
        obj.transform.SetParent(m_tfCamreChild);

        Vector3 vecScale = obj.transform.localScale;
        // The scale depends on the slot. The base model uses SCALE_PROJECTION_WAIGUAN when it is
        // the shown skin, and SCALE_PROJECTION_WAIGUAN_MODEL when it is only the equipped backdrop
        // for another type.
        switch (eType)
        {
            case eSkinType.eSkinType_Halo:
                vecScale = GameDefine.SCALE_PROJECTION_GUAGNGHUAN;
                break;
            case eSkinType.eSkinType_Spore:
                vecScale = GameDefine.SCALE_PROJECTION_BAOZI;
                break;
            case eSkinType.eSkinType_Trail:
                vecScale = GameDefine.SCALE_PROJECTION_TUOWEI;
                break;
            case eSkinType.eSkinTyp_Emoji:
                vecScale = GameDefine.SCALE_PROJECTION_EMOJI;
                break;
            case eSkinType.eSkinType_BaseImage:
                if (m_data.type == (int)eType)
                {
                    vecScale = GameDefine.SCALE_PROJECTION_WAIGUAN;
                }
                else
                {
                    vecScale = GameDefine.SCALE_PROJECTION_WAIGUAN_MODEL;
                }
                break;
            default:
                Debugger.LogError("Save error res type when load obj:" + m_data.name + " type is " + m_data.type);
                break;
        }
  
        obj.transform.localScale = vecScale;
        obj.transform.localPosition = Vector3.zero;
        GameDefine.SetObjsLayer(obj, GameDefine.OVERSHADOWS);


        //表情装载过后重新装载
        if (eType == eSkinType.eSkinTyp_Emoji)
        {
            // Only one emoji replay is ever pending, because any earlier timer is removed first.
            // When the timer fires it clears the id and rebuilds the whole preview, which loads
            // the emoji again and arms a new timer. The cycle stops once the panel is inactive,
            // because RefreshData then returns early.
            if (m_nTimerID != 0)
            {
                Timer.Instance().RemoveTimer(m_nTimerID);
            }
            //时间轴重置
            m_nTimerID = Timer.Instance().AddTimer((float)GameDefine.MAX_EMOJI_SHOWTIME, false, delegate
            {
                m_nTimerID = 0;
                RefreshData();
            }, eTimerType.eTimerType_InHall);
        }
    }
}
