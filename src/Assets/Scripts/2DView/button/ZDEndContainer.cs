/*
 * Shows one team's row on the end-of-fight screen. Awake finds the child widgets by name, and
 * SetData fills them from a zhdui_score entry. SetData sets the name, the score with a coloured
 * change, the win or lose flag and the team icon.
 */
using google.protobuf;
using msg_class;
using UnityEngine;
using UnityEngine.UI;

public class ZDEndContainer : MonoBehaviour
{
    Image m_imgICon;
    Text m_textName;
    Text m_textScore;
    Transform m_tfWin;
    Transform m_tfLose;

    void Awake()
    {
        m_imgICon = transform.Find("Icon").GetComponent<Image>();
        m_textName = transform.Find("Text").GetComponent<Text>();
        m_textScore = transform.Find("Score").GetComponent<Text>();
        m_tfWin = transform.Find("FlagWin");
        m_tfLose = transform.Find("FlagLose");
    }

    public void SetData(zhdui_score info)
    {
        m_textName.text = info.zhanduiname;
        // A change of zero or more is green with an added "+". A negative one is red and gets its
        // minus sign from the number, so score 120 with addscore -5 reads "120(-5)" in red.
        if (info.addscore >= 0)
        {
            m_textScore.text = info.score.ToString() + "<color=#4cf048>(+" + info.addscore + ")</color>";
        }
        else
        {
            m_textScore.text = info.score.ToString() + "<color=#ef1e1e>(" + info.addscore + ")</color>";
        }

        // winflag 1 shows only FlagWin and 0 shows only FlagLose, while any other value hides
        // both.
        m_tfWin.gameObject.SetActive(info.winflag == 1);
        m_tfLose.gameObject.SetActive(info.winflag == 0);

        Protozdicon protoZdicon = Singleton<ProtoManager>.instance.ProtoZDIconTable.get((int)info.icon);
        // If the icon ID has no table row, the image keeps whatever sprite it had before.
        if (protoZdicon != null)
        {
            ResLoadMgr.Instance().LoadRes(protoZdicon.icon, BundleResType.BundleResType_Icon, (BundleRes br) =>
            {
                Texture2D texIcon = br.m_resObj as Texture2D;
                if (texIcon == null)
                {
                    return;
                }

                m_imgICon.sprite = Sprite.Create(texIcon, new Rect(0.0f, 0.0f, texIcon.width, texIcon.height), new Vector2(0.5f, 0.5f));
            });
        }
    }
}
