/*
 * A lazily created singleton that lives on a new GameObject and posts one form field to a URL read
 * from default-data row 0. When the request succeeds, respCode "1" shows notice 5201 and any other
 * code passes the raw response to callJavaPay. Fifteen seconds after the request finishes, notice
 * 5202 is shown if no respCode has been recorded.
 */
using UnityEngine;
using System.Collections;
using BestHTTP.JSON;
using System.Collections.Generic;

public class BuyGoldMgr : MonoBehaviour
{
    private static GameObject container;
    private static BuyGoldMgr _instance = null;
    private string m_msg;

    public static BuyGoldMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                container = new GameObject();
                container.name = "BuyGoldMgr";
                _instance = container.AddComponent(typeof(BuyGoldMgr)) as BuyGoldMgr;                
            }
            return _instance;
        }
    }   

    public void StartDownDataToWeb(string str)
    {
        string url = string.Empty;
        int defaultType = 0;
        Protodefaultdata pt = Singleton<ProtoManager>.instance.ProtoDefaultTable.get(defaultType);
        // Without that data row the request is never sent.
        if (pt != null)
        {
            url = pt.valueString[0].ToString();
        }
        else
            return;

        StartCoroutine(PostData(str, url));
    }

    IEnumerator PostData(string str, string url)
    {

        WWWForm form = new WWWForm();
        form.AddField("myform_action", str);

        WWW www = new WWW(url, form);
        yield return www;

        if (www.isDone && www.error == null)
        {
            object objValue = Json.Decode(www.text);
            // The response must decode to a JSON object that has a respCode entry, or this cast
            // and lookup throw.
            Dictionary<string, object> dicTmp = (Dictionary<string, object>)objValue;
            m_msg = dicTmp["respCode"].ToString();
            if (m_msg == "1")
            {
                NoticeMgr.Instance().Notice(5201);
            }else
            {
                SelfCommonUser.Instance().callJavaPay(www.text);
            }

        }

        // The timer starts only after the request completes. m_msg keeps the code from earlier
        // calls, so once any response has set it, later timeouts show nothing.
        Timer.Instance().AddTimer(15.0f, false, () => {
            if (m_msg == string.Empty || m_msg == null)
            {
                NoticeMgr.Instance().Notice(5202);
            }
        }, eTimerType.eTimerType_Normal);
    }


}
