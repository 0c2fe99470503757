/*
 * Item cell showing an icon and a count; its selected state is its Toggle. SetItemData fills it
 * and clears the highlight and any exchange; SetExchange records a currency amount and type, and
 * DoChange later swaps the icon and count to that currency if an exchange was recorded. Toggle
 * changes, from a click or from SetSelect, are passed on with the current data.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 道具格子: 图标和数量; 选中状态就是格子上 Toggle 的开关, 开关变化时通知 m_evnetSelected.
/// 开宝箱时已拥有的外观会折算成货币(SetExchange), 展示完后 DoChange 换成货币显示
/// </summary>
public class UIItem : MonoBehaviour
{
    public delegate void EventSelected(bool bOn, Protoitem data);
    public event EventSelected m_evnetSelected;

    private Protoitem m_data;
    private Toggle m_toggle;
    private Image m_imgIcon;
    private Text m_textNum;
    private Transform m_tfProminent;
    private Transform m_tfExchange;

    /// <summary>
    /// Set only through SetExchange and cleared by SetItemData, so a reused cell does not carry an
    /// old exchange.
    /// </summary>
    private bool m_bExchange;
    private uint m_nMoney;
    private uint m_nMoneyType;

    void Awake()
    {
        m_toggle = transform.GetComponent<Toggle>();
        m_toggle.onValueChanged.AddListener(OnValueChanged);
        m_imgIcon = transform.Find("Icon").GetComponent<Image>();
        m_textNum = transform.Find("Num").GetComponent<Text>();
        m_tfProminent = transform.Find("Prominent");
        m_tfProminent.gameObject.SetActive(false);
        m_tfExchange = transform.Find("Exchange");
        m_tfExchange.gameObject.SetActive(false);
    }

    void OnValueChanged(bool bOn)
    {
        if (m_evnetSelected != null)
        {
            m_evnetSelected(bOn, m_data);
        }
    }

    public void SetItemData(int nNum, Protoitem data)
    {
        m_data = data;
        m_bExchange = false;
        m_tfProminent.gameObject.SetActive(false);
        m_tfExchange.gameObject.SetActive(false);
        // A null item gives an empty cell with no icon and no count; the toggle still works.
        if (data == null)
        {
            m_imgIcon.gameObject.SetActive(false);
            m_textNum.text = string.Empty;
            return;
        }
        m_imgIcon.gameObject.SetActive(true);
        LoadIcon(data.icon);
        // Counts of 0 or less show no number; 5 shows "5".
        m_textNum.text = nNum > 0 ? nNum.ToString() : string.Empty;
    }

    public Protoitem GetData()
    {
        return m_data;
    }

    public void SetSelect(bool bSelect)
    {
        // Setting isOn to a different value raises onValueChanged, so listeners are notified.
        m_toggle.isOn = bSelect;
    }

    public void SetInteractable(bool bInteractable)
    {
        m_toggle.interactable = bInteractable;
    }

    /// <summary>
    /// 设置是否折算成货币
    /// </summary>
    public void SetExchange(bool bExchange, uint nMoney, uint nMoneyType)
    {
        m_bExchange = bExchange;
        m_nMoney = nMoney;
        m_nMoneyType = nMoneyType;
    }

    /// <summary>
    /// 品质高的道具出现时突出显示
    /// </summary>
    public void Prominent()
    {
        // Quality 2 and above gets the highlight; with no data it stays hidden.
        m_tfProminent.gameObject.SetActive(m_data != null && m_data.quality >= 2);
    }

    /// <summary>
    /// 折算的道具换成货币显示(货币类型就是货币道具的 id)
    /// </summary>
    public void DoChange()
    {
        m_tfProminent.gameObject.SetActive(false);
        if (!m_bExchange)
        {
            return;
        }
        m_tfExchange.gameObject.SetActive(true);
        m_textNum.text = m_nMoney.ToString();
        // The currency type serves as an item id for the icon; if no such item exists the old icon
        // stays.
        Protoitem money = ItemsMgr.Instance().GetItemData((int)m_nMoneyType);
        if (money != null)
        {
            LoadIcon(money.icon);
        }
    }

    private void LoadIcon(string strIcon)
    {
        ResLoadMgr.Instance().LoadRes(strIcon, BundleResType.BundleResType_Icon, (BundleRes br) =>
        {
            Texture2D tex = br.m_resObj as Texture2D;
            // The cell may be destroyed before the icon loads; Unity's null check on the destroyed
            // Image stops the update.
            if (tex == null || m_imgIcon == null)
            {
                return;
            }
            m_imgIcon.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        });
    }
}
