/*
 * Builds and sends a squad recruitment broadcast: the player picks whether applicants need
 * approval, a minimum grade and an optional notice, and sees the cost of broadcasting. The first
 * SetEnable runs Init, which fills the grade dropdown once from the grade table. Every later call
 * goes straight to Refresh, which resets the form and loads the squad icon and the cost currency
 * icon asynchronously. OnDo screens the notice against the masked-word table and, if it passes,
 * hands the three values to the server.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ZDMemRecruitPanel : UIPanel
{
	private static ZDMemRecruitPanel m_instance;

	private Image m_imgIcon;

	private InputField m_inputNotice;

	private Toggle m_tgCheck;

	private Dropdown m_dpGrade;

	private Image m_imgCostType;

	private Text m_textCostMoney;

	/// <summary>
	/// Set by Init so the dropdown options are built only once.
	/// </summary>
	private bool m_bInit;

	/// <summary>
	/// Number of grade entries; the dropdown holds one more option, because index 0 means no grade
	/// limit.
	/// </summary>
	private int m_nMaxIndex;

	public static ZDMemRecruitPanel Instance()
	{
		return ZDMemRecruitPanel.m_instance;
	}

	private void Awake()
	{
		ZDMemRecruitPanel.m_instance = this;
		this.m_imgIcon = base.transform.Find("tuteng/Image").GetComponent<Image>();
		this.m_inputNotice = base.transform.Find("InputNotice").GetComponent<InputField>();
		this.m_tgCheck = base.transform.Find("NeedCheck").GetComponent<Toggle>();
		this.m_dpGrade = base.transform.Find("NeedGrade").GetComponent<Dropdown>();
		Button component = base.transform.Find("ButtonClose").GetComponent<Button>();
		component.onClick.AddListener(delegate
		{
			this.SetEnable(false);
		});
		Button component2 = base.transform.Find("ButtonLeft").GetComponent<Button>();
		component2.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnClickLeft));
		Button component3 = base.transform.Find("ButtonRight").GetComponent<Button>();
		component3.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnClickRight));
		Button component4 = base.transform.Find("Button").GetComponent<Button>();
		component4.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnDo));
		this.m_imgCostType = base.transform.Find("Button/Coin").GetComponent<Image>();
		this.m_textCostMoney = base.transform.Find("Button/Cost").GetComponent<Text>();
	}

	public void SetEnable(bool bEnable)
	{
		base.gameObject.SetActive(bEnable);
		// Both branches run whether the panel is being shown or hidden.
		if (this.m_bInit)
		{
			this.Refresh();
		}
		else
		{
			this.Init();
		}
	}

	private void Init()
	{
		Dictionary<short, Protograde> dictionary = Singleton<ProtoManager>.instance.ProtoGradeTable.get();
		this.m_nMaxIndex = dictionary.Count;
		List<string> list = new List<string>();
		// Option 0 is the no-limit entry, so grade names take indexes 1 to m_nMaxIndex in the
		// table's enumeration order; with three grades the options run from 0 to 3.
		list.Add("不限");
		foreach (KeyValuePair<short, Protograde> current in dictionary)
		{
			list.Add(current.Value.name);
		}
		this.m_dpGrade.ClearOptions();
		this.m_dpGrade.AddOptions(list);
		this.m_bInit = true;
		this.Refresh();
	}

	private void Refresh()
	{
		int selfIcon = ZDMgr.Instance().GetSelfIcon();
		Protozdicon protozdicon = Singleton<ProtoManager>.instance.ProtoZDIconTable.get(selfIcon);
		if (protozdicon != null)
		{
			// The icon arrives through a callback; a load that yields no Texture2D leaves the
			// previous sprite in place.
			ResLoadMgr.Instance().LoadRes(protozdicon.icon, BundleResType.BundleResType_Icon, delegate(BundleRes br)
			{
				Texture2D texture2D = br.m_resObj as Texture2D;
				if (texture2D == null)
				{
					return;
				}
				this.m_imgIcon.sprite = Sprite.Create(texture2D, new Rect(0f, 0f, (float)texture2D.width, (float)texture2D.height), new Vector2(0.5f, 0.5f));
			});
		}
		// Each opening resets the form: empty notice, approval required, no grade limit.
		this.m_inputNotice.text = string.Empty;
		this.m_tgCheck.isOn = true;
		this.m_dpGrade.value = 0;
		this.m_textCostMoney.text = Singleton<ProtoManager>.instance.ZDBroadRecruitMoney.ToString();
		Protoitem protoitem = Singleton<ProtoManager>.instance.ProtoItemTable.get(Singleton<ProtoManager>.instance.ZDBroadRecruitType);
		if (protoitem != null)
		{
			ResLoadMgr.Instance().LoadRes(protoitem.icon, BundleResType.BundleResType_Icon, delegate(BundleRes br)
			{
				Texture2D texture2D = br.m_resObj as Texture2D;
				if (texture2D == null)
				{
					return;
				}
				this.m_imgCostType.sprite = Sprite.Create(texture2D, new Rect(0f, 0f, (float)texture2D.width, (float)texture2D.height), new Vector2(0.5f, 0.5f));
			});
		}
	}

	private void OnClickLeft()
	{
		// Stops at option 0, the no-limit entry.
		if (this.m_dpGrade.value > 0)
		{
			this.m_dpGrade.value--;
		}
	}

	private void OnClickRight()
	{
		if (this.m_dpGrade.value <= this.m_nMaxIndex)
		{
			this.m_dpGrade.value++;
		}
	}

	private void OnDo()
	{
		bool flag = this.m_tgCheck.isOn;
		// The selected dropdown index is sent unchanged, so 0 asks for no grade limit and n for
		// the nth grade option.
		ushort num = (ushort)this.m_dpGrade.value;
		string strNotice = this.m_inputNotice.text;
		if (this.CheckNotice(strNotice))
		{
			ServerMsgMgr.Instance().BroadZDRecruit(flag, num, strNotice);
		}
	}

	private bool CheckNotice(string strNotice)
	{
		// An empty notice needs no screening and passes.
		if (strNotice == string.Empty || strNotice == string.Empty)
		{
			return true;
		}
		if (!this.CheckMaskingwordOK(strNotice))
		{
			// Shows notice 6021 and blocks the broadcast.
			NoticeMgr.Instance().Notice(6021);
			return false;
		}
		return true;
	}

	private bool CheckMaskingwordOK(string strName)
	{
		if (strName == string.Empty || strName == string.Empty)
		{
			return true;
		}
		Dictionary<int, Protomaskingword> dictionary = Singleton<ProtoManager>.instance.ProtoMaskwordTable.get();
		// Plain substring match against every masked word; the first hit rejects the text.
		foreach (KeyValuePair<int, Protomaskingword> current in dictionary)
		{
			if (strName.Contains(current.Value.word))
			{
				return false;
			}
		}
		return true;
	}
}
