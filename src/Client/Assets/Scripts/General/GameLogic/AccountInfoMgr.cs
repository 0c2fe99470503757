/*
 * Holds the logged-in account's client-side state as a Unity MonoBehaviour singleton: attributes
 * and currencies, skins, clothes and emojis, pending charge orders, activity boxes and a few
 * settings. Awake registers the instance and reloads persisted values from PlayerPrefs, so
 * Instance() returns null until that has run. Message-handling code calls the Receive/Result
 * methods and property setters, which update state and then invoke the public delegate fields that
 * UI code assigns. Several setters write through to PlayerPrefs. LogOut empties the collections,
 * nulls most callbacks and resets the other managers for the next session.
 */
using UnityEngine;
using System.Collections.Generic;
using msg_class;
using msg_queue;

public class AccountInfoMgr : MonoBehaviour
{   
    /// <summary>
    /// Assigned in Awake with no duplicate check, so if two components exist the one that woke last
    /// is returned by Instance().
    /// </summary>
    private static AccountInfoMgr m_instance;
    private eVoiceListenType m_eVoiceListenType;
    private eTeamInviteType m_eTeamInviteType;
    /// <summary>
    /// Starts true to match the default of 1 that Awake uses when no saved value exists.
    /// </summary>
    private bool m_bContinuitySpray = true;

    /// <summary>
    /// Backing store for Name, AccountID, Money, Gold, Token, MonthCardState and HongBao; those
    /// properties read and write these fields directly.
    /// </summary>
    public ATTR m_attr = new ATTR();

    //event callback
    public EventAddSkin m_eventAddSkin;
    /// <summary>
    /// Each callback field holds a delegate assigned by UI code; every firing site checks for null
    /// first, and LogOut sets most of them back to null.
    /// </summary>
    public EventDelSkin m_eventDelSkin;
    public EventUseSkin m_eventUseSkin;
    public EventAddClothes m_eventAddClothes;
    public EventUseClothes m_eventUseClothes;
    public EventAttrChange m_eventAttrChange;
    public EventReceiveGameInfo m_eventReceiveGameInfo;
    public EventReceiveHornoInfo m_eventReceiveHornorInfo;
    public EventReceiveGameResultLog m_eventReceiveGameResultLog;
    public EventReceiveGameResultAllLog m_eventReceiveGameResultAllLog;
    public EventRigstCheckResult m_eventRegitCheckResult;
    public EventRigstResult m_eventRegitResult;
    public EventPhoneRigstResult m_eventPhoneRegitResult;
    public EventModifyPwd m_eventModifyPwd;
    public EventMoneyChange m_eventMoneyChange;
    public EventMonthCardMark m_eventMonthCardMark;
    //登录时间
    private ulong m_loginTime;
    /// <summary>
    /// Read and written only through CurHongBao; it is a separate value from m_attr.nHongBao, which
    /// the HongBao property exposes.
    /// </summary>
    private uint m_uCurHongBao;
    private ulong m_playerID;
    /// <summary>
    /// Zero means nothing is worn, since SetUsedClothes writes 0 when clothes are taken off.
    /// </summary>
    private ushort m_uCurUseClothes = 0;

    /// <summary>
    /// Returns null before any instance has run Awake.
    /// </summary>
    public static AccountInfoMgr Instance()
    {
        return m_instance;
    }

    private string m_httpAuthKey = string.Empty;
    public string HttpAuthKey
    {
        get { return m_httpAuthKey; }
        set { m_httpAuthKey = value; }
    }

    private string m_strIdaf = string.Empty;
    public string IDAF
    {
        get { return m_strIdaf; }
        set { m_strIdaf = value; }
    }

    private string m_strJoinRoomKey = string.Empty;
    public string JoinRoomKey
    {
        get { return m_strJoinRoomKey; }
        set { m_strJoinRoomKey = value; }
    }

    //充值订单
    Dictionary<string, ChargeOrder> m_dicChargeOrder = new Dictionary<string, ChargeOrder>();
    
    /// <summary>
    /// Unknown order IDs give null instead of throwing, so callers must check the result.
    /// </summary>
    public ChargeOrder GetOrder(string strOrderID)
    {
        if(m_dicChargeOrder.ContainsKey(strOrderID))
        {
            return m_dicChargeOrder[strOrderID];
        }
        else
        {
            return null;
        }
    }

