/*
 * Clickable button that opens the shared TipPanel showing the tip whose ID is set in m_nTipID.
 */
using UnityEngine;
using UnityEngine.UI;
public class Tip : ButtonExp {

    public int m_nTipID;
    // Use this for initialization
    void Start () {
        OnClickExp.AddListener(OnClick);
	}
    
    void OnClick()
    {
        TipPanel.Instance().SetTipInfo(m_nTipID);
    }
}
