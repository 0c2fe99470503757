/*
 * Shows one season's honor card: the season number, the rank's name and icon, and either a row of
 * star slots or a full-rank counter. It also places the card in a three-column grid. Awake looks
 * up every child it needs once, including five star slots and their flags, so it must run before
 * SetData. SetData reads the rank from the grade table, fills the text right away and sets the
 * icon later, when the resource loader calls back. SetGradeInfo picks between the star-row view
 * and the full-rank view by comparing the rank with the highest rank the table holds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 实现荣耀模块的单个项
/// </summary>
public class HornoContainer : MonoBehaviour
{

    /// <summary>
    /// Width and height of one card; SetData places cards with a fixed 450 by 650 step rather than
    /// reading these.
    /// </summary>
    private const float m_fWidth = 400f;                    // 单个荣耀模块宽
    private const float m_fHeight = 600f;                   // 单个荣耀模块高
    private const int MaxStar = 5;                          // 显示的星星

    private Text m_textName;                                // 模块的名字
    private Image m_imgIcon;                                // 模块的的Icon
    private Text m_textGradeName;                           // 阶位段的名字
    /// <summary>
    /// The Star0..Star4 slots under GradeStar/Progress, in index order; m_listFlag holds each
    /// slot's Flag child at the same index.
    /// </summary>
    private List<Transform> m_listStar = new List<Transform>();    // 阶位段的星星
    private List<Transform> m_listFlag = new List<Transform>();    // 阶位段的旗帜
    private Transform m_tfGradeProgress;                    // 阶位段的星星
    private Transform m_tfFull;                             // 阶位段的满星
    private Text m_textFullStarNum;                         // 满星上的数量

    void Awake()
    {
        m_textName = transform.Find("Text").GetComponent<Text>();
        m_imgIcon = transform.Find("IconRange/Icon").GetComponent<Image>();
        m_textGradeName = transform.Find("GradeName").GetComponent<Text>();
        m_tfGradeProgress = transform.Find("GradeStar/Progress");
        m_tfFull = transform.Find("GradeStar/Full");
        m_textFullStarNum = m_tfFull.Find("Text").GetComponent<Text>();

        // 通过Find来寻找五个星星，三个阶位
        for (int i = 0; i < MaxStar; ++i)
        {
            // Star children must be named Star0 to Star4, and each must have a Flag child, or the
            // lookups below fail.
            Transform tf = m_tfGradeProgress.Find("Star" + i);
            Transform flag = tf.Find("Flag");
            m_listStar.Add(tf);
            m_listFlag.Add(flag);
        }
    }

    /// <summary>
    /// 设置赛季的数据
    /// </summary>
    public void SetData(ushort uMID, ushort uGID, ushort uStar, int nIndex)
    {
        m_textName.text = string.Format("第{0}赛季", uMID);
        // The grade lookup can return null; in that case the name and icon are left as they were.
        Protograde ptGrade = Singleton<ProtoManager>.instance.ProtoGradeTable.get((short)uGID);
        SetGradeInfo((short)uGID, uStar);
        if (ptGrade != null)
        {
            m_textGradeName.text = ptGrade.name;
            // The icon is applied in the callback, so it can show up a frame or more after the
            // text.
            ResLoadMgr.Instance().LoadRes(ptGrade.icon, BundleResType.BundleResType_Icon
                                          , delegate(BundleRes br)
            {
                Texture2D mTexture = br.m_resObj as Texture2D;
                if (mTexture == null)
                {
                    return;
                }
                // The sprite covers the whole texture, with its pivot at the centre.
                m_imgIcon.sprite = Sprite.Create(mTexture, new Rect(0, 0, mTexture.width, mTexture.height) , new Vector2(0.5f, 0.5f));
                return;
            });
        }

        // 根据下标算出位置
        transform.localPosition = new Vector3(450f * (nIndex % 3), -650f * (nIndex / 3), 0f);
    }


    /// <summary>
    /// 设置阶位段的信息
    /// </summary>
    /// <param name="sGrade">阶位段ID.</param>
    /// <param name="nStar">星星数量.</param>  
    private void SetGradeInfo(short sGrade, int nStar)
    {
        // Grade 0 leaves the star area as it is, with neither view switched.
        if (sGrade == 0)
        {
            return;
        }

        Protograde ptGrade = Singleton<ProtoManager>.instance.ProtoGradeTable.get(sGrade);

        // 判断满级的段位，显示满星等级
        short sMaxGrade = Singleton<ProtoManager>.instance.GetMaxGrade();
        // Grades at or above the table's maximum show the Full view with a plain star count, so
        // any number of stars can be shown there.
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

            // With starnum 3 and nStar 2, slots 0 to 2 are shown and slots 0 and 1 get their flag,
            // which leaves one earned-star gap.
            for (int i = 0; i < MaxStar; ++i)
            {
                m_listFlag[i].gameObject.SetActive(i < nStar);
                m_listStar[i].gameObject.SetActive(i < ptGrade.starnum);
            }
        }
    }

}
