/*
 * Toggle skill button: a tap opens or closes the player's outfit skill, and CheckOpenClose, called
 * after the player's state changes, picks the icon and starts the cooldown on the change from open
 * to closed.
 */
using UnityEngine;

/// <summary>
/// 开关型服饰技能按钮(如隐身): 点击打开或关闭技能, 图标随开关变化, 关闭后进入技能冷却
/// </summary>
public class UISwitchSkill : UISkill
{
    private bool m_bOpened = false;

    public override void SetSkillData(Protoskill skill)
    {
        // Does not call the base version; CheckOpenClose loads the icon for the current state
        // instead.
        m_skill = skill;
        m_bOpened = false;
        ResetCD();
        CheckOpenClose();
    }

    /// <summary>
    /// 按主角当前能否打开技能刷新图标; 技能刚关闭时开始冷却
    /// </summary>
    public void CheckOpenClose()
    {
        if (m_skill == null)
        {
            return;
        }
        MainRoomPlayer player = RoomPlayerMgr.Instance().GetMainRoomPlayer();
        // With no main player, the skill counts as closed, so the normal icon shows.
        bool bCanOpen = player == null || player.SwhitchSkillOpen;
        LoadIcon(bCanOpen ? m_skill.icon : m_skill.icon_back);
        // m_bOpened remembers that the skill was seen open. The next check that finds it closed
        // again starts the cooldown once and clears the flag.
        if (!bCanOpen)
        {
            m_bOpened = true;
        }
        else if (m_bOpened)
        {
            m_bOpened = false;
            m_fCDLeft = m_skill.cd;
            RefreshCD();
        }
    }

    protected override void OnClick()
    {
        if (m_skill == null || m_fCDLeft > 0)
        {
            return;
        }
        MainRoomPlayer player = RoomPlayerMgr.Instance().GetMainRoomPlayer();
        if (player == null)
        {
            return;
        }
        // Tapping starts no cooldown here; it begins only when CheckOpenClose sees the skill
        // close.
        if (player.SwhitchSkillOpen)
        {
            player.UseVestmentSkill();
        }
        else
        {
            player.CloseVestmentSkill();
        }
    }
}
