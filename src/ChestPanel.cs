/*
 * Drives a chest screen with four numbered chest slots and two timed special boxes, one free and
 * one paid with gold. ChestPanel looks up its child widgets in Awake and adds a ChestItem
 * component to each slot. Server-driven calls such as InitBox, AddBox, UpdateBox and DelBox reach
 * a slot by its 1-based number and hand its end timestamp and state to that ChestItem. Each
 * ChestItem counts down against TimeSynchronization.ServerTimestamp every frame, while the panel
 * refreshes the special-box countdowns about once a second. Clicks are turned into confirm dialogs
 * or ServerMsgMgr requests, and listeners hear about changes through two delegate fields.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Widget for one chest slot: holds the chest ID, end timestamp and state, and shows exactly one of
/// the lock, opening or complete sub-panels, or hides itself when empty.
/// </summary>
public class ChestItem : MonoBehaviour
{
	/// <summary>
	/// 1-based slot number assigned by ChestPanel; it is sent back to the server when an opened
	/// chest is clicked.
	/// </summary>
	private ushort m_slot ;
	public ushort Slot { get{ return m_slot ; } set{ m_slot = value ; } }
	
	private Transform m_tfClosed ; 
	private Transform m_tfOpening ;
	private Transform m_tfComplete ;
	
	private Image m_imgIcon ;
	private Animation m_aniBox ;
	
	private Text m_textOpenCost ;
	private Text m_textOpenLeft ;
	
	/// <summary>
	/// Every view change goes through RefreshState, which reads this field; assigning it alone does
	/// not update the UI.
	/// </summary>
	private eChestState m_chestState = eChestState.eChestState_None ;
	public eChestState ChestState { get {return m_chestState;} }
	/// <summary>
	/// Remaining seconds kept as a float; it is only written while the chest is Opening.
	/// </summary>
	private float m_fLeftTime = 0;
	private uint m_chestID = 0 ;
	/// <summary>
	/// Server timestamp in seconds at which opening finishes; 0 with state Opening means the chest
	/// is already finished.
	/// </summary>
	private uint m_uEndTime = 0 ;
	public uint GetEndTimeSnap () { return m_uEndTime ; }
	public uint BoxID { get { return m_chestID ; } }
	
	/// <summary>
	/// Child paths are fixed; a missing child makes Find return null and the following GetComponent
	/// call throw.
	/// </summary>
	private void Awake () {
		m_tfClosed = transform.Find ( "State_lock" ) ;
		
		m_tfOpening = transform.Find ( "State_Opening" ) ;
		
		m_tfComplete = transform.Find ( "State_Complete" ) ;
		
		Button btn = transform.Find ( "Button" ).GetComponent < Button > () ;
		btn.onClick.AddListener ( OnClick ) ;
		
		m_imgIcon = transform.Find ( "Icon" ).GetComponent < Image > () ;
	    m_aniBox = transform.Find ( "Icon" ).GetComponent < Animation > () ;
		
		m_textOpenCost = transform.Find ( "State_Opening/Cost/ImmediatelyOpenCost" ).GetComponent < Text > () ;
		
		m_textOpenLeft = transform.Find ( "State_Opening/LeftTime" ).GetComponent < Text > () ;
	}
	
	private void Start () {
	}
	
	private void Update () {
		//正在打开 才刷新
		if ( m_chestState == eChestState.eChestState_Opening )
        {
			// Compares before subtracting because both values are unsigned, so a past end time
			// must not wrap to a huge value.
			if ( m_uEndTime > TimeSynchronization.ServerTimestamp ) {
				m_fLeftTime = m_uEndTime - TimeSynchronization.ServerTimestamp ;
			} else {
				m_fLeftTime = 0.0f ;
			}
			// The chest and rule tables are read again every frame so the display can be capped at
			// the rule's full box time.
			Protobox pbox = Singleton < ProtoManager >.instance.ProtoBoxMgr.get ( (int)m_chestID ) ;
			if ( pbox == null ) {
				Debug.LogError ( "Can not Get Chest ID = " + m_chestID ) ;
				return ;
			}
			Protoboxrule prule = Singleton < ProtoManager >.instance.ProtoBoxRuleTable.get ( (int)pbox.type ) ;
			if ( prule == null ) {
				Debug.LogError ( "Can not Get ChestRule, chestID = " + m_chestID ) ;
				return ;
			}
			int nLeftTime = (int)m_fLeftTime ;
			// When the countdown reaches zero the chest switches to Opened here; this frame still
			// writes 00:00:00 and a zero-time cost below.
			if ( nLeftTime <= 0 ) {
				nLeftTime = 0 ;
				m_chestState = eChestState.eChestState_Opened ;
				RefreshState () ;
			}
			// Caps the display at the rule's total time in case the server end time is further
			// away than one full opening.
			if ( nLeftTime > prule.boxtime ) {
				nLeftTime = prule.boxtime ;
			}
			// Splits seconds into hh:mm:ss; for example 3725 gives 3725/3600=1, 3725/60%60=2,
			// 3725%60=5, shown as 01:02:05.
			m_textOpenLeft.text = string.Format ( "{0:d2}:{1:d2}:{2:d2}", nLeftTime/3600, nLeftTime/60%60 , nLeftTime%60 ) ;
			m_textOpenCost.text = GameDefine.GetCostOfTime ( nLeftTime ).ToString () ;
		}
		else if ( m_chestState == eChestState.eChestState_Opened )
        {
			//播放动画
			m_aniBox.Play ( "boxopenui" ) ;
			// Called every frame while Opened, which also overrides the speed of 0 that
			// RefreshState sets before the switch.
			m_aniBox[ "boxopenui" ].speed = 1.0f ;
		}
	}

	/// <summary>
	/// Clears the slot to None, which hides the whole widget through SetEnable(false); ID and end
	/// time are kept.
	/// </summary>
	public void DelBox () {
		m_chestState = eChestState.eChestState_None ;
		RefreshState () ;
	}
	
	//创建后立即调用
	public void SetChest ( uint endTime ,uint chestID , eChestState state ) {
		m_uEndTime = endTime ;
		m_chestID = chestID ;
		m_chestState = state ;
		
		// Only the Opening state is checked against the clock; other states are shown as given.
		if ( m_chestState == eChestState.eChestState_Opening ) {
			if ( m_uEndTime == 0u ) { //打开时间为0 --- 完成
				m_chestState = eChestState.eChestState_Opened ;
			} else if ( m_uEndTime < TimeSynchronization.ServerTimestamp )  { //打开时间已经小于当前时间--- 完成
				m_fLeftTime = 0.0f ;
				m_chestState = eChestState.eChestState_Opened ;
			} else {
				m_fLeftTime = m_uEndTime - TimeSynchronization.ServerTimestamp ;
			}
		}
		RefreshState () ;
	}

	//判断钻石数目
	private uint GetCost () {
		// One token per started minute plus one; for example 125 seconds gives 2+1=3.
		uint tokenCost = (uint) ( m_fLeftTime/60.0f ) + 1; //钻石立即购买解锁需要的钻石
		return tokenCost ;
	}
	
	private void RefreshUnLock ( Protoboxrule pbr , Protobox pb ) {
		m_tfClosed.gameObject.SetActive ( true ) ;
		// Looks these children up on each refresh instead of caching them in Awake.
		Text vTextOpenNeedTime = transform.FindChild( "State_lock/OpenNeedTime" ).GetComponent<Text>() ;
		Text vTextLevel = transform.FindChild( "State_lock/Level" ).GetComponent<Text>() ;
		vTextLevel.text = pb.level +  "级宝箱" ;
		int nOpenTime = (int) pbr.boxtime ;
		// Shows only the largest whole unit, rounded down; for example 90 gives 1分钟 and 5400 gives
		// 1小时.
		if ( nOpenTime < 60 ) {
			vTextOpenNeedTime.text = nOpenTime + "秒" ;
		} else if ( nOpenTime < 3600 ) {
			vTextOpenNeedTime.text = nOpenTime/60 + "分钟" ;
		} else {
			vTextOpenNeedTime.text = nOpenTime/3600 + "小时" ;
		}
		
	}
	
	private void RefreshOpening ( Protoboxrule pbr , Protobox pb ) {
		m_tfOpening.gameObject.SetActive ( true ) ;
		// Shows the full rule time and cost, not the remaining time; Update overwrites both from
		// the live countdown on the next frame.
		m_textOpenCost.text = GameDefine.GetCostOfTime ( pbr.boxtime ).ToString () ;
		m_textOpenLeft.text = string.Format ( "{0:d2}:{1:d2}:{2:d2}", pbr.boxtime/3600, pbr.boxtime/60%60 , pbr.boxtime%60 ) ;
	}
	
	private void RefreshComplete ( Protoboxrule pbr , Protobox pb ) {
		m_tfComplete.gameObject.SetActive ( true ) ;
	}
	
	/// <summary>
	/// Central view update: finds the chest and its rule, loads the icon, resets all sub-panels and
	/// the animation, then enables the one for the current state.
	/// </summary>
	private void RefreshState () {
		Protobox pbox = null ;
		Protoboxrule prule = null ;
		if ( m_chestState != eChestState.eChestState_None ) {
			pbox = Singleton < ProtoManager >.instance.ProtoBoxMgr.get ( (int)m_chestID ) ;
			// On a failed lookup it returns before the panels are reset, so the widget keeps
			// whatever it showed before.
			if ( pbox == null ) {
				Debug.LogError ( "Can not Get Chest ID = " + m_chestID ) ;
				return ;
			}
			prule = Singleton < ProtoManager >.instance.ProtoBoxRuleTable.get ( (int)pbox.type ) ;
			if ( prule == null ) {
				Debug.LogError ( "Can not Get ChestRule, chestID = " + m_chestID ) ;
				return ;
			}
			
			// The icon is applied inside the load callback; if the loaded object is not a
			// Texture2D the previous sprite stays.
			ResLoadMgr.Instance().LoadRes( prule.icon , BundleResType.BundleResType_Icon , (BundleRes br) => {
				Texture2D tex = br.m_resObj as Texture2D ;
				if ( tex == null ) return ;
				m_imgIcon.sprite = Sprite.Create ( tex , new Rect ( 0.0f , 0.0f , tex.width , tex.height ) , new Vector2 ( 0.5f , 0.5f ) ) ;
				} );
			
		}
		
		// All three sub-panels are hidden and the open animation is rewound and paused first, so
		// only the case below decides what shows.
		m_tfClosed.gameObject.SetActive ( false ) ;
		m_tfComplete.gameObject.SetActive ( false ) ;
		m_tfOpening.gameObject.SetActive ( false ) ;
		m_aniBox[ "boxopenui" ].speed = 0.0f ;
        m_aniBox[ "boxopenui" ].time = 0.0f;
		switch ( m_chestState ) {
			case eChestState.eChestState_None :
			SetEnable ( false ) ;
			break ;
			case eChestState.eChestState_Chest :
			SetEnable ( true ) ;
			RefreshUnLock ( prule , pbox ) ;
			break ;
			case eChestState.eChestState_Opening :
			SetEnable ( true ) ;
			RefreshOpening ( prule , pbox ) ;
			break ;
			case eChestState.eChestState_Opened :
			SetEnable ( true ) ;
			RefreshComplete ( prule , pbox ) ;
			//播放动画
			m_aniBox.Play ( "boxopenui" ) ;
			m_aniBox[ "boxopenui" ].speed = 1.0f ;
			break ;
		}
	}
	
	public void SetEnable ( bool bEnable ) {
		this.gameObject.SetActive ( bEnable ) ;
	}
	
	/// <summary>
	/// Locked and opening chests both go to the confirm panel with their full data; only a finished
	/// chest sends an open request directly.
	/// </summary>
	private void OnClick () {
		if ( m_chestState == eChestState.eChestState_Chest ) {
			BoxConfirmPanel.Instance().ConfirmBox ( m_chestID ,m_chestState, m_uEndTime , m_slot ) ;
		} else if ( m_chestState == eChestState.eChestState_Opening ) {
			BoxConfirmPanel.Instance().ConfirmBox ( m_chestID ,m_chestState, m_uEndTime , m_slot ) ;
		} else if ( m_chestState == eChestState.eChestState_Opened ) {
			ServerMsgMgr.Instance().OpenBox ( Slot ) ; //开宝箱
		}
	}
}


/// <summary>
/// Panel owning the four chest slots, the currency readout and the free and gold special boxes; it
/// is reached through the static Instance.
/// </summary>
public class ChestPanel : UIPanel
{
	const int m_nChestCount = 4 ;
	public delegate void EventBoxChange () ;
	public delegate void EventUpdateState ( ushort state , uint endTime ) ;
	/// <summary>
	/// Raised after every slot add, update or delete made through this panel, including changes
	/// triggered by its own actions.
	/// </summary>
	public EventBoxChange m_eventBoxChange ;//单次开宝箱事件(包括掉落，开启完成等等)
	/// <summary>
	/// Receives a state and a time; UpdateBox passes the end timestamp, while CheckNowOpening
	/// passes the seconds left.
	/// </summary>
	public EventUpdateState m_eventUpdateState ;
	ChestItem[] m_chestItems = new ChestItem[m_nChestCount] ;
	Text m_textMoney ;
	
	Text m_textGold ;
	
	Text m_textToken ;
	
	Button m_btnFree ;
	Text m_textFreeLeft ;
	Transform m_tfFreeFlag = null ;
	
	Button m_btnGold ;
	Text m_textGoldLeft ;
	Text m_textGoldCost ;
	Transform m_tfGoldFlag = null ;
	
	Transform m_tfFreeFalse = null ;
	Transform m_tfFreeTrue = null ;
	Transform m_tfGoldFalse = null ;
	Transform m_tfGoldTrue = null ;
	
	Animation m_aniFree = null ;
	Animation m_aniGold = null ;
	
	Text m_textNext = null ;
	/// <summary>
	/// Opens still needed for a double reward, counting this one; 1 or 0 means the next open is
	/// doubled.
	/// </summary>
	ushort m_nNextCount = 1 ;
	
	/// <summary>
	/// Server timestamps after which the free and gold boxes can be opened for free; 0 means they
	/// are available at once.
	/// </summary>
	ulong m_uEndFreeTime = 0 ; //结束时间戳
	ulong m_uEndGoldTime = 0 ; //结束时间戳
	
	static ChestPanel m_instance = null ;

	public static ChestPanel Instance () { return m_instance ; }
	
	private float m_fRunTime = 0.0f ;
	void Awake () {
		// The last panel to wake becomes the one Instance returns.
		m_instance = this ;
		m_textMoney = transform.Find( "MoneyInfo/Money/Text" ).GetComponent<Text>() ;
		m_textGold = transform.Find( "MoneyInfo/Gold/Text" ).GetComponent<Text>() ;
		m_textToken = transform.Find( "MoneyInfo/Token/Text" ).GetComponent<Text>() ;

		
		Button btnAddMoney = transform.Find( "MoneyInfo/Money/AddButton" ).GetComponent<Button>() ;
		
		btnAddMoney.onClick.AddListener( delegate () {
		}) ;
		
		Button btnAddGold = transform.Find( "MoneyInfo/Gold/AddButton" ).GetComponent<Button>() ; //花钻石相关
		
		btnAddGold.onClick.AddListener( delegate () {
			BuyGoldPanel.Instance().SetEnable(true) ;
		}) ;
		
		Button btnAddToken = transform.Find( "MoneyInfo/Token/AddButton" ).GetComponent<Button>() ;
		
		btnAddToken.onClick.AddListener( delegate () {
		}) ;
		
		m_btnFree = transform.Find( "one/ButtonFree" ).GetComponent<Button>() ;
		m_btnFree.onClick.AddListener ( OnFreeClick ) ;
		m_textFreeLeft = transform.Find( "one/ButtonFree/Text" ).GetComponent<Text>() ;
		m_tfFreeFlag = transform.Find( "one/ButtonFree/Flag" ) ;
		m_aniFree = transform.Find ( "one/ButtonFree/Image" ).GetComponent<Animation>() ;
		m_tfFreeFalse = transform.Find( "one/ButtonFree/BKF" ) ;
		m_tfFreeTrue = transform.Find( "one/ButtonFree/BKT" ) ;
		
		m_tfGoldFalse = transform.Find( "one/ButtonGold/BKF" ) ;
		m_tfGoldTrue = transform.Find( "one/ButtonGold/BKT" ) ;
		
		m_btnGold = transform.Find( "one/ButtonGold" ).GetComponent<Button>() ;
		m_btnGold.onClick.AddListener ( OnGoldClick ) ;
		m_textGoldLeft = transform.Find( "one/ButtonGold/Text" ).GetComponent<Text>() ;
		m_tfGoldFlag = transform.Find( "one/ButtonGold/Flag" ) ;
		m_textGoldCost = transform.Find( "one/ButtonGold/TextCost" ).GetComponent<Text>() ;
		m_textNext = transform.Find( "one/ButtonGold/NextText" ).GetComponent<Text>() ;
		m_aniGold = transform.Find ( "one/ButtonGold/Image" ).GetComponent<Animation>() ;
		
		Transform btnCancel = transform.Find ( "Cancel" ) ;
		if ( btnCancel != null ) {
			Button btn = btnCancel.GetComponent<Button>() ;
			btn.onClick.AddListener ( OnClickCancel ) ;
		}
		
		//chest 生成
		Transform tfChests = transform.Find ( "one/Chests" ) ;
		// Slot children are named Chest0 to Chest3 and get slot numbers 1 to 4; DelBox hides each
		// one until the server fills it.
		for ( ushort i = 0 ; i < m_nChestCount ; i++ ) {
			Transform chest = tfChests.Find ( "Chest" + i ) ;
			m_chestItems[i] = chest.gameObject.AddComponent<ChestItem> () ;
			m_chestItems[i].Slot = (ushort)(i + 1) ;
			m_chestItems[i].DelBox() ;
		}
	}

	void Start () {
		GameDefine.UIScreenReset(transform) ;
	}
	
	void Update () {

		m_fRunTime += Time.deltaTime ;
		// Subtracting rather than zeroing keeps the leftover time; for example 0.6 plus 0.5 gives
		// 1.1, a refresh runs and 0.1 carries over.
		if ( m_fRunTime > 1.0f )
        {
			RefreshSpecialBox () ;
			m_fRunTime -= 1.0f ;
		}
	}

	//特殊宝箱刷新
	private void RefreshSpecialBox () {
		// While the free timer runs it shows the countdown with its animation paused at the start;
		// once it expires it shows the ready look and plays the animation.
		if ( TimeSynchronization.ServerTimestamp < m_uEndFreeTime ) {
			m_tfFreeFlag.gameObject.SetActive ( false ) ;
			ulong nLeftTime = m_uEndFreeTime - TimeSynchronization.ServerTimestamp ;
			ulong nHour = nLeftTime / 3600 ;
			ulong nMinus = ( nLeftTime % 3600 ) / 60 ;
			ulong nSecond = nLeftTime % 60 ;
			string strLeftTime = string.Format ( "{0:d2}:{1:d2}:{2:d2}" , nHour , nMinus, nSecond ) ;
			m_textFreeLeft.text = strLeftTime ;
			m_aniFree["boxopenfreeui"].time = 0.0f ;
			m_aniFree[ "boxopenfreeui" ].speed = 0.0f ;
			m_tfFreeFalse.gameObject.SetActive ( true ) ;
			m_tfFreeTrue.gameObject.SetActive ( false ) ;
			
		} else {
			m_tfFreeFalse.gameObject.SetActive ( false ) ;
			m_tfFreeTrue.gameObject.SetActive ( true ) ;
			m_textFreeLeft.text = "00:00:00" ;
			m_tfFreeFlag.gameObject.SetActive ( true ) ;
			m_aniFree.Play ( "boxopenfreeui" ) ;
			m_aniFree["boxopenfreeui"].speed = 1.0f ;

		}
		
		m_textGoldCost.text = Singleton<ProtoManager>.instance.SpecialCost.ToString () ;
		
		// m_nNextCount is promoted to int, so a value of 0 gives -1 and also shows the
		// double-reward text; a value of 3 shows 2 more opens.
		if ( m_nNextCount - 1 <= 0 ) {
			m_textNext.text = string.Format ( "<Size=40>本次开启会获得双倍奖励</Size>" ) ;
		} else {
			m_textNext.text = string.Format ( "<Size=40>再开启<Size=50>{0}</Size>次会获得双倍奖励</Size>", m_nNextCount - 1 ) ;
		}
		
		if ( TimeSynchronization.ServerTimestamp < m_uEndGoldTime ) {
			m_tfGoldFlag.gameObject.SetActive ( false ) ;
			ulong nLeftTime = m_uEndGoldTime - TimeSynchronization.ServerTimestamp ;
			ulong nHour = nLeftTime / 3600 ;
			ulong nMinus = ( nLeftTime % 3600 ) / 60 ;
			ulong nSecond = nLeftTime % 60 ;
			string strLeftTime = string.Format ( "{0:d2}:{1:d2}:{2:d2}" , nHour , nMinus, nSecond ) ;
			m_textGoldLeft.text = strLeftTime ;
			m_aniGold["boxopengoldui"].time = 0.0f ;
			m_aniGold[ "boxopengoldui" ].speed = 0.0f ;
			m_tfGoldFalse.gameObject.SetActive ( true ) ;
			m_tfGoldTrue.gameObject.SetActive ( false ) ;
		} else {
			m_textGoldLeft.text = "00:00:00" ;
			m_tfGoldFlag.gameObject.SetActive ( true ) ;
			//播放动画-------------------
			m_aniGold.Play ( "boxopengoldui" ) ;
			m_aniGold["boxopengoldui"].speed = 1.0f ;
			m_tfGoldFalse.gameObject.SetActive ( false ) ;
			m_tfGoldTrue.gameObject.SetActive ( true ) ;

		}
	}
	
	//设置下次获得双倍
	public void SetNextTimes ( ushort uTimes ) {
		m_nNextCount = uTimes ;
	}
	
	
	/// <summary>
	/// Subscribes to money changes only while visible and refreshes once on show, since the
	/// one-second timer does not update currency.
	/// </summary>
	public override void SetEnable ( bool bEnable ) {
		base.SetEnable ( bEnable ) ; //基类调用
		if ( bEnable ) {
			AccountInfoMgr.Instance().m_eventMoneyChange += RefreshMoney ;
			RefreshMoney () ;
			RefreshSpecialBox () ;
		} else {
			AccountInfoMgr.Instance().m_eventMoneyChange -= RefreshMoney ;
		}
	}
	
	public bool IsEnable (  ) {
		return gameObject.activeSelf ;
	}
	
	private void OnClickCancel () {
		SetEnable ( false ) ;
	}
	
	//开启宝箱
	public void UpdateBox ( ushort slot , ushort state , uint endTime ) {
		ChestItem item = m_chestItems[slot-1] ;
		if ( item != null ) {
			if ( item.BoxID == 0 ) 
			{
				return ;
			}
			// InitBox fires m_eventBoxChange before m_eventUpdateState is raised below.
			InitBox ( item.BoxID , slot , state , endTime ) ;
			
			if ( m_eventUpdateState != null ) m_eventUpdateState(state,endTime);
		}
	}
	 
	//初始化
	public void InitBox ( uint boxID , ushort slot , ushort state , uint endTime ) {
		// Same path as AddBox; both go through _addBox, which range-checks the slot and raises the
		// change event.
		_addBox(boxID,slot,state,endTime) ;
		
	}
	 
	//增加宝箱
	public void AddBox ( uint boxID , ushort slot , ushort state , uint endTime ) {
		_addBox(boxID,slot,state,endTime) ;
	}
	
	private void _addBox ( uint boxID , ushort slot , ushort state , uint endTime )  {
		// Valid slots are 1 through m_nChestCount, mapped to array indexes 0 to 3.
		if ( slot < 1 || slot > m_nChestCount ) {
			Debug.LogError ( "Slot Out of Range, slot = " + slot ) ;
			return ;
		}
		m_chestItems[slot-1].SetChest ( endTime , boxID , (eChestState)state ) ;
		if ( m_eventBoxChange != null) m_eventBoxChange () ; //事件在此处通知，带来的问题就是，在本页面动作时，会自己通知事件
	}
	
	
	//删除宝箱
	public void DelBox ( ushort slot ) {
		if ( slot < 1 || slot > m_nChestCount ) {
			Debug.LogError ( "Slot Out of Range, slot = " + slot ) ;
			return ;
		}
		m_chestItems[slot-1].DelBox () ;
		if ( m_eventBoxChange != null) m_eventBoxChange () ;
	}
	
	public bool HasOpening () {
		for ( int i = 0 ; i < m_nChestCount ; i++ ) {
			if ( m_chestItems[i].ChestState == eChestState.eChestState_Opening ) {
				return true ;
			}
		}
		return false ;
	}
	
	private void RefreshMoney () {
		m_textMoney.text = AccountInfoMgr.Instance().Money.ToString() ;
		m_textGold.text = AccountInfoMgr.Instance().Gold.ToString() ;
		m_textToken.text = AccountInfoMgr.Instance().Token.ToString() ;
	}
	
	/// <summary>
	/// Unlocking is offered only when no chest is already opening and at least one chest is still
	/// locked.
	/// </summary>
	public bool HasCanUnLock () {
		for ( ushort i = 0 ; i < m_nChestCount ; i++ ) {
			if ( m_chestItems[i].ChestState == eChestState.eChestState_Opening ) {
				return false ;
			}
		}
		for ( ushort i = 0 ; i < m_nChestCount ; i++ ) {
			if ( m_chestItems[i].ChestState == eChestState.eChestState_Chest ) {
				return true ;
			}
		}
		return false ;
	}
	
	/// <summary>
	/// True if any chest is finished or either special-box timer has passed.
	/// </summary>
	public bool HasCanOpen () {
		for ( ushort i = 0 ; i < m_nChestCount ; i++ ) {
			if ( m_chestItems[i].ChestState == eChestState.eChestState_Opened ) {
				return true ;
			}
		}
		if ( TimeSynchronization.ServerTimestamp > m_uEndFreeTime ) {
			return true ;
		}
		if ( TimeSynchronization.ServerTimestamp > m_uEndGoldTime ) {
			return true ;
		}
		
		return false ;
	}
	
	public void CheckNowOpening () {
	
		// Only the first opening chest is reported, with its remaining seconds clamped at 0 so the
		// unsigned subtraction cannot wrap.
		for ( int i = 0 ; i < m_chestItems.Length ; i++ ) {
			if ( m_chestItems[i] != null ) {
				if ( m_chestItems[i].ChestState == eChestState.eChestState_Opening ) {
					uint uEnd = m_chestItems[i].GetEndTimeSnap() ;
					uint uLeft = uEnd > TimeSynchronization.ServerTimestamp ? (uint)( uEnd - TimeSynchronization.ServerTimestamp ) : 0u ;
					if ( m_eventUpdateState != null) 
						m_eventUpdateState ( (int)eChestState.eChestState_Opening, uLeft ) ;
					break ;
				}
			}
		}
	}
	
	/// <summary>
	/// Resets every slot to None without raising m_eventBoxChange.
	/// </summary>
	public void ClearBox () {
		for ( int i = 0 ; i < m_chestItems.Length ; i++ ) {
			if ( m_chestItems[i] != null ) {
				m_chestItems[i].DelBox () ;
			}
		}
	}
	
	/// <summary>
	/// Type 0 sets the free box and any other value sets the gold box; the animation is stopped and
	/// the ready flag hidden until the next RefreshSpecialBox checks the new time.
	/// </summary>
	public void SetSpecialBoxTime ( ushort uType , ulong uTime ) {
		if ( uType == 0 ) {
			m_uEndFreeTime = uTime ;
			m_aniFree["boxopenfreeui"].time = 0.0f ;
			m_aniFree[ "boxopenfreeui" ].speed = 0.0f ;
			m_tfFreeFlag.gameObject.SetActive ( false ) ;
		} else {
			m_uEndGoldTime = uTime ;
			m_aniGold["boxopengoldui"].time = 0.0f ;
			m_aniGold[ "boxopengoldui" ].speed = 0.0f ;
			m_tfGoldFlag.gameObject.SetActive ( false ) ;
		}
	}

	/// <summary>
	/// Before the free timer passes, it only shows notice 5005 and sends no request.
	/// </summary>
	private void OnFreeClick () {
		if ( TimeSynchronization.ServerTimestamp > m_uEndFreeTime ) {
			ServerMsgMgr.Instance().RequestOpenSpecialBox (0) ;
		} else {
			NoticeMgr.Instance().Notice(5005) ;
			return ;
		}
	}
	
	/// <summary>
	/// Runs after the player confirms the gold purchase: it records the purchase with
	/// ThirdInterFace, then requests special box type 1.
	/// </summary>
	private static SurePanel.CallBack callBack = () => {
		ThirdInterFace.Instance().PurChase ("开宝箱","钻石宝箱","1",Singleton<ProtoManager>.instance.SpecialCost.ToString() ,"钻石");
		ServerMsgMgr.Instance().RequestOpenSpecialBox (1) ;
	} ;
	
	/// <summary>
	/// After the gold timer passes the open is free; before that the player must hold at least
	/// SpecialCost gold and confirm, otherwise notice 102 is shown.
	/// </summary>
	private void OnGoldClick ()
	{
		if (TimeSynchronization.ServerTimestamp > m_uEndGoldTime)
		{
			ServerMsgMgr.Instance().RequestOpenSpecialBox(1);
		}
		else if (AccountInfoMgr.Instance().Gold >= Singleton<ProtoManager>.instance.SpecialCost)
		{
			SurePanel.Instance().SetInfo(7003, callBack);
			SurePanel.Instance().SetEnable(true);
		}
		else
		{
			NoticeMgr.Instance().Notice(102);
		}
	}
}
