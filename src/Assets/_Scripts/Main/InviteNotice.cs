/*
 * Popup for an incoming room invitation that shows the inviter's name, sex, head icon and rank,
 * and counts down to an automatic refusal. Notice fills the popup from an InviterInfo, shows it
 * and restarts the countdown. Update ticks only while the popup is active: it updates the refuse
 * button label or, once the wait limit passes, refuses. Accepting and refusing both send the
 * answer to the server with the stored InviterInfo and then hide the popup. Awake must have run
 * first, because it creates the head-icon helper and caches the star slots.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 被别人邀请到房间的的界面
/// </summary>
public class InviteNotice : MonoBehaviour
{
    private const int MaxStar = 5;                                       // 显示的星星

    /// <summary>
    /// Seconds since the current invitation arrived; Notice resets it to zero.
    /// </summary>
    private float m_fRunTime = 0f;                                       // 运行了多少时间
    private Text m_textAccountName;                                      // 名称
    private Transform m_tfBoyFlag;                                       // 男性标记
    private Transform m_tfGirlFlag;                                      // 女性标记
    private Image m_imgHeadIcon;                                         // 头像ICON
    private Image m_imgGradeIcon;                                        // 阶位段Icon
    private Transform m_tfGradeProgress;                                 // 阶位段的星星
    private List<Transform> m_listStar = new List<Transform>();            // 阶位段的星星
    private List<Transform> m_listFlag = new List<Transform>();            // 阶位段的星星
    private Transform m_tfFull;                                          // 阶位段的满星
    private Text m_textGradeName;                                        // 阶位名称
    private Text m_textFullStarNum;                                      // 满星的数量
    private Text m_textLeftTime;                                         // 剩余的时间
    /// <summary>
    /// The invitation being answered, kept so that OK, Cancel and the timeout reply for it.
    /// </summary>
    private InviterInfo m_data;                                          // 数据

    private static InviteNotice m_instance;                              // 保存唯一的静态实例

    /// <summary>
    /// Draws the player's head image; it is created once in Awake, under the head Image's
    /// transform.
    /// </summary>
    private HeadIconItem m_hItem;

    public static InviteNotice Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;
        m_imgHeadIcon = transform.FindChild("Icon").GetComponent<Image>();
        m_textAccountName = transform.FindChild("Name").GetComponent<Text>();
        m_tfBoyFlag = transform.Find("Flag/Boy");
        m_tfGirlFlag = transform.Find("Flag/Gril");
        m_imgGradeIcon = transform.FindChild("GradeIcon").GetComponent<Image>();
        // The grade icon stays hidden until a grade texture has loaded.
        m_imgGradeIcon.gameObject.SetActive(false);
        m_tfGradeProgress = transform.Find("GradeStar/Progress");
        m_tfFull = transform.Find("GradeStar/Full");
        m_textFullStarNum = m_tfFull.Find("Text").GetComponent<Text>();

        // 通过Find来寻找五个星星，三个阶位
        for (int i = 0; i < MaxStar; ++i)
        {
            Transform tf = m_tfGradeProgress.Find("Star" + i);
            Transform flag = tf.Find("Flag");
            m_listStar.Add(tf);
            m_listFlag.Add(flag);

        }

        // The progress view is shown by default until SetGradeInfo decides otherwise.
        m_tfFull.gameObject.SetActive(false);

        Transform tfOK = transform.Find("ButtonOK");
        Button btnOK = tfOK.GetComponent<Button>();
        btnOK.onClick.AddListener(OnOK);

        Transform tfCancel = transform.Find("ButtonCancel");
        Button btnCancel = tfCancel.GetComponent<Button>();
        btnCancel.onClick.AddListener(OnCancel);

        m_textLeftTime = transform.Find("ButtonCancel/Text").GetComponent<Text>();

        // The helper is created only once, even if Awake runs again.
        if (m_hItem == null)
        {
            m_hItem = HeadIconMgr.Instance.NewHeadIconItem(m_imgHeadIcon.transform);
        }
    }

    void Start()
    {
        
    }

        
    void Update()
    {
        m_fRunTime += Time.deltaTime;

        // Timing out calls OnCancel, which sends a refusal and deactivates the popup, which in
        // turn stops Update.
        if (m_fRunTime > GameDefine.MAXWAITTIME)
        {
            OnCancel();
        }
        else
        {
            float fLeftTime = GameDefine.MAXWAITTIME - m_fRunTime;
            // The label shows whole seconds rounded down; with 2.7 seconds left it reads 拒绝(2).
            m_textLeftTime.text = "拒绝(" + Mathf.FloorToInt(fLeftTime) + ")";
        }
        
    }

    /// <summary>
    /// 头像
    /// </summary>
    private void SetIcon(short sID)
    {
        // 自定义图片
        if(sID == GameDefine.CustomHeadIcon)
        {
            PhotoLoadMgr.Instance().LoadCustomHead(m_data.uPlayerID, delegate(string strName,Texture tex)
            {
                if (tex == null)
                {
                    return;
                }
                m_imgHeadIcon.sprite = Sprite.Create((Texture2D)tex,new Rect(0,0,tex.width,tex.height), new Vector2(0.5f,0.5f));
                return;
            });
        }
        else
        {
            Protoheadicon pt = Singleton<ProtoManager>.instance.ProtoHeadIconTable.get(sID);
            ResLoadMgr.Instance().LoadRes(pt.sprite, BundleResType.BundleResType_Icon
                                          ,delegate(BundleRes br)
            {
                Texture2D mTexture = br.m_resObj as Texture2D;
                if (mTexture == null)
                {
                    return;
                }
                m_imgHeadIcon.sprite = Sprite.Create(mTexture, new Rect(0, 0, mTexture.width, mTexture.height), new Vector2(0.5f, 0.5f));
                return;
            });
        }
        
    }

    /// <summary>
    /// 设置阶位段的信息
    /// </summary>
    /// <param name="sGrade">阶位段ID.</param>
    /// <param name="nStar">星星数量.</param>  
    private void SetGradeInfo(short sGrade, int nStar)
    {
        // Grade 0 is logged and leaves both the icon and the stars unchanged.
        if (sGrade == 0)
        {
            Debug.LogWarning("Get sGrade is 0 and modify to 1");
            return;
        }

        Protograde ptGrade = Singleton<ProtoManager>.instance.ProtoGradeTable.get(sGrade);

        if (ptGrade != null)
        {
            // The icon appears when the load callback runs, which can be after the rest of the
            // popup has been filled.
            ResLoadMgr.Instance().LoadRes(ptGrade.icon, BundleResType.BundleResType_Icon
                                          ,delegate(BundleRes br)
            {
                Texture2D mTexture = br.m_resObj as Texture2D;
                if (mTexture == null)
                {
                    return;
                }
                m_imgGradeIcon.sprite = Sprite.Create(mTexture, new Rect(0, 0, mTexture.width, mTexture.height), new Vector2(0.5f, 0.5f));
                m_imgGradeIcon.gameObject.SetActive(true);
                return;
            });
        }
        

        // 判断满级的段位，显示满星等级
        short sMaxGrade = Singleton<ProtoManager>.instance.GetMaxGrade();
        // Same rule as the honor card: ranks at or above the highest grade in the table show a
        // numeric star count instead of star slots.
        if (sGrade >= sMaxGrade)
        {
            m_tfFull.gameObject.SetActive(true);
            m_tfGradeProgress.gameObject.SetActive(false);
            m_textFullStarNum.text = nStar.ToString();
        }
        else
        {
            m_tfFull.gameObject.SetActive(false);
            m_tfGradeProgress.gameObject.SetActive(true);

            for (int i = 0; i < MaxStar; ++i)
            {
                // Earned stars turn on the flags, and the grade's starnum decides how many slots
                // are visible at all.
                m_listFlag[i].gameObject.SetActive(i < nStar);
                m_listStar[i].gameObject.SetActive(i < ptGrade.starnum);
            }
        }
    }

    /// <summary>
    /// 邀请
    /// </summary>
    public void Notice(InviterInfo info)
    {
        m_data = info;

        // The head comes from the HeadIconItem helper, not from SetIcon.
        m_hItem.SetData(m_data.uPlayerID, (short)info.uHeadIcon);
        SetGradeInfo((short)info.uGrade, (short)info.uStar);
        m_textAccountName.text = m_data.strAccountName;

        // A uSex of 0 is shown as male; every other value is shown as female.
        bool bBoy = (m_data.uSex == 0);
        m_tfBoyFlag.gameObject.SetActive(bBoy);
        m_tfGirlFlag.gameObject.SetActive(!bBoy);

        // The popup is activated only if it is hidden; an invitation arriving while it is open
        // replaces the shown data in place.
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }

        // Resetting after showing gives each invitation the full wait time.
        m_fRunTime = 0f;
    }

    /// <summary>
    /// 接受
    /// </summary>
    private void OnOK()
    {
        ServerMsgMgr.Instance().AnswerInviteNotice(m_data, true);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 拒绝
    /// </summary>
    private void OnCancel()
    {
        ServerMsgMgr.Instance().AnswerInviteNotice(m_data, false);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 设置可见性
    /// </summary>
    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);
    }

}