    private string m_strPayment = string.Empty;
    public string PaymentType
    {
        get { return m_strPayment; }
        set { m_strPayment = value; }
    }
    /// <summary>
    /// Dictionary.Add throws on a duplicate orderid, and this happens before Buy is called, so a
    /// repeated order ID never starts a second purchase.
    /// </summary>
    public void AddChargeOrder(ChargeOrder node)
    {
        m_dicChargeOrder.Add(node.orderid, node);

        // The SDK receives the order's fields joined by commas; for example, order "A1", player 7,
        // account "x" and money 6 give a string starting "A1,7,x,6,".
        string strExtendData = string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8}", node.orderid, PlayerID, AccountID,
                                             node.money, node.gold, node.gift_gold, node.chargetime, node.chargeid, node.chargeid);
        // Goes through Instance(), which is this object when it is the registered singleton.
        string strPaymentType = Instance().PaymentType;
        //支付
        PublicSdkManager.Instance.Buy(node.platformid, node.orderid, node.chargeid, strExtendData, strPaymentType, null, node.money);
    }

    /// <summary>
    /// OnOrderComplete is called only when an order was actually removed; unknown IDs are ignored.
    /// </summary>
    public void DelOrder(string strID)
    {
        if (m_dicChargeOrder.ContainsKey(strID))
        {
            m_dicChargeOrder.Remove(strID);
            OSInterface.Instance().OnOrderComplete();
        }
    }

    /// <summary>
    /// The setter saves 1 or 0 under KEY_SET_CONSPRAY, and Awake turns that back into a bool on the
    /// next launch.
    /// </summary>
    public bool ContinuitySpray { get => m_bContinuitySpray; set 
        { 
            m_bContinuitySpray = value;
            int iValue = m_bContinuitySpray ? 1 : 0;
            PlayerPrefs.SetInt(GameDefine.KEY_SET_CONSPRAY, iValue);
        } 
    }

    /// <summary>
    /// Saved as the enum's integer value, which Awake casts back; assigning here persists at once.
    /// </summary>
    public eVoiceListenType VoiceListenType { get => m_eVoiceListenType; set
        {
            m_eVoiceListenType = value;
            int iVal = (int)m_eVoiceListenType;
            PlayerPrefs.SetInt(GameDefine.KEY_SET_LISTENTYPE, iVal);
        }
    }


    /// <summary>
    /// Unlike the two settings above, this one is kept only in memory.
    /// </summary>
    public eTeamInviteType TeamInviteType { get => m_eTeamInviteType; set => m_eTeamInviteType = value; }

    /// <summary>
    /// In Wifi mode voice is allowed only when Unity reports local-area reachability, so carrier
    /// data returns false. Any enum value without a case also returns false.
    /// </summary>
    public bool IsCanVoice()
    {
        switch ( VoiceListenType )
        {
            default:

                return false;
            case eVoiceListenType.eVoiceListenType_Close:

                return false;
            case eVoiceListenType.eVoiceListenType_Open:

                return true;

            case eVoiceListenType.eVoiceListenType_Wifi:

                if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
                {
                    return true;
                }
                else 
                {
                    return false;
                }       
        }
    }

    public ulong LoginTime
    {
        get { return m_loginTime; }
        set { m_loginTime = value; }
    }

    /// <summary>
    /// Writes the backing fields directly instead of going through the setters, so loading neither
    /// saves back to PlayerPrefs nor lets the AccountID setter overwrite GuestID or MemberID.
    /// </summary>
    void Awake()
    {
        m_instance = this;
        
        m_attr.strID = PlayerPrefs.GetString(GameDefine.KEY_ACCOUNTID, string.Empty);
        m_sLoginModel = (short)PlayerPrefs.GetInt(GameDefine.KEY_LOGINMODEL, 0);
        m_strGuestID = PlayerPrefs.GetString(GameDefine.KEY_GUESTACCOUNT, string.Empty);
        m_strMemberID = PlayerPrefs.GetString(GameDefine.KEY_PLATACCOUNT, string.Empty);
        m_strMemberPwd = PlayerPrefs.GetString(GameDefine.KEY_PLATPWD, string.Empty);
        m_strLastNoticeDate = PlayerPrefs.GetString(GameDefine.KEY_LASTNOTICEDATE, string.Empty);
        m_strRoomName = PlayerPrefs.GetString(GameDefine.KEY_ROOMNAME, string.Empty);

        // With the default of 1, spraying is on for a first launch; any stored value other than
        // exactly 1 reads as off.
        int iValue = PlayerPrefs.GetInt(GameDefine.KEY_SET_CONSPRAY, 1);  // 连续喷洒
        m_bContinuitySpray = iValue == 1 ? true : false;
        // With no saved value, this becomes whichever enum member has the value 0.
        int iVal = PlayerPrefs.GetInt(GameDefine.KEY_SET_LISTENTYPE, 0);  // 语音开关
        m_eVoiceListenType = (eVoiceListenType)iVal;


        // Builds a new 16-digit random string on every launch by appending one Random.Range digit
        // per loop pass; it is never saved.
        string strIDAF = string.Empty; 
        for (int i = 0; i < 16; i++)
        {
            strIDAF += Random.Range(0, 9);
        }
        IDAF = strIDAF;
    }

    /// <summary>
    /// Resets the profile fields without firing any event or touching PlayerPrefs. nHongBao and
    /// sMonthCardState are left unchanged.
    /// </summary>
    public void InitAttr()
    {
        m_attr.bVIP = false;
        m_attr.nExp = 0;
        m_attr.nGold = 0;
        m_attr.nMoney = 0;
        m_attr.nTokey = 0;
        m_attr.sAge = 0;
        m_attr.sGrade = 0;
        m_attr.sIconID = 0;
        m_attr.sHeadIconID = 0;
        m_attr.sFrameID = 0;
        m_attr.sLevel = 0;
        m_attr.sSex = 0;
        m_attr.sStar = 0;
        m_attr.strArea = string.Empty;
        m_attr.strID = string.Empty;
        m_attr.strName = string.Empty;
        m_attr.strSignature = string.Empty;
    }

    /// <summary>
    /// Does not change m_attr; it only forwards the key/value message to the registered listener,
    /// if there is one.
    /// </summary>
    public void UpdateAttr(kv Kv)
    {
        if(m_eventAttrChange != null)
        {
            m_eventAttrChange(Kv);
        }
    }

    /// <summary>
    /// Like the other Receive methods, the list is not stored here but passed straight to the
    /// listener, so it is dropped when nothing is subscribed.
    /// </summary>
    public void ReceiveGameInfoData(List<GameInfoData> listData)
    {
        if(m_eventReceiveGameInfo != null)
        {
            m_eventReceiveGameInfo(listData);
        }
    }

    public void ReceiveHornoInfo(List<HornoData> listData)
    {
        if(m_eventReceiveHornorInfo != null)
        {
            m_eventReceiveHornorInfo(listData);
        }
    }

    public void ReceiveLogResult(List<LogResult> listData)
    {
        if(m_eventReceiveGameResultLog != null)
        {
            m_eventReceiveGameResultLog(listData);
        }
    }

    public void ReceiveAllLogResult(List<LogResult> listData)
    {
        if(m_eventReceiveGameResultAllLog != null)
        {
            m_eventReceiveGameResultAllLog(listData);
        }
    }

    /// <summary>
    /// The server's result code is passed on unchanged; this class does not interpret it.
    /// </summary>
    public void RegistCheckResult(short sResult)
    {
        if(m_eventRegitCheckResult != null)
        {
            m_eventRegitCheckResult(sResult);
        }
    }

    public void RegistResult(short sResult)
    {
        if (m_eventRegitResult != null)
        {
            m_eventRegitResult(sResult);
        }
    }

    public void phoneRegistResult(short sResult)
    {
        if (m_eventPhoneRegitResult != null)
        {
            m_eventPhoneRegitResult(sResult);
        }
    }

    /// <summary>
    /// Defaults to 1 and is not persisted, unlike RoomName.
    /// </summary>
    private byte m_cRoomType = 1;
    public byte RoomType
    {
        get { return m_cRoomType; }
        set { m_cRoomType = value; }
    }

    private string m_strLastNoticeDate = string.Empty;
    public string LastNoticeDate
    {
        get
        {
            return m_strLastNoticeDate;
        }
        set 
        {
            // Saved immediately, and Awake restores it on the next launch.
            m_strLastNoticeDate = value;
            PlayerPrefs.SetString(GameDefine.KEY_LASTNOTICEDATE, m_strLastNoticeDate);
        }
    }

    private  string m_strFirstLoginTime = string.Empty;
    public string FirstLoginTime
    {
        get { return m_strFirstLoginTime; }
        set { m_strFirstLoginTime = value; }
    }


    private string m_strMysteryLoginTime = string.Empty;
    public string MysteryLoginTime
    {
        get { return m_strMysteryLoginTime; }
        set { m_strMysteryLoginTime = value; }
    }

    private string m_strMysteryRefreshState = string.Empty;
    public string MysteryRefreshState
    {
        get { return m_strMysteryRefreshState; }
        set { m_strMysteryRefreshState = value; }
    }

    public uint CurHongBao
    {
        get { return m_uCurHongBao; }
        set { m_uCurHongBao = value; }
    }

    /// <summary>
    /// This initializer is overwritten in Awake by the stored value, or by 0 when nothing is
    /// stored.
    /// </summary>
    private short m_sLoginModel = GameDefine.LOGIN_TAG_GUEST;
    public short LoginModel
    {
        get { return m_sLoginModel; }
        set 
        { 
            m_sLoginModel = value; 
            // Must be set before AccountID, because the AccountID setter reads LoginModel to
            // choose between GuestID and MemberID.
            PlayerPrefs.SetInt(GameDefine.KEY_LOGINMODEL, m_sLoginModel);
        }
    }

    public string Name
    {
        get { return m_attr.strName; }
        set { m_attr.strName = value; }
    }

    private string m_strRoomName = string.Empty;
    public string RoomName
    {
        get { return m_strRoomName; }
        set 
        { 
            m_strRoomName = value;
            PlayerPrefs.SetString(GameDefine.KEY_ROOMNAME, m_strRoomName);
        }
    }

    private string m_strCurGameID = string.Empty;
    public string GameID
    {
        get { return m_strCurGameID; }
        set { m_strCurGameID = value; }
    }

    /// <summary>
    /// The setter copies the ID into the charm component so both stay in step; LogOut depends on
    /// this when it sets 0.
    /// </summary>
    public ulong PlayerID
    {
        get { return m_playerID; }
        set 
        { 
            m_playerID = value;
            if(m_charmDataComponent != null)
            {
                m_charmDataComponent.PlayerID = m_playerID;
            }
        }
    }

    /// <summary>
    /// Saves the ID, then copies it to GuestID in guest mode or to MemberID otherwise. Those two
    /// are only written to PlayerPrefs when SaveAccountInfo is called.
    /// </summary>
    public string AccountID
    {
        get { return m_attr.strID; }
        set 
        { 
            m_attr.strID = value;
            PlayerPrefs.SetString(GameDefine.KEY_ACCOUNTID, m_attr.strID);
            if(LoginModel == GameDefine.LOGIN_TAG_GUEST)
            {
                GuestID = value;
            }
            else
            {
                MemberID = value;
            }
        }
    }

    private string m_strGuestID = string.Empty;
    public string GuestID
    {
        get { return m_strGuestID; }
        set { m_strGuestID = value; }
    } 

    private string m_strMemberID = string.Empty;
    public string MemberID
    {
        get { return m_strMemberID; }
        set { m_strMemberID = value; }
    }

    private string m_strMemberPwd = string.Empty;
    public string MemberPwd
    {
        get { return m_strMemberPwd; }
        set { m_strMemberPwd = value; }
    }

    /// <summary>
    /// Persists only the guest ID, member ID and password; the account ID and login model are saved
    /// by their own setters.
    /// </summary>
    public void SaveAccountInfo()
    {
        PlayerPrefs.SetString(GameDefine.KEY_GUESTACCOUNT, m_strGuestID);
        PlayerPrefs.SetString(GameDefine.KEY_PLATACCOUNT, m_strMemberID);
        PlayerPrefs.SetString(GameDefine.KEY_PLATPWD, m_strMemberPwd);
    }

    /// <summary>
    /// The password is updated and saved only on the success code. The listener is notified with
    /// the raw code in every case, so the UI can report failures.
    /// </summary>
    public void ChangePwdResult(ushort uResult, string strNewPwd)
    {
        if(uResult == (ushort)eMODIFY_PWD_RESULT.MODIFY_PWD_RESULT_SUCCESS)
        {
            MemberPwd = strNewPwd;
            SaveAccountInfo();
        }

        if(m_eventModifyPwd != null)
        {
            m_eventModifyPwd(uResult);
        }
    }

    private List<RelationInfo> m_listBlackName = new List<RelationInfo>();
    /// <summary>
    /// Returns the live list, so changes made by callers change this object's data.
    /// </summary>
    public List<RelationInfo> BlackList
    {
        get { return m_listBlackName; }
        set { m_listBlackName = value; }
    }

    private List<PhotoInfo> m_listPicture = new List<PhotoInfo>();
    public List<PhotoInfo> ListPicture
    {
        get { return m_listPicture; }
        set { m_listPicture = value; }
    }

    //金币数量
    public int Money
    {
        // Money, Gold and Token all fire the same parameterless event, so a listener cannot tell
        // which value changed and must re-read whatever it shows.
        get { return m_attr.nMoney; }
        set 
        { 
            m_attr.nMoney = value;
            if(m_eventMoneyChange != null)
            {
                m_eventMoneyChange();
            }
        }
    }

    //钻石数量
    public int Gold
    {
        get { return m_attr.nGold; }
        set 
        {
            m_attr.nGold = value;
            if (m_eventMoneyChange != null)
            {
                m_eventMoneyChange();
            }
        }
    }
    //游戏币数量
    public int Token
    {
        get { return m_attr.nTokey; }
        set
        {
            m_attr.nTokey = value;
            if (m_eventMoneyChange != null)
            {
                m_eventMoneyChange();
            }
        }
    }

    public int MonthCardState
    {
        get { return m_attr.sMonthCardState; }
        set
        {
            // Notifies the month-card listener on every assignment, even when the value is
            // unchanged.
            m_attr.sMonthCardState = value;
            if (m_eventMonthCardMark != null)
            {
                m_eventMonthCardMark();
            }
        }
    }

    //当前红包点数
    public int HongBao
    {
        get { return m_attr.nHongBao; }
        set { m_attr.nHongBao = value; }
    }

    List<int> m_listAllSkins = new List<int>();
    List<int> m_listUsedSkins = new List<int>();

    /// <summary>
    /// Stores the caller's list reference, so later AddSkin and DelSkin calls also change that
    /// caller's list.
    /// </summary>
    public void SetAllSkins(List<int> skins)
    {
        m_listAllSkins = skins;
    }

    public List<int> GetAllSkins()
    {
        return m_listAllSkins;
    }

    public List<int> GetAllUsedSkins()
    {
        return m_listUsedSkins;
    }

    public void SetUsedSkins(List<int> skins)
    {
        m_listUsedSkins = skins;
    }

    /// <summary>
    /// 添加一个皮肤
    /// </summary>
    /// <param name="id"></param>
    public void AddSkin(int id)
    {
        // Duplicates are not checked, so the same ID can be added twice. The ID is narrowed to
        // ushort for the event.
        m_listAllSkins.Add(id);

        if(m_eventAddSkin != null)
        {
            m_eventAddSkin((ushort)id);
        }
    }

    /// <summary>
    /// 删除一个皮肤
    /// </summary>
    /// <param name="id"></param>
    public void DelSkin(int id)
    {
        // List.Remove drops only the first match, and the skin is also taken out of the used list.
        // The delete event fires even when the ID was not owned.
        if (m_listAllSkins.Contains(id))
        {
            m_listAllSkins.Remove(id);
        }

        if (m_listUsedSkins.Contains(id))
        {
            m_listUsedSkins.Remove(id);
        }

        if (m_eventDelSkin != null)
        {
            m_eventDelSkin((ushort)id);
        }
    }

    List<ushort> m_listAllClothes = new List<ushort>();

    public void SetAllClothes(List<ushort> list)
    {
        m_listAllClothes = list;
    }

    /// <summary>
    /// Ownership is not checked; passing false clears the current clothes whatever uID is.
    /// </summary>
    public void SetUsedClothes(ushort uID, bool bUse)
    {
        if (bUse)
        {
            m_uCurUseClothes = uID;
        }
        else
        {
            m_uCurUseClothes = 0;
        }
        if(m_eventUseClothes != null)
        {
            m_eventUseClothes();
        }
        
    }

    public void AddClothes(ushort uID)
    {
        m_listAllClothes.Add(uID);

        if(m_eventAddClothes != null)
        {
            m_eventAddClothes(uID);
        }
    }

    /// <summary>
    /// Removes only the first matching entry and fires no event, unlike AddClothes.
    /// </summary>
    public void DelClothes(ushort uID)
    {
        if(m_listAllClothes.Contains(uID))
        {
            m_listAllClothes.Remove(uID);
        }
    }

    /// <summary>
    /// Returns 0 when nothing is worn.
    /// </summary>
    public ushort GetUsedClothID()
    {
        return m_uCurUseClothes;
    }

    public bool HasClothes(ushort uID)
    {
        return m_listAllClothes.Contains(uID);
    }


    List<int> m_listEquipedEmoji = new List<int>();
    public List<int> EquipedEmoji
    {
        get { return m_listEquipedEmoji; }
        set
        {
            m_listEquipedEmoji = value;
        }

    }





    /// <summary>
    /// 使用或卸下皮肤
    /// </summary>
    /// <param name="id"></param>
    /// <param name="bUse"></param>
    public void UseSkin(int id, bool bUse)
    {
        // Keeps at most one used skin per proto type by replacing a same-type entry. Example: used
        // [101 (type 2), 205 (type 3)]; equipping 108 of type 2 gives [108, 205], while equipping
        // 300 of type 5 appends it.
        if (bUse)
        {
            Protoskin protoSkin = Singleton<ProtoManager>.instance.ProtoskinMgrTable.get(id);

            bool break_flag = true;
            for(int i = 0; i < m_listUsedSkins.Count; i++)
            {
                // Looks up the proto of each used skin in turn and stops at the first one whose
                // type matches.
                if(protoSkin.type == Singleton<ProtoManager>.instance.ProtoskinMgrTable.get(m_listUsedSkins[i]).type)
                {
                    m_listUsedSkins[i] = id;
                    break_flag = false;
                    break;
                }
            }

            if(break_flag)
            {
                m_listUsedSkins.Add(id);
            }
            
        }
        else
        {
            // Removes one occurrence; unequipping a skin that is not in use still fires the event
            // below.
            if (m_listUsedSkins.Contains(id))
            {
                m_listUsedSkins.Remove(id);
            }
        }
        // Fired after both equipping and unequipping, with no arguments, so listeners re-read the
        // used list.
        if (m_eventUseSkin != null)
        {
            m_eventUseSkin();
        }
    }

    /// <summary>
    /// Stores the caller's list and reuses the skin-change callback, so skin listeners are also
    /// refreshed when emojis change.
    /// </summary>
    public void SetEquipEmojis( List<int> list )
    {
        m_listEquipedEmoji = list;
        if (m_eventUseSkin != null)
        {
            m_eventUseSkin();
        }
    }

    /// <summary>
    /// 是否皮肤已使用
    /// </summary>
    public bool IsUsedSkin(int id)
    {
        // The early return gives the same result FindIndex would give on an empty list.
        if (m_listUsedSkins.Count == 0)
        {
            return false;
        }

        return (m_listUsedSkins.FindIndex(s => s.Equals(id)) >= 0) ? true : false;
    }

    /// <summary>
    /// 是否表情已使用
    /// </summary>
    public bool IsUsedEmoji(int id)
    {
        if (m_listEquipedEmoji.Count <= 0)
        {
            return false;
        }

        return (m_listEquipedEmoji.FindIndex(s => s.Equals(id)) >= 0) ? true : false;
    }

    /// <summary>
    /// 是否拥有皮肤
    /// </summary>
    public bool IsHasSkin(int id)
    {
        if (m_listAllSkins.Count == 0)
        {
            return false;
        }

        // Plain membership test on the owned list; the empty check above only returns early.
        return (m_listAllSkins.Contains(id)) ? true : false;
    }

    //-----------------当前的魅力值记录------------------
    CharmDataComponent m_charmDataComponent = new CharmDataComponent();
    /// <summary>
    /// The same instance is kept for the lifetime of this object and is cleared, not replaced, on
    /// LogOut.
    /// </summary>
    public CharmDataComponent GetCharmDataComponent()
    {
        return m_charmDataComponent;
    }
    
    public EventAddActivity m_eventAddActivity;
    public EventDelActivity m_eventDelActivity;

    Dictionary<ushort, uint> m_dicActivityBox = new Dictionary<ushort, uint>();
    /// <summary>
    /// Keyed by slot, so a new box ID for an occupied slot replaces the old one. The add event
    /// fires with the slot in both cases.
    /// </summary>
    public void AddActivityBox(uint uID, ushort uSlot)
    {
        if (m_dicActivityBox.ContainsKey(uSlot))
        {
            m_dicActivityBox[uSlot] = uID;
        }
        else
        {
            m_dicActivityBox.Add(uSlot, uID);
        }
        if (m_eventAddActivity != null)
        {
            m_eventAddActivity(uSlot);
        }
    }


    /// <summary>
    /// The delete event fires even when the slot was already empty.
    /// </summary>
    public void DelActivityBox(ushort uSlot)
    {
        if (m_dicActivityBox.ContainsKey(uSlot))
        {
            m_dicActivityBox.Remove(uSlot);
        }
        if(m_eventDelActivity != null)
        {
            m_eventDelActivity(uSlot);
        }
    }

    /// <summary>
    /// Returns a new list of the occupied slots in dictionary order; changing it does not affect
    /// the stored boxes.
    /// </summary>
    public List<ushort> GetActivityBoxSlotList()
    {
        List<ushort> list = new List<ushort>();

        foreach (KeyValuePair<ushort, uint> node in m_dicActivityBox)
        {
            list.Add(node.Key);
        }

        return list;
    }

    /// <summary>
    /// 退出登录
    /// </summary>
    public void LogOut()
    {
        // PlayerID goes through its setter, so the charm component's ID becomes 0 before that
        // component is cleared below.
        GameID = string.Empty;
        PlayerID = 0;

        m_dicActivityBox.Clear();

        m_listAllClothes.Clear();
        m_listAllSkins.Clear();
        m_listUsedSkins.Clear();
        GetCharmDataComponent().Clear();


        RankPersonInfoMgr.Instance().Clear();


        // Detaches listeners that belong to the ending session so later server messages do not
        // reach screens from the previous login.
        m_eventAddClothes = null;
        m_eventAddSkin = null;
        m_eventAttrChange = null;
        m_eventModifyPwd = null;
        m_eventMoneyChange = null;
        m_eventReceiveGameInfo = null;
        m_eventReceiveGameResultAllLog = null;
        m_eventReceiveHornorInfo = null;
        m_eventRegitCheckResult = null;
        m_eventRegitResult = null;
        m_eventPhoneRegitResult = null;
        m_eventUseClothes = null;
        m_eventUseSkin = null;
        m_eventAddActivity = null;
        m_eventDelActivity = null;
        m_eventMonthCardMark = null;

        // ChestPanel is checked for null, but the other managers called below are used without a
        // check.
        if (ChestPanel.Instance() != null)
        {
            ChestPanel.Instance().ClearBox();
        }

        //清空赠送排行数据
        GiftRankingDataMgr.Instance().Clear();
        //关注相关数据清零
        FocusMgr.Instance().CheckEnd();

        TeamMgr.Instance().Reset();

        LeaveMessageMgr.Instance().Reset();
        RoomBallMgr.Instance().ClearRoomBalls();
        RoomPlayerMgr.Instance().ClearAllPlayer();
        ItemsMgr.Instance().ClearMyItems();
        RelationshipMgr.Instance().ResetData();

        // Resets the login queue, stops the heartbeat and drops the server list, so the next login
        // starts its connection setup from scratch.
        ServerMsgMgr.Instance().ResetLoginQueueID();
        ServerMsgMgr.Instance().StopHeartBeat();
        ServerMsgMgr.Instance().ClearServerList();

        UIMgr.Instance().CloseAllUI();

        // Runs last, after all UI has been closed.
        YWSoundMgr.Instance().ImLogOut();
    }

    #region Event
    /// <summary>
    /// Callback signatures for the fields above; skin, clothes and slot IDs are passed as ushort.
    /// </summary>
    public delegate void EventAddSkin(ushort uID);
    public delegate void EventDelSkin(ushort uID);
    public delegate void EventUseSkin();
    public delegate void EventAddClothes(ushort uID);
    public delegate void EventUseClothes();
    public delegate void EventAttrChange(kv msgKV);
    public delegate void EventReceiveGameInfo(List<GameInfoData> listData);
    public delegate void EventReceiveHornoInfo(List<HornoData> listData);
    public delegate void EventReceiveGameResultLog(List<LogResult> listData);
    public delegate void EventReceiveGameResultAllLog(List<LogResult> listData);
    public delegate void EventRigstCheckResult(short sResult);
    public delegate void EventRigstResult(short sResult);
    public delegate void EventPhoneRigstResult(short sResult);
    public delegate void EventModifyPwd(ushort uResult);
    public delegate void EventMoneyChange();
    public delegate void EventMonthCardMark();
    public delegate void EventAddActivity(ushort uSlot);
    public delegate void EventDelActivity(ushort uSlot);
    #endregion

        
}
