/*
 * Hosts three charm ranking views (last week, this week and hall of fame) as prefab instances
 * under Subject. Each view is shown or hidden by its own tab toggle, and all three toggles share
 * one ToggleGroup. Enabling the panel selects the last-week tab. Disabling it clears all three
 * tabs, so the next opening changes a toggle value again.
 */
using UnityEngine;
using UnityEngine.UI;

public class GiftRankingPanel : UIPanel
{
    static GiftRankingPanel m_instance;
    CharmLastWeek m_charmLastWeek;
    CharmThisWeek m_charmThisWeek;
    CharmHallOfFame m_charmHallOfFame;
    Toggle m_togCharmLastWeek;
    Toggle m_togCharmThisWeek;
    Toggle m_togCharmHallOfFame;

    public static GiftRankingPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;
        Transform tfSub = transform.Find("Subject");
        Button close = transform.Find("Close").GetComponent<Button>();
        close.onClick.AddListener(() => { SetEnable(false); });
        // Each view is loaded from Resources, then reset to the parent's local origin, unit scale
        // and no rotation, because SetParent keeps the world pose.
        Object objLastWeek = Resources.Load("UI/CharmLastWeek");
        GameObject goLastWeek = GameObject.Instantiate(objLastWeek) as GameObject;
        goLastWeek.transform.SetParent(tfSub);
        goLastWeek.transform.localPosition = Vector3.zero;
        goLastWeek.transform.localScale = Vector3.one;
        goLastWeek.transform.localRotation = Quaternion.identity;
        m_charmLastWeek = goLastWeek.GetComponent<CharmLastWeek>();

        Object objThisWeek = Resources.Load("UI/CharmThisWeek");
        GameObject goThisWeek = GameObject.Instantiate(objThisWeek) as GameObject;
        goThisWeek.transform.SetParent(tfSub);
        goThisWeek.transform.localPosition = Vector3.zero;
        goThisWeek.transform.localScale = Vector3.one;
        goThisWeek.transform.localRotation = Quaternion.identity;
        m_charmThisWeek = goThisWeek.GetComponent<CharmThisWeek>();

        Object objHallOfFame = Resources.Load("UI/CharmHallOfFame");
        GameObject goHallOfFame = GameObject.Instantiate(objHallOfFame) as GameObject;
        goHallOfFame.transform.SetParent(tfSub);
        goHallOfFame.transform.localPosition = Vector3.zero;
        goHallOfFame.transform.localScale = Vector3.one;
        goHallOfFame.transform.localRotation = Quaternion.identity;
        m_charmHallOfFame = goHallOfFame.GetComponent<CharmHallOfFame>();

        var group = transform.Find("TabGroup").GetComponent<ToggleGroup>();
        m_togCharmLastWeek = transform.Find("TabGroup/ToggleLastWeek").GetComponent<Toggle>();
        // Each toggle's value drives its view directly, so switching tabs enables the new view,
        // and the group turning the old toggle off disables the old view.
        m_togCharmLastWeek.onValueChanged.AddListener((bool b) => { m_charmLastWeek.SetEnable(b); });
        m_togCharmLastWeek.group = group;
        m_togCharmThisWeek = transform.Find("TabGroup/ToggleThisWeek").GetComponent<Toggle>();
        m_togCharmThisWeek.onValueChanged.AddListener((bool b) => { m_charmThisWeek.SetEnable(b); });
        m_togCharmThisWeek.group = group;
        m_togCharmHallOfFame = transform.Find("TabGroup/ToggleHallOfFame").GetComponent<Toggle>();
        m_togCharmHallOfFame.onValueChanged.AddListener((bool b) => { m_charmHallOfFame.SetEnable(b); });
        m_togCharmHallOfFame.group = group;

        // The listeners are already attached, so these assignments can hide any view whose toggle
        // started on in the prefab.
        m_togCharmLastWeek.isOn = false;
        m_togCharmThisWeek.isOn = false;
        m_togCharmHallOfFame.isOn = false;
    }

    void Start()
    {
        GameDefine.UIScreenReset(transform);
    }

    void Update()
    {

    }

    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);
        if (bEnable)
        {
            _initOpen();
        }
    }

    /// <summary>
    /// Unity invokes onValueChanged only when the value actually changes. Clearing every tab here
    /// lets the next _initOpen move last week from false to true, so its listener runs again.
    /// </summary>
    void OnDisable()
    {
        m_togCharmLastWeek.isOn = false;
        m_togCharmThisWeek.isOn = false;
        m_togCharmHallOfFame.isOn = false;
    }

    /// <summary>
    /// Last week is the tab shown on every opening.
    /// </summary>
    void _initOpen()
    {
        m_togCharmLastWeek.isOn = true;
        m_togCharmThisWeek.isOn = false;
        m_togCharmHallOfFame.isOn = false;
    }
}
