/*
 * Fills one honor entry from a record: a rank icon loaded asynchronously by rank number, labels
 * for rank and total score, and the season's year and month. SetWH fixes the entry's size inside a
 * layout group.
 */
using UnityEngine;
using UnityEngine.UI;
using msg_class;

public class ZDHonorContainer : MonoBehaviour
{
    private Image m_imgIcon;
    private Text m_textRank;
    private Text m_textDate;
    private Text m_textScore;

    private LayoutElement m_comLayElement;
    void Awake()
    {
        m_comLayElement = transform.GetComponent<LayoutElement>();
        m_imgIcon = transform.Find("Icon").GetComponent<Image>();
        m_textRank = transform.Find("bg1/Text").GetComponent<Text>();
        m_textDate = transform.Find("bg2/Time").GetComponent<Text>();
        m_textScore = transform.Find("bg2/Score").GetComponent<Text>();
    }

    public void SetData(zhdui_honor honor)
    {
        string strname = ZDMgr.Instance().GetIconnameWithRank(honor.rankno);
        // The icon is set later in a callback; if the loaded resource is not a texture, the
        // previous sprite stays.
        ResLoadMgr.Instance().LoadRes(strname, BundleResType.BundleResType_Icon, (BundleRes br) =>
            {
                Texture2D texIcon = br.m_resObj as Texture2D;
                if (texIcon == null)
                {
                    return;
                }
                m_imgIcon.sprite = Sprite.Create(texIcon, new Rect(0, 0, texIcon.width, texIcon.height), new Vector2(0.5f, 0.5f));
            });
        m_textRank.text = "第" + honor.rankno.ToString() + "名";
        m_textScore.text = "总积分:" + honor.score.ToString();
        System.DateTime dt = GameDefine.ConvertIntDatetime(honor.starttime);
        m_textDate.text = "赛季:" + dt.Year + "年" + dt.Month + "月";
    }
    public void SetWH(float fW, float fH)
    {
        // Setting both min and preferred sizes makes the layout give the entry exactly fW by fH.
        m_comLayElement.minHeight = fH;
        m_comLayElement.minWidth = fW;
        m_comLayElement.preferredWidth = fW;
        m_comLayElement.preferredHeight = fH;
    }
}
