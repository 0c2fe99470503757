/*
 * Button for a skill that fires on tap. OnClick uses the main player's outfit skill and starts the
 * cooldown from the skill's cd, Update counts it down, and RefreshCD shows the cooldown overlay
 * and the whole seconds left while any time remains.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 点放型服饰技能按钮: 点击释放, 之后进入技能冷却
/// </summary>
public class UISkill : MonoBehaviour
{
    /// <summary>
    /// Protected so UISwitchSkill can drive the same icon, overlay and cooldown.
    /// </summary>
    protected Image m_imgIcon;
    protected Image m_imgCD;
    protected Text m_textCD;
    protected Protoskill m_skill;
    protected float m_fCDLeft;

    void Awake()
    {
        m_imgIcon = transform.Find("Icon").GetComponent<Image>();
        m_imgCD = transform.Find("CD").GetComponent<Image>();
        m_textCD = transform.Find("CD/Text").GetComponent<Text>();
        Button btn = transform.GetComponent<Button>();
        btn.onClick.AddListener(OnClick);
        // RefreshCD reads m_skill only while cooling down, so this call can run before any skill
        // is set.
        ResetCD();
    }

    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);
    }

    public virtual void SetSkillData(Protoskill skill)
    {
        m_skill = skill;
        LoadIcon(skill.icon);
        ResetCD();
    }

    public void ResetCD()
    {
        m_fCDLeft = 0;
        RefreshCD();
    }

    protected virtual void OnClick()
    {
        // Taps are ignored with no skill set, while cooling down, or when there is no main player.
        if (m_skill == null || m_fCDLeft > 0)
        {
            return;
        }
        MainRoomPlayer player = RoomPlayerMgr.Instance().GetMainRoomPlayer();
        if (player == null)
        {
            return;
        }
        player.UseVestmentSkill();
        // The cooldown starts when the skill is used, without waiting for any server reply.
        m_fCDLeft = m_skill.cd;
        RefreshCD();
    }

    void Update()
    {
        if (m_fCDLeft <= 0)
        {
            return;
        }
        m_fCDLeft -= Time.deltaTime;
        RefreshCD();
    }

    protected void RefreshCD()
    {
        bool bInCD = m_fCDLeft > 0;
        m_imgCD.gameObject.SetActive(bInCD);
        if (bInCD)
        {
            // The fill is the fraction of the cooldown left. For cd 10 and 2.5 seconds left, the
            // fill is 0.25 and the text shows 3.
            m_imgCD.fillAmount = m_fCDLeft / m_skill.cd;
            m_textCD.text = ((int)Mathf.Ceil(m_fCDLeft)).ToString();
        }
    }

    protected void LoadIcon(string strIcon)
    {
        ResLoadMgr.Instance().LoadRes(strIcon, BundleResType.BundleResType_Icon, (BundleRes br) =>
        {
            Texture2D tex = br.m_resObj as Texture2D;
            if (tex == null)
            {
                return;
            }
            // The sprite covers the whole texture with its pivot at the center. A failed load
            // leaves the old icon.
            m_imgIcon.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        });
    }
}
