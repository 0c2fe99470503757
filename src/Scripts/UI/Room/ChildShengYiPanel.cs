/*
 * Shows one clothes-table entry: a 3D model under a raw image, its skill, name and level, three
 * material slots, a cost and the action buttons. SetData stores the entry and calls RefreshData,
 * which reloads the model and picks a button layout from ownership and evolution data. The use,
 * unuse, evolution and synthesis handlers send server requests, reading m_data. The panel listens
 * to the account's clothes-added event only between SetEnable(true) and SetEnable(false). While
 * the effect for an added outfit plays, m_bIsBusy blocks the action handlers; when the effect
 * ends, the panel refreshes or moves on to the next evolution entry.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChildShengYiPanel : MonoBehaviour {

    /// <summary>
    /// Assigned in Awake, so Instance returns null until the panel object has woken.
    /// </summary>
    private static ChildShengYiPanel m_instance;
    private Transform m_rawImg;

    /// <summary>
    /// Model created by OnLoad; RefreshData destroys it before loading the next one.
    /// </summary>
    private Transform m_tfCamreChild;
    private Text m_textName;
    private Text m_textLevel;
    /// <summary>
    /// The four slot lists are filled together in Awake, so index 0 to 2 in each list refers to the
    /// same slot.
    /// </summary>
    private List<Image> m_listItemIcon = new List<Image>();
    private List<Text> m_listItemName = new List<Text>();
    private List<Text> m_listItemProgress = new List<Text>();
    private List<Image> m_listItemDefault = new List<Image>();
    private Protoclothes m_data;

    private Button m_btnSyn;
    private Button m_btnUp;
    private Button m_btnUse;
    private Button m_btnUnuse;

    private Transform m_tfCost;
    private Text m_textCostMoney;

    private Image m_imgSkill;
    private Text m_textSkillName;
    private Text m_textSkillInfo;

    /// <summary>
    /// Set while the clothes-added effect plays; the action handlers return early while it is true,
    /// and SetEnable clears it.
    /// </summary>
    private bool m_bIsBusy;

    public static ChildShengYiPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;
        m_rawImg = transform.FindChild("RawImagebg/Image/RawImage");
        Transform tfImage = transform.Find("RawImagebg/Image");
        Button btnTemp = tfImage.gameObject.GetComponent<Button>();
        // The model image and the eye button both open the level preview.
        btnTemp.onClick.AddListener(delegate ()
        {
            RefreshPreView();
        });

        btnTemp = transform.FindChild("yanjing").GetComponent<Button>();
        btnTemp.onClick.AddListener(() =>
        {
            this.RefreshPreView();
        });

        btnTemp = transform.FindChild("ButtonClose").GetComponent<Button>();
        btnTemp.onClick.AddListener(delegate ()
        {
            SetEnable(false);
        });

        m_imgSkill = transform.FindChild("Icon").GetComponent<Image>();
        m_textSkillInfo = transform.FindChild("Info").GetComponent<Text>();
        m_textSkillName = transform.FindChild("SkillName").GetComponent<Text>();

        m_textName = transform.FindChild("Name").GetComponent<Text>();
        m_textLevel = transform.FindChild("Level").GetComponent<Text>();

        m_btnUse = transform.FindChild("ButtonUse").GetComponent<Button>();
        m_btnUse.onClick.AddListener(OnUse);
        m_btnUnuse = transform.FindChild("ButtonUnUse").GetComponent<Button>();
        m_btnUnuse.onClick.AddListener(UnUse);

        m_btnUp = transform.FindChild("ButtonEvolution").GetComponent<Button>();
        m_btnUp.onClick.AddListener(EvolutionSkin);
        m_btnSyn = transform.FindChild("ButtonSynthesis").GetComponent<Button>();
        m_btnSyn.onClick.AddListener(SynthesisSkin);

        m_tfCost = transform.Find("Cost");
        m_textCostMoney = transform.Find("Cost/MoneyNum").GetComponent<Text>();

        // Child names are 1-based, so Item1 is stored at list index 0 and Item3 at index 2.
        for (int i = 1; i <= 3; ++ i) {
            Image imgIcon = transform.FindChild("Item" + i + "/Icon").GetComponent<Image>();
            Text textName = transform.FindChild("Item" + i + "/Name").GetComponent<Text>();
            Text textProgress = transform.FindChild("Item" + i + "/Progress").GetComponent<Text>();
            Image imgDefault = transform.FindChild("Item" + i + "/Default").GetComponent<Image>();
            m_listItemIcon.Add(imgIcon);
            m_listItemName.Add(textName);
            m_listItemProgress.Add(textProgress);
            m_listItemDefault.Add(imgDefault);
        }
    }
    void Start()
    {
        GameDefine.UIScreenReset(transform);
    }

    /// <summary>
    /// Equips only an owned outfit; otherwise it shows a notice and keeps the panel open. A sent
    /// request closes the panel.
    /// </summary>
    void OnUse()
    {
        if (m_bIsBusy) {
            return;
        }
        if (!AccountInfoMgr.Instance().HasClothes((ushort)m_data.id)) {
            NoticeMgr.Instance().Notice(4001);
            return;
        }
        ServerMsgMgr.Instance().UseClothes((ushort)m_data.id, true);
        SetEnable(false);
    }

    void UnUse()
    {
        if (m_bIsBusy) {
            return;
        }
        ServerMsgMgr.Instance().UseClothes((ushort)m_data.id, false);
        SetEnable(false);
    }

    /// <summary>
    /// Requests evolution only below max level and when the account's money covers the cost; with a
    /// cost of 500 and 300 money, a notice is shown and nothing is sent. Unlike use, the panel
    /// stays open.
    /// </summary>
    void EvolutionSkin()
    {
        if (m_bIsBusy) {
            return;
        }
        if (EvolutionMgr.Instance().IsLevelMax(m_data.id)) {
            NoticeMgr.Instance().Notice(7001);
            return;
        }
        if (EvolutionMgr.Instance().GetEvolutionInfo(m_data.id).costmoney > AccountInfoMgr.Instance().Money) {
            NoticeMgr.Instance().Notice(103);
            return;
        }
        ServerMsgMgr.Instance().Evolution(m_data.id);
    }

    void SynthesisSkin()
    {
        if (m_bIsBusy) {
            return;
        }
        ServerMsgMgr.Instance().Synthesis(m_data.id);
    }

    /// <summary>
    /// Every call clears the busy flag, and the OnAddClothes subscription follows the panel's
    /// visibility, so added clothes are handled only while it is shown.
    /// </summary>
    public void SetEnable(bool bEnable)
    {
        m_bIsBusy = false;
        this.gameObject.SetActive(bEnable);
        if (bEnable) {
            AccountInfoMgr.Instance().m_eventAddClothes += OnAddClothes;
        } else {
            AccountInfoMgr.Instance().m_eventAddClothes -= OnAddClothes;
        }
    }

    /// <summary>
    /// Handlers read m_data.id, so SetData must run before any button on the panel is used.
    /// </summary>
    public void SetData(Protoclothes ptData)
    {
        m_data = ptData;
        RefreshData();
    }

    /// <summary>
    /// Ignored until data is set. Otherwise the panel is busy until effect 3010 ends, and the
    /// update is applied in its callback.
    /// </summary>
    void OnAddClothes(ushort uID)
    {
        if (m_data == null) {
            return;
        }
        m_bIsBusy = true;
        UIEffectMgr.Instance().AddEffect(3010, transform, Vector3.one, new Vector3(0, 0, -150), delegate ()
        {
            m_bIsBusy = false;
            // Two separate checks. A matching ID just refreshes. An ID that is next in this
            // outfit's evolution chain replaces m_data with that table entry: showing 101 whose
            // next ID is 102, and receiving 102, switches the panel to 102.
            if (m_data.id == uID) {
                RefreshData();
            }
            if (EvolutionMgr.Instance().Has(m_data.id) && EvolutionMgr.Instance().GetNextID(m_data.id) == uID) {
                Protoclothes NextData = Singleton<ProtoManager>.instance.ProtoClothesMrgTable.get((short)uID);
                m_data = NextData;
                RefreshData();
            }
        });
    }

    void ClearChildData()
    {
        // Walks from the last child to the first; with 3 children it destroys indices 2, 1 and 0.
        for (int iChildIndex = m_rawImg.transform.childCount; iChildIndex > 0; --iChildIndex) {
            Destroy(m_rawImg.transform.GetChild(iChildIndex - 1).gameObject);
        }
    }

    void RefreshData()
    {
        // The previous model is removed first, so the raw image holds only the prefab loaded next.
        if (m_tfCamreChild != null) {
            Destroy(m_tfCamreChild.gameObject);
            m_tfCamreChild = null;
        }
        ClearChildData();
        ResLoadMgr.Instance().LoadRes(m_data.prefab, BundleResType.BundleResType_Prefab, OnLoad);
        Protoskill SkillData = Singleton<ProtoManager>.instance.ProtoSkillMgrTable.get(m_data.skillid);
        if (SkillData != null) {
            m_textSkillName.text = SkillData.name;
            // Table text stores line breaks as a backslash followed by n; these become real
            // newlines.
            m_textSkillInfo.text = SkillData.info.Replace("\\n", "\n");
            if (SkillData.icon != string.Empty && SkillData.icon != string.Empty) {
                ResLoadMgr.Instance().LoadRes(SkillData.icon, BundleResType.BundleResType_Icon, (BundleRes br) =>
                {
                    Texture2D tex = br.m_resObj as Texture2D;
                    if (tex == null) {
                        return;
                    }
                    m_imgSkill.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                });
            }
        }

        m_textName.text = m_data.name;
        m_textLevel.text = m_data.level.ToString();

        // Hidden by default; only RefreshEvolution shows it.
        m_tfCost.gameObject.SetActive(false);

        // Owned with an evolution entry gives the evolution layout, owned without one gives the
        // max layout, and not owned gives the synthesis layout.
        if (AccountInfoMgr.Instance().HasClothes((ushort)m_data.id)) {
            if (EvolutionMgr.Instance().Has(m_data.id)) {
                RefreshEvolution();
            } else {
                RefreshMax();
            }
        } else {
            RefreshSynthesis();
        }
    }

    /// <summary>
    /// Layout with no further step: only use or unuse, chosen by whether this outfit is equipped.
    /// All three slots get the placeholder through ID 0.
    /// </summary>
    void RefreshMax()
    {
        if (AccountInfoMgr.Instance().GetUsedClothID() == (ushort)m_data.id) {
            m_btnUnuse.gameObject.SetActive(true);
            m_btnUse.gameObject.SetActive(false);
        } else {
            m_btnUnuse.gameObject.SetActive(false);
            m_btnUse.gameObject.SetActive(true);
        }
        m_btnSyn.gameObject.SetActive(false);
        m_btnUp.gameObject.SetActive(false);
        for (int iIndex = 0; iIndex < 3; ++iIndex) {
            RefreshItem(0, 0, 0, iIndex);
        }
    }

    void RefreshEvolution()
    {
        m_btnSyn.gameObject.SetActive(false);
        m_btnUp.gameObject.SetActive(true);
        if (m_data.id == AccountInfoMgr.Instance().GetUsedClothID()) {
            m_btnUnuse.gameObject.SetActive(true);
            m_btnUse.gameObject.SetActive(false);
        } else {
            m_btnUnuse.gameObject.SetActive(false);
            m_btnUse.gameObject.SetActive(true);
        }
        Protoevolution info = EvolutionMgr.Instance().GetEvolutionInfo(m_data.id);
        if (info != null) {
            // A target ID of -1 marks the top step, so the max layout replaces this one.
            if (info.tid == -1) {
                RefreshMax();
                return;
            }
            // The requirement lists must hold exactly three entries to match the three slots;
            // otherwise an error is logged and the slots keep their earlier content.
            if (info.needsid.Count != 3) {
                Debugger.LogError("Make table error with id is " + m_data.id + " in evolution");
                return;
            }

            for (int i = 0; i < 3; ++i) {
                RefreshItem(info.needsid[i], ItemsMgr.Instance().GetItemCount(info.needsid[i]), info.needsnum[i], i);
            }

            // A cost of 0 or less keeps the cost row hidden.
            if (info.costmoney > 0) {
                m_tfCost.gameObject.SetActive(true);
                m_textCostMoney.text = info.costmoney.ToString();
            } else {
                m_tfCost.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Layout for an unowned outfit: only synthesis, with slots filled from the synthesis
    /// requirements when an entry exists.
    /// </summary>
    void RefreshSynthesis()
    {
        m_btnSyn.gameObject.SetActive(true);
        m_btnUp.gameObject.SetActive(false);
        m_btnUse.gameObject.SetActive(false);
        m_btnUnuse.gameObject.SetActive(false);
        Protosynthesis info = SynthesisMgr.Instance().GetSynthesisInfo(m_data.id);
        if (info != null) {
            if (info.needsid.Count != 3) {
                Debugger.LogError("Make table error with id is " + m_data.id + " in synthesis");
                return;
            }
            for (int i = 0; i < 3; ++i) {
                RefreshItem(info.needsid[i], ItemsMgr.Instance().GetItemCount(info.needsid[i]), info.needsnum[i], i);
            }
        }
    }

    /// <summary>
    /// Works only when the outfit has evolution info, whose levels list is handed to the show panel
    /// before it opens.
    /// </summary>
    void RefreshPreView() {
        Protoevolution info = EvolutionMgr.Instance().GetEvolutionInfo(m_data.id);
        if (info != null) {
            VestmentShowPanel.Instance().SetVestmentShow(info.levels);
            VestmentShowPanel.Instance().SetEnable(true);
        }
    }

    /// <summary>
    /// Callback for the model load: places the prefab under the raw image at the origin, with the
    /// projection scale and layer, and records it for the next RefreshData.
    /// </summary>
    void OnLoad(BundleRes br)
    {
        if (br.m_resObj == null) {
            return;
        }
        GameObject child = GameObject.Instantiate(br.m_resObj as GameObject);
        child.transform.SetParent(m_rawImg);
        child.transform.localScale = GameDefine.SCALE_PROJECTION_SHENGYI;
        child.transform.localPosition = Vector3.zero;
        GameDefine.SetObjsLayer(child, GameDefine.OVERSHADOWS);
        UIDepth depth = child.AddComponent<UIDepth>();
        depth.isUI = false;
        // Uses one more than the panel's own UIDepth order, so the panel must carry a UIDepth
        // component.
        depth.order = transform.GetComponent<UIDepth>().order + 1;
        m_tfCamreChild = child.transform;
    }

    /// <summary>
    /// Indexes outside 0 to 2 are ignored. An unknown item ID leaves the slot unchanged.
    /// </summary>
    void RefreshItem(int nID, int nHas, int nNeed, int nIndex)
    {
        if (nIndex < 0 || nIndex >= 3) {
            return;
        }
        if (nID == 0) {
            // ID 0 shows fixed placeholder text and the default image, with no progress text.
            m_listItemName[nIndex].text = "敬请期待";
            m_listItemProgress[nIndex].text = string.Empty;
            m_listItemIcon[nIndex].gameObject.SetActive(false);
            m_listItemDefault[nIndex].gameObject.SetActive(true);
        } else {
            Protoitem data = ItemsMgr.Instance().GetItemData(nID);
            if (data != null) {
                m_listItemName[nIndex].text = data.name;
                // Reads owned/needed; with 2 owned of 5 needed it shows 2/5.
                m_listItemProgress[nIndex].text = string.Format("{0:d}/{1:d}", nHas, nNeed);
                ResLoadMgr.Instance().LoadRes(data.icon, BundleResType.BundleResType_Icon, delegate (BundleRes br)
                {
                    // The default image is swapped for the icon object once the load returns, even
                    // if it yields no texture.
                    m_listItemDefault[nIndex].gameObject.SetActive(false);
                    m_listItemIcon[nIndex].gameObject.SetActive(true);
                    Texture2D icon = br.m_resObj as Texture2D;
                    if (icon == null) {
                        return;
                    }
                    m_listItemIcon[nIndex].sprite = Sprite.Create(icon, new Rect(0, 0, icon.width, icon.height), new Vector2(0.5f, 0.5f));
                });
            }
        }
    }
}
