/*
 * Lists teams that are recruiting. Enabling it asks the server for the list. ZDMgr's recruit-list
 * event passes team IDs to RefreshList, which fills rows cloned from a hidden template under the
 * scroll content. RefreshList also restarts a once-per-second cooldown display. Disabling the
 * panel stops that timer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public class ZDRecruitPanel : MonoBehaviour {
	private static ZDRecruitPanel	m_instance = null;
	public static ZDRecruitPanel	Instance()
	{
		return m_instance;
	}

	private Transform	m_tfRecruit = null;
	private Transform	m_tfParent = null;
	private InputField	m_inputSearch = null;
	private Transform	m_tfCool = null;
	private Text		m_textLeftTime = null;
	private List<RecruitItem>	m_listRecruit = new List<RecruitItem>();
	void Awake()
	{		
		m_instance = this;
		m_tfParent = this.transform.Find("Scroll View/Viewport/Content");
		// A template row: it is hidden at once and only its clones are shown.
		m_tfRecruit = m_tfParent.Find("RecruitItem");
		m_tfRecruit.gameObject.SetActive(false);
		m_tfCool = this.transform.Find("CoolTime");
		m_textLeftTime = m_tfCool.Find("LeftTime").GetComponent<Text>();

		
		ZDMgr.Instance().m_eventRecruitList += RefreshList;
	}

	void OnDestroy(){
		ZDMgr.Instance().m_eventRecruitList -= RefreshList;
	}

	IEnumerator UpdateLeftTime(){
		// The cooldown label starts hidden. Each second it is shown with the remaining time while
		// ZDMgr reports more than 0, else hidden. The loop ends only when coroutines are stopped.
		m_tfCool.gameObject.SetActive(false);
		while(true)
		{
			yield return new WaitForSeconds(1);
			ulong uLeft = ZDMgr.Instance().GetLeftCoolTime();
			if(uLeft > 0){
				m_tfCool.gameObject.SetActive(true);
				m_textLeftTime.text = GameDefine.TransLateLeftTime(uLeft);
			}else{
				m_tfCool.gameObject.SetActive(false);
			}
		}
	}

	public void SetEnable(bool bEnable)
	{
        this.gameObject.SetActive(bEnable);
		if (bEnable)
		{
			ServerMsgMgr.Instance().ZDGetRecruitList();
		}
		else
		{
			this.StopAllCoroutines();
		}
	}

	private void RefreshList(List<ulong> list){
		// Coroutines cannot start on an inactive object, and an inactive panel needs no rows.
		if(!this.gameObject.activeInHierarchy){
			return;
		}
		// The timer is restarted so only one loop runs.
		this.StopAllCoroutines();
		this.StartCoroutine(UpdateLeftTime());

		for(int i = 0; i < m_listRecruit.Count; i++){
			m_listRecruit[i].gameObject.SetActive(false);
		}
		int nCount = m_listRecruit.Count;
		for(int i = 0; i < list.Count; i++){
			RecruitItem t = null;
			if(i < nCount){
				t = m_listRecruit[i];
			}else{
				t = NewRecruitItem();
				m_listRecruit.Add(t);
			}
			t.gameObject.SetActive(true);
			ZDInfo info = ZDMgr.Instance().GetZDInfo(list[i]);
			// An ID with no ZDInfo still shows its row, holding whatever that row showed before.
			if(info != null){
				t.SetData(info);
			}
		}
	}

	private RecruitItem NewRecruitItem()
	{
		GameObject obj = Instantiate(m_tfRecruit.gameObject);
		obj.gameObject.SetActive(true);
		Vector3 basescale = obj.transform.localScale;
		obj.transform.SetParent(m_tfParent);
		obj.transform.localScale = basescale;
		// The clone gets RecruitItem here, and its Awake finds the row's children by path.
		RecruitItem t = obj.AddComponent<RecruitItem>();
		return t;
	}
	



}
