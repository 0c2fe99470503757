/*
 * Match invitation prompt with a countdown. Notice shows the prompt, resets the timer and fills
 * the inviter name into notice 13009. While the prompt is active, Update counts elapsed time and
 * refuses automatically once ZDINVITEWAITTIME passes. Accepting answers true and opens
 * ZDFirePanel, refusing answers false, and both hide the prompt.
 */
using UnityEngine;
using UnityEngine.UI;


public class ZDMatchInvite : MonoBehaviour
{
    private static ZDMatchInvite m_instance = null;

    Text m_textLeftTime = null;
    float m_fRunTime = 0;

    Text m_textInfo = null;
    
    public static ZDMatchInvite Instance()
    {
        return m_instance;
    }


    void Awake()
    {
        m_instance = this;

        m_textInfo = transform.Find("bg/Text").GetComponent<Text>();

        Button btnOK = transform.Find("bg/ButtonApply").GetComponent<Button>();
        btnOK.onClick.AddListener(OnOK);

        Button btnNO = transform.Find("bg/ButtonRefuse").GetComponent<Button>();
        btnNO.onClick.AddListener(OnCancel);
        m_textLeftTime = transform.Find("bg/ButtonRefuse/Text").GetComponent<Text>();
    }

    void Start()
    {
    }

    void Update()
    {
        m_fRunTime += Time.deltaTime;

        // Update runs only while the object is active, so the timer advances only while the prompt
        // is shown.
        if (m_fRunTime> GameDefine.ZDINVITEWAITTIME)
        {
            OnCancel();
            return;
        }

        float fLeft = GameDefine.ZDINVITEWAITTIME - m_fRunTime;

        // The refuse button shows whole seconds left, rounded down: with a wait of 10 and 3.4
        // elapsed, 6.6 remain and 6 is shown.
        m_textLeftTime.text = "拒绝(" + Mathf.FloorToInt(fLeft) + ")";
    }

    public void Notice(string strLeader)
    {
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }

        m_fRunTime = 0;

        string strNotice = NoticeMgr.Instance().GetNoticeString(13009);
        m_textInfo.text = string.Format(strNotice, strLeader);
    }

    void OnOK()
    {
        ServerMsgMgr.Instance().ZDAnswerMatchInvite(true);
        ZDFirePanel.Instance().SetEnable(true);

        gameObject.SetActive(false);
    }

    void OnCancel()
    {
        ServerMsgMgr.Instance().ZDAnswerMatchInvite(false);

        gameObject.SetActive(false);
    }

    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);
    }
}
