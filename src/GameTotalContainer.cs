/*
 * Fills a player summary view from two separate inputs. Awake resolves every child widget by a
 * fixed path once. Refresh then writes the level, the experience fraction and the grade display
 * from an ATTR record; the grade display is an icon plus either a star row or a full-grade
 * counter. ReceiveData writes solo and team match statistics into two parallel text columns.
 * Refresh and ReceiveData do not depend on each other, but both need Awake to have cached the
 * widgets first.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class GameTotalContainer : MonoBehaviour
{
    /// <summary>
    /// Number of star slots built in Awake (Star0 to Star4). A grade with more stars than this
    /// still shows only five slots.
    /// </summary>
    private const int MaxStar = 5;

    //头衔
    private Text m_textLevel;
    //经验
    private Text m_textExp;
    private Slider m_sliderExp;
    //段位
    private Text m_textTimesSingle;
    private Text m_textMvpSingle;
    private Text m_textEatElementSingle;
    private Text m_textEatRoleSingle;
    private Text m_textMaxWeightSingle;

    private Text m_textTimesTeam;
    private Text m_textMvpTeam;
    private Text m_textEatElementTeam;
    private Text m_textEatRoleTeam;
    private Text m_textMaxWeightTeam;

    private Transform m_tfGradeProgress;
    private Transform m_tfFull;
    private Image m_imgGradeIcon;
    private Text m_textFullStarNum;
    /// <summary>
    /// Parallel to m_listFlag: index i holds star slot i here and that slot's Flag child there, so
    /// m_listFlag[i] is the filled marker for m_listStar[i].
    /// </summary>
    private List<Transform> m_listStar = new List<Transform>();
    private List<Transform> m_listFlag = new List<Transform>();

    void Awake()
    {
        m_textLevel = transform.Find("Level").GetComponent<Text>();
        m_sliderExp = transform.Find("ExpSlider").GetComponent<Slider>();
        // The bar only displays experience, so the user cannot drag it.
        m_sliderExp.interactable = false;
        m_imgGradeIcon = transform.Find("GradeIcon").GetComponent<Image>();
        // Stays hidden until Refresh's icon load delivers a texture, so no empty image shows while
        // loading or when the load fails.
        m_imgGradeIcon.gameObject.SetActive(false);
        m_tfGradeProgress = transform.Find("GradeStar/Progress");
        for (int index = 0; index < MaxStar; index++)
        {
            Transform tfStar = m_tfGradeProgress.Find("Star"+index);
            Transform tfFlag = tfStar.Find("Flag");
            m_listStar.Add(tfStar);
            m_listFlag.Add(tfFlag);
        }
        m_tfFull = transform.Find("GradeStar/Full");
        m_textFullStarNum = m_tfFull.Find("Text").GetComponent<Text>();

        m_textTimesSingle = transform.Find("SinglePlayCount").GetComponent<Text>();
        m_textMvpSingle = transform.Find("SingleMVP").GetComponent<Text>();
        m_textEatElementSingle = transform.Find("SingleEatElement").GetComponent<Text>();
        m_textEatRoleSingle = transform.Find("SingleEatPlayer").GetComponent<Text>();
        m_textMaxWeightSingle = transform.Find("SingleMaxWeight").GetComponent<Text>();

        m_textTimesTeam = transform.Find("TeamPlayCount").GetComponent<Text>();
        m_textMvpTeam = transform.Find("TeamMVP").GetComponent<Text>();
        m_textEatElementTeam = transform.Find("TeamEatElement").GetComponent<Text>();
        m_textEatRoleTeam = transform.Find("TeamEatPlayer").GetComponent<Text>();
        m_textMaxWeightTeam = transform.Find("TeamMaxWeight").GetComponent<Text>();
    }

    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);
    }

    public void Refresh(ATTR attr)
    {
        // 头衔
        short sRank = attr.sLevel;
        Protorole_level levelData = Singleton<ProtoManager>.instance.ProtoRolelevelTable.get((int)sRank);
        int nExp = attr.nExp;
        m_textLevel.text = sRank.ToString();
        if (levelData != null)
        {
            // Fraction of this level's required experience: 150 of 600 gives 0.25. When the level
            // row is missing, the bar keeps its previous value.
            m_sliderExp.value = nExp / (float)levelData.exp;
        }
        //段位
        short sGrade = attr.sGrade;
        short sStar = attr.sStar;
        Protograde gradeData = Singleton<ProtoManager>.instance.ProtoGradeTable.get(sGrade);
        // Highest grade in the table. Reaching or passing it switches the star row to the
        // full-grade counter in RefreshGradeInfo.
        short sMax = Singleton<ProtoManager>.instance.GetMaxGrade();
        if (gradeData != null)
        {
            // The icon arrives through a callback, so it may appear after the rest of the view. A
            // result that is not a Texture2D leaves the icon unchanged.
            ResLoadMgr.Instance().LoadRes(gradeData.icon, BundleResType.BundleResType_Icon, (BundleRes br) =>{
                Texture2D t2d = br.m_resObj as Texture2D;
                if (t2d == null)
                {
                    return;
                }
                m_imgGradeIcon.sprite = Sprite.Create(t2d, new Rect(0, 0, t2d.width, t2d.height), new Vector2(0.5f, 0.5f));
                m_imgGradeIcon.gameObject.SetActive(true);
            });
            // The star row is only updated when the grade row exists; otherwise the previous grade
            // display remains.
            RefreshGradeInfo(sGrade, sMax, sStar, gradeData.starnum);
        }
    }

    /// <summary>
    /// At or above the top grade, only the star count is printed as a number. Below it, slots under
    /// sMaxStar are shown and slots under sCurStar get their flag. For example, sMaxStar 3 and
    /// sCurStar 2 show Star0 to Star2, with flags on Star0 and Star1.
    /// </summary>
    void RefreshGradeInfo(short sCur, short sMax, short sCurStar, int sMaxStar)
    {
        if (sCur >= sMax)
        {
            m_tfFull.gameObject.SetActive(true);
            m_tfGradeProgress.gameObject.SetActive(false);
            m_textFullStarNum.text = sCurStar.ToString();
        }
        else
        {
            m_tfFull.gameObject.SetActive(false);
            m_tfGradeProgress.gameObject.SetActive(true);
            for (int index = 0; index < MaxStar; index ++)
            {
                m_listStar[index].gameObject.SetActive(index < sMaxStar);
                m_listFlag[index].gameObject.SetActive(index < sCurStar);
            }
        }
    }

    /// <summary>
    /// A uType of 1 goes to the solo column and every other value goes to the team column. If the
    /// list carries two entries of the same kind, the later one overwrites the earlier.
    /// </summary>
    public void ReceiveData(List<GameInfoData> listData)
    {
        for (int index = 0; index < listData.Count; index ++)
        {
            GameInfoData data = listData[index];
            if (data.uType == 1)
            {
                RefreshSingle(data);
            }
            else
            {
                RefreshTeam(data);
            }
        }
    }

    private void RefreshSingle(GameInfoData data)
    {
        m_textTimesSingle.text = data.uTimes.ToString();
        m_textMvpSingle.text = data.uMVP.ToString();//最有贡献奖
        m_textEatElementSingle.text = data.uEatNum.ToString();//吃掉微粒数量
        m_textEatRoleSingle.text = data.uEatRole.ToString();//吃掉玩家
        m_textMaxWeightSingle.text = data.uMaxWeight.ToString();//最大吨重
    }

    private void RefreshTeam(GameInfoData data)
    {
        m_textTimesTeam.text = data.uTimes.ToString();
        m_textMvpTeam.text = data.uMVP.ToString();//最有贡献奖
        m_textEatElementTeam.text = data.uEatNum.ToString();//吃掉微粒数量
        m_textEatRoleTeam.text = data.uEatRole.ToString();//吃掉玩家
        m_textMaxWeightTeam.text = data.uMaxWeight.ToString();//最大吨重
    }
}
