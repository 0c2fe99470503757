/*
 * Create builds the runtime object tree in code. It fills an inactive GameRoot with manager
 * components and an inactive UIRoot with UIMgr, UIEffectMgr and one child per UI type. It then
 * sets up two dropdown option lists and activates GameRoot before UIRoot. Finally it hides each
 * direct UI child that carries no UIPanel, apart from UICamera. Because the roots start inactive,
 * no Awake runs while components are being attached. Awake calls happen at the SetActive(true)
 * calls.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 启动: 搭起场景里原有的东西 —— 游戏根节点 GameRoot 挂着 GameStateMgr 与各个管理器,
/// 界面根节点 UIRoot 下每个界面一个 GameObject (以界面类命名)。两个根节点先不激活,
/// 挂好后再激活, 各组件的 Awake 都在第一帧的 Start 之前跑完, 与场景加载时一样。
/// </summary>
public class GameStart
{
    public static void Create()
    {
        GameObject gameRoot = new GameObject("GameRoot");
        // Kept inactive while the managers are added, so no manager's Awake runs before all of
        // them are attached.
        gameRoot.SetActive(false);
        gameRoot.AddComponent<MessageManager>();
        gameRoot.AddComponent<ProtoManager>();
        gameRoot.AddComponent<Timer>();
        gameRoot.AddComponent<AccountInfoMgr>();
        gameRoot.AddComponent<BulletinMgr>();
        gameRoot.AddComponent<BuyGoldMgr>();
        gameRoot.AddComponent<CameraMgr>();
        gameRoot.AddComponent<HeadIconMgr>();
        gameRoot.AddComponent<MonthCardMgr>();
        gameRoot.AddComponent<OSInterface>();
        gameRoot.AddComponent<PhotoLoadMgr>();
        gameRoot.AddComponent<ProceduresSettlementMgr>();
        gameRoot.AddComponent<PublicSdkManager>();
        gameRoot.AddComponent<RankMgr>();
        gameRoot.AddComponent<RankPersonInfoMgr>();
        gameRoot.AddComponent<ResDownMgr>();
        gameRoot.AddComponent<ResLoadMgr>();
        gameRoot.AddComponent<RoomBallMgr>();
        gameRoot.AddComponent<SceneMgr>();
        gameRoot.AddComponent<SkinNeedlingMgr>();
        gameRoot.AddComponent<SporeMgr>();
        gameRoot.AddComponent<SurpriseMgr>();
        gameRoot.AddComponent<TextureLoadMgr>();
        gameRoot.AddComponent<ThirdInterFace>();
        gameRoot.AddComponent<ThreadResDownMgr>();
        gameRoot.AddComponent<GameStateMgr>();

        GameObject uiRoot = new GameObject("UIRoot");
        // Same inactive setup as GameRoot; instance fields that panels set in Awake, such as
        // SurePanel.Instance(), stay null until uiRoot is activated.
        uiRoot.SetActive(false);
        uiRoot.AddComponent<UIMgr>();
        uiRoot.AddComponent<UIEffectMgr>();
        // UICamera is exempt by name from the hide loop below; InternalPushMgr parents its popups
        // under it.
        AddUI<UICamera>(uiRoot);
        AddUI<Broadcast>(uiRoot);
        AddUI<BroadHB>(uiRoot);
        AddUI<InviteNotice>(uiRoot);
        AddUI<ZDMatchInvite>(uiRoot);
        AddUI<AccountInfoPanel>(uiRoot);
        AddUI<ActiveRewardPanel>(uiRoot);
        AddUI<AllLogResultPanel>(uiRoot);
        AddUI<BagPanel>(uiRoot);
        AddUI<BoxConfirmPanel>(uiRoot);
        AddUI<BoxNoticePanel>(uiRoot);
        AddUI<BulletinPanel>(uiRoot);
        AddUI<BuyGoldPanel>(uiRoot);
        AddUI<ChargeSelectPanel>(uiRoot);
        AddUI<ChatPanel>(uiRoot);
        AddUI<ChestPanel>(uiRoot);
        AddUI<ChildPifuPanel>(uiRoot);
        AddUI<ChildShengYiPanel>(uiRoot);
        AddUI<DalyActivityPanel>(uiRoot);
        AddUI<DiscontinuedPanel>(uiRoot);
        AddUI<EndPanel>(uiRoot);
        AddUI<ExchangeCodePanel>(uiRoot);
        AddUI<ExchangePanel>(uiRoot);
        AddUI<ExtendPanel>(uiRoot);
        AddUI<FacescorePanel>(uiRoot);
        AddUI<FeastActivityPanel>(uiRoot);
        AddUI<FireChangeRecordPanel>(uiRoot);
        AddUI<FireEndPanel>(uiRoot);
        AddUI<FireHallPanel>(uiRoot);
        AddUI<FirstChargePanel>(uiRoot);
        AddUI<GameLoadingPanel>(uiRoot);
        AddUI<GamePanel>(uiRoot);
        AddUI<GiftActivityPanel>(uiRoot);
        AddUI<GiftRankingPanel>(uiRoot);
        AddUI<GiftRecordPanel>(uiRoot);
        AddUI<GiveGiftPanel>(uiRoot);
        AddUI<GradeChangePanel>(uiRoot);
        AddUI<GuestNoticePanel>(uiRoot);
        AddUI<GuidePanel>(uiRoot);
        AddUI<HallPanel>(uiRoot);
        AddUI<ImageShowPanel>(uiRoot);
        AddUI<InnerSetPanel>(uiRoot);
        AddUI<LoadingPanel>(uiRoot);
        AddUI<LoginPanel>(uiRoot);
        AddUI<MailItemPanel>(uiRoot);
        AddUI<MailPanel>(uiRoot);
        AddUI<MessageReplyPanel>(uiRoot);
        AddUI<ModifyPanel>(uiRoot);
        AddUI<MoneyInfoPanel>(uiRoot);
        AddUI<MonthCardPanel>(uiRoot);
        AddUI<MyHongBaoPanel>(uiRoot);
        AddUI<MysteryStorePanel>(uiRoot);
        AddUI<NoticePanel>(uiRoot);
        AddUI<ObserverGiftPanel>(uiRoot);
        AddUI<ObserverPanel>(uiRoot);
        AddUI<OrganizePanel>(uiRoot);
        AddUI<PersonChildInfoPanel>(uiRoot);
        AddUI<QueryWaitPanel>(uiRoot);
        AddUI<QueuePanel>(uiRoot);
        AddUI<QuitPanel>(uiRoot);
        AddUI<RankInfoPanel>(uiRoot);
        AddUI<RankPanel>(uiRoot);
        AddUI<ReLinkPanel>(uiRoot);
        AddUI<ReconnectPanel>(uiRoot);
        AddUI<RegisterPanel>(uiRoot);
        AddUI<RegisterPasswordPanel>(uiRoot);
        AddUI<RegisterPhonePanel>(uiRoot);
        AddUI<RelationFindFriendPanel>(uiRoot);
        AddUI<RelationPanel>(uiRoot);
        AddUI<RelivePanel>(uiRoot);
        AddUI<SeasonSettlementPanel>(uiRoot);
        AddUI<SelectHeadIconPanel>(uiRoot);
        AddUI<SelectZDIconPanel>(uiRoot);
        AddUI<ServerNoticePanel>(uiRoot);
        AddUI<SetPersonInfoPanel>(uiRoot);
        AddUI<SetUpPanel>(uiRoot);
        AddUI<SevenLandPanel>(uiRoot);
        AddUI<SharePanel>(uiRoot);
        AddUI<ShengYiPanel>(uiRoot);
        AddUI<ShowBoxRewardPanel>(uiRoot);
        AddUI<ShowGetitemPanel>(uiRoot);
        AddUI<ShowRecordPanel>(uiRoot);
        AddUI<SurePanel>(uiRoot);
        AddUI<TTGoodGiftPanel>(uiRoot);
        AddUI<TipPanel>(uiRoot);
        AddUI<VestmentShowPanel>(uiRoot);
        AddUI<WaitPanel>(uiRoot);
        AddUI<ZDEndFightPanel>(uiRoot);
        AddUI<ZDFirePanel>(uiRoot);
        AddUI<ZDInvitePanel>(uiRoot);
        AddUI<ZDMatchWaitingPanel>(uiRoot);
        AddUI<ZDMemRecruitPanel>(uiRoot);
        AddUI<ZDMemberOperPanel>(uiRoot);
        AddUI<ZDViewRecuitInfoPanel>(uiRoot);
        AddUI<ZDYulanPanel>(uiRoot);

        // 设置界面两个下拉框的选项: 语音 (eVoiceListenType 0 开放, 1 WIFI, 2 关闭), 组队邀请 (set_config_c2s 键 1 的值)
        Transform setGame = uiRoot.transform.Find("SetUpPanel/ScrollView/Viewport/Content/Game");
        setGame.Find("Voice/Dropdown").GetComponent<Dropdown>().AddOptions(new List<string> { "免费开放WIFI语音无线", "免费开放WIFI语音", "不开启WIFI语音" });
        setGame.Find("TeamInvite/Dropdown").GetComponent<Dropdown>().AddOptions(new List<string> { "所有人", "仅好友", "不接受" });

        // SetActive runs Awake for the active components underneath it during the call, so every
        // GameRoot manager has woken before any UI component's Awake runs.
        gameRoot.SetActive(true);
        uiRoot.SetActive(true);

        // 不是 UIPanel 的界面 (UIMgr 不管) 醒来后先隐藏, 由流程需要时再打开; UICamera 常开
        List<UIPanel> panels = new List<UIPanel>(uiRoot.GetComponentsInChildren<UIPanel>());
        for (int i = 0; i < uiRoot.transform.childCount; i++)
        {
            GameObject go = uiRoot.transform.GetChild(i).gameObject;
            // Matches on the GameObject, so a child stays active only if a UIPanel sits on it
            // directly or it is UICamera; every other child is deactivated.
            if (go.name != typeof(UICamera).Name && !panels.Exists(p => p.gameObject == go))
            {
                go.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Names the child after the component type, which the UICamera name check relies on; passing
    /// false to SetParent keeps the default local position, rotation and scale.
    /// </summary>
    static void AddUI<T>(GameObject uiRoot) where T : Component
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.transform.SetParent(uiRoot.transform, false);
        go.AddComponent<T>();
    }
}
