/*
 * Confirmation dialog whose OK button and close button both call OK, which hides the panel and
 * then asks GameStateMgr to restart.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiscontinuedPanel : UIPanel {

	//singleton begin
	private static DiscontinuedPanel m_instance;
	//singleton end
	
	public static DiscontinuedPanel Instance()
	{
		return m_instance;
	}
		
	void Awake()
	{
		m_instance = this;

		Transform btn = this.transform.Find("Button");

		Button  btnOk = btn.GetComponent<Button>();
		
		btnOk.onClick.AddListener(OK);

		Button  btnSet = this.transform.Find("ButtonClose").GetComponent<Button>();
	
		btnSet.onClick.AddListener(OK);
	}
	
	void Start()
	{
	}

	void Update()
	{
	}
	
	public override void SetEnable( bool bEnable )
	{
		base.SetEnable(bEnable);
	}
	
	private void OK()
	{
		// The panel is hidden before Restart is called.
		SetEnable(false);
		GameStateMgr.Instance().Restart ();
	}
}
