/*
 * Steps through a list of clothes IDs one at a time. The arrow buttons call Show with the
 * neighbouring index, and Show fills the name and level from the clothes table and loads the
 * prefab asynchronously. The load callback checks m_nCurrent, so only the model for the entry
 * still on screen is kept.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 圣衣进化预览: 依次查看进化链上各级圣衣的模型与名称
/// </summary>
public class VestmentShowPanel : UIPanel
{
    private static VestmentShowPanel m_instance;

    Text m_textName;
    Text m_textLevel;
    Transform m_tfModel;
    /// <summary>
    /// The model instance now under m_tfModel; Show destroys it before it loads the next one.
    /// </summary>
    Transform m_tfModelChild;

    List<int> m_listClothes = new List<int>();
    int m_nCurrent = 0;

    public static VestmentShowPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        m_textName = transform.Find("Name").GetComponent<Text>();
        m_textLevel = transform.Find("Level").GetComponent<Text>();
        m_tfModel = transform.Find("Model");

        Button btnLeft = transform.Find("ButtonLeft").GetComponent<Button>();
        // At the first or last entry the neighbouring index falls outside the list, so Show
        // returns without change.
        btnLeft.onClick.AddListener(() => { Show(m_nCurrent - 1); });

        Button btnRight = transform.Find("ButtonRight").GetComponent<Button>();
        btnRight.onClick.AddListener(() => { Show(m_nCurrent + 1); });

        Button btnClose = transform.Find("ButtonClose").GetComponent<Button>();
        btnClose.onClick.AddListener(() => { SetEnable(false); });
    }

    /// <summary>
    /// 设置要预览的圣衣(进化链上的各级圣衣ID)
    /// </summary>
    public void SetVestmentShow(List<int> listClothes)
    {
        m_listClothes = new List<int>(listClothes);
        // -1 keeps Show(0) from being skipped by its same-index check, so a non-empty new list
        // redraws entry 0 even if index 0 was shown before.
        m_nCurrent = -1;
        Show(0);
    }

    void Show(int nIndex)
    {
        if (nIndex < 0 || nIndex >= m_listClothes.Count || nIndex == m_nCurrent)
        {
            return;
        }
        m_nCurrent = nIndex;

        if (m_tfModelChild != null)
        {
            Destroy(m_tfModelChild.gameObject);
            m_tfModelChild = null;
        }

        Protoclothes proto = Singleton<ProtoManager>.instance.ProtoClothesMrgTable.get((short)m_listClothes[nIndex]);
        if (proto == null)
        {
            m_textName.text = string.Empty;
            m_textLevel.text = string.Empty;
            return;
        }
        m_textName.text = proto.name;
        m_textLevel.text = proto.level.ToString();

        // Captured for the callback. Clicking right twice quickly starts loads for entries 1 and
        // 2; when entry 1 arrives m_nCurrent is already 2, so that model is discarded.
        int nShow = m_nCurrent;
        ResLoadMgr.Instance().LoadRes(proto.prefab, BundleResType.BundleResType_Prefab, (BundleRes br) =>
        {
            if (br.m_resObj == null || nShow != m_nCurrent)
            {
                return;
            }
            GameObject obj = Instantiate(br.m_resObj as GameObject);
            obj.transform.SetParent(m_tfModel);
            obj.transform.localScale = GameDefine.SCALE_PROJECTION_SHENGYI;
            obj.transform.localPosition = Vector3.zero;
            GameDefine.SetObjsLayer(obj, "UI");
            m_tfModelChild = obj.transform;
        });
    }
}
