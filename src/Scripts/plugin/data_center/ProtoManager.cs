/*
 * Central access point for the game's data tables. Each table property creates its manager on
 * first use and caches it in a private field, so a table is loaded only when something first asks
 * for it. Init() reads rows of the default-data table by numeric id and turns them into feature
 * flags and cost settings held in public fields. reset() drops many of the cached managers so the
 * next access builds new ones. GetTypedSkin and GetMaxGrade scan whole tables through the same
 * lazy properties.
 */
using UnityEngine;
using System.Collections.Generic;



public class ProtoManager : Singleton<ProtoManager>
{
    
    private PrototestMgr _PrototestMgrTable; 
    public PrototestMgr PrototestMgrTable
    {
        get
        {
            // Every table property below repeats this check: the first get constructs the manager,
            // which loads its table, and later gets return the same object until reset() sets the
            // field back to null.
            if (null == _PrototestMgrTable)
            {
                _PrototestMgrTable = new PrototestMgr();
            }
            return _PrototestMgrTable;
        }
    }
  
    private ProtoskinMgr _ProtoskinMgrTable;
    public ProtoskinMgr ProtoskinMgrTable
    {
        get 
        {
            if (null == _ProtoskinMgrTable)
            {
                _ProtoskinMgrTable = new ProtoskinMgr();
            }
            return _ProtoskinMgrTable; 
        }
    }

	private ProtoskillMgr m_ptSkillMgr;
	public ProtoskillMgr ProtoSkillMgrTable
	{
		get 
		{ 
			if(null == m_ptSkillMgr)
			{
				m_ptSkillMgr = new ProtoskillMgr();
			}
			return m_ptSkillMgr; 
		}
	}

	private ProtoclothesMgr m_ptClothesMgr;
	public ProtoclothesMgr ProtoClothesMrgTable
	{
		get
		{
			if(null == m_ptClothesMgr)
			{
				m_ptClothesMgr = new ProtoclothesMgr();
			}
			return m_ptClothesMgr; 
		}
	}

	private ProtoeffectMgr m_ptEffectMgr;
	public ProtoeffectMgr ProtoEffectMgrTable
	{
		get 
		{
			if(null == m_ptEffectMgr)
			{
				m_ptEffectMgr = new ProtoeffectMgr();
			}
			return m_ptEffectMgr;
		}
	}

	private ProtonoticeMgr m_ptNoticeMgr;
	public ProtonoticeMgr ProtoNoticeTable
	{
		get
		{
			if(null == m_ptNoticeMgr)
			{
				m_ptNoticeMgr = new ProtonoticeMgr();
			}
			return m_ptNoticeMgr;
		}
	}

	/// <summary>
	/// Backing field for ProtoItemTable, which is declared after the flag fields below.
	/// </summary>
	private ProtoitemMgr m_ptItemMgr;

    /// <summary>
    /// These switches are filled in by Init() from the default-data table; each stays false until
    /// Init runs and finds its row.
    /// </summary>
    public bool ExchangeEnable = false;
    public bool HonorEnale = false;
    public bool OtherLogin = false;

    public bool FireHall = false;
    public bool CharmActivty = false;
    public bool InviteSharePanel = false;
    public bool GroupWar = false;
    public bool ChatPanel = false;
    public bool MysteryStorePanel = false;
    public float HideDefaultWeightAttennuation;
    /// <summary>
    /// Set by Init only when default-data row 18 holds exactly three values; otherwise it keeps 0
    /// or whatever an earlier Init stored.
    /// </summary>
    public int SpecialCost;
	public ProtoitemMgr ProtoItemTable
	{
		get
		{
			if(null == m_ptItemMgr)
			{
				m_ptItemMgr = new ProtoitemMgr();
			}
			return m_ptItemMgr;
		}
	}

	private Prototeam_factionMgr m_ptfactionMgr;
	public Prototeam_factionMgr ProtoFactionTable
	{
		get
		{
			if(null == m_ptfactionMgr)
			{
				m_ptfactionMgr = new Prototeam_factionMgr();
			}
			return m_ptfactionMgr;
		}
	}

	private ProtoevolutionMgr m_ptEvolutionMgr;
	public ProtoevolutionMgr ProtoEvolutionTable
	{
		get
		{
			if(null == m_ptEvolutionMgr)
			{
				m_ptEvolutionMgr = new ProtoevolutionMgr();
			}
			return m_ptEvolutionMgr;
		}
	}

	private ProtoclienteffectMgr m_ptClientEffectMgr;
	public ProtoclienteffectMgr ProtoClientEffectTable
	{
		get
		{
			if(null == m_ptClientEffectMgr)
			{
				m_ptClientEffectMgr = new ProtoclienteffectMgr();
			}
			return m_ptClientEffectMgr;
		}
	}

	private ProtosynthesisMgr m_ptSynthesisMgr;
	public ProtosynthesisMgr ProtoSynthesisTable
	{
		get
		{
			if(null == m_ptSynthesisMgr)
			{
				m_ptSynthesisMgr = new ProtosynthesisMgr();
			}
			return m_ptSynthesisMgr;
		}
	}

	private ProtoheadiconMgr m_ptHeadIconMgr;
	public ProtoheadiconMgr ProtoHeadIconTable
	{
		get
		{
			if(null == m_ptHeadIconMgr)
			{
				m_ptHeadIconMgr = new ProtoheadiconMgr();
			}
			return m_ptHeadIconMgr;
		}
	}

	private ProtoheadframeMgr m_ptHeadFrameMgr;
	public ProtoheadframeMgr ProtoHeadFrameTable
	{
		get
		{
			if(null == m_ptHeadFrameMgr)
			{
				m_ptHeadFrameMgr = new ProtoheadframeMgr();
			}
			return m_ptHeadFrameMgr;
		}
	}

	private ProtoaudioMgr m_ptAudioMgr;
	public ProtoaudioMgr ProtoAudioTable
	{
		get
		{
			if(null == m_ptAudioMgr)
			{
				m_ptAudioMgr = new ProtoaudioMgr();
			}
			return m_ptAudioMgr;
		}
	}

	private Protorole_levelMgr m_ptRoleLevelMgr;
	public Protorole_levelMgr ProtoRolelevelTable
	{
		get
		{
			if(null == m_ptRoleLevelMgr)
			{
				m_ptRoleLevelMgr = new Protorole_levelMgr();
			}
			return m_ptRoleLevelMgr;
		}
	}
	private ProtogradeMgr m_ptGradeMgr;
	public ProtogradeMgr ProtoGradeTable
	{
		get 
		{
			if(null == m_ptGradeMgr)
			{
				m_ptGradeMgr= new ProtogradeMgr();
			}
			return m_ptGradeMgr;
		}
	}
	
	private ProtochargeMgr m_ptChargeMgr;
	public ProtochargeMgr ProtoChargeTable
	{
		get 
		{
			if(null == m_ptChargeMgr)
			{
				m_ptChargeMgr= new ProtochargeMgr();
			}
			return m_ptChargeMgr;
		}
	}

    private ProtopresetmsgMgr m_ptPresetMgr;
    public ProtopresetmsgMgr ProtoPresetTable
    {
        get
        {
            if (null == m_ptPresetMgr)
            {
                m_ptPresetMgr = new ProtopresetmsgMgr();
            }
            return m_ptPresetMgr;
        }
    }

    private ProtosevenlandMgr m_ptSevenMgr;
    public ProtosevenlandMgr ProtoSevenLandTable
    {
        get
        {
            if (null == m_ptSevenMgr)
            {
                m_ptSevenMgr = new ProtosevenlandMgr();
            }
            return m_ptSevenMgr;
        }
    }

    private ProtofireworksMgr m_ptFireWorkMgr;
    public ProtofireworksMgr ProtoFireWorkTable
    {
        get
        {
            if (null == m_ptFireWorkMgr)
            {
                m_ptFireWorkMgr = new ProtofireworksMgr();
            }
            return m_ptFireWorkMgr;
        }
    }

    private Protoactive_rewardMgr m_ptActRewardMgr;
    public Protoactive_rewardMgr ProtoActRewardTable
    {
        get
        {
            if (null == m_ptActRewardMgr)
            {
                m_ptActRewardMgr = new Protoactive_rewardMgr();
            }
            return m_ptActRewardMgr;
        }
    }

    private ProtodefaultdataMgr m_ptDefaultMgr;
    public ProtodefaultdataMgr ProtoDefaultTable
    {
        get
        {
            if (null == m_ptDefaultMgr)
            {
                m_ptDefaultMgr = new ProtodefaultdataMgr();
            }
            return m_ptDefaultMgr;
        }
    }

	private Protothird_nameMgr m_ptNameMgr;
	public Protothird_nameMgr ProtoThirdNameTable
	{
		get
		{
			if(null == m_ptNameMgr)
			{
				m_ptNameMgr = new Protothird_nameMgr();
			}
			return m_ptNameMgr;
		}
	}

	private Protosecond_nameMgr m_ptSecondNameMgr;
	public Protosecond_nameMgr ProtoSecondNameTable
	{
		get
		{
			if (null == m_ptSecondNameMgr)
			{
				m_ptSecondNameMgr = new Protosecond_nameMgr();
			}
			return m_ptSecondNameMgr;
		}
	}

	private ProtoboxMgr m_ptBoxMgr;
	public ProtoboxMgr ProtoBoxMgr
	{
		get
		{
			if (null == m_ptBoxMgr)
			{
				m_ptBoxMgr = new ProtoboxMgr();
			}
			return m_ptBoxMgr;
		}
	}

	private ProtoboxruleMgr m_ptBoxRuleMgr;
	public ProtoboxruleMgr ProtoBoxRuleTable
	{
		get
		{
			if (null == m_ptBoxRuleMgr)
			{
				m_ptBoxRuleMgr = new ProtoboxruleMgr();
			}
			return m_ptBoxRuleMgr;
		}
	}

	private ProtobulletinMgr m_ptBulletinMgr;
	public ProtobulletinMgr ProtoBulletinTable
	{
		get
		{
			if (null == m_ptBulletinMgr)
			{
				m_ptBulletinMgr = new ProtobulletinMgr();
			}
			return m_ptBulletinMgr;
		}
	}

	private ProtoguideMgr m_ptGuideMgr;
	public ProtoguideMgr ProtoGuideTabe
	{
		get
		{
			if (null == m_ptGuideMgr)
			{
				m_ptGuideMgr = new ProtoguideMgr();
			}
			return m_ptGuideMgr;
		}
	}

	private ProtomaskingwordMgr m_ptMaskWordMgr;
	public ProtomaskingwordMgr ProtoMaskwordTable
	{
		get
		{
			if(null == m_ptMaskWordMgr)
			{
				m_ptMaskWordMgr = new ProtomaskingwordMgr();
			}
			return m_ptMaskWordMgr;
		}
	}

	private PrototipsMgr m_ptTipsMgr;
	public PrototipsMgr ProtoTipsTable
	{
		get
		{
			if (null == m_ptTipsMgr)
			{
				m_ptTipsMgr = new PrototipsMgr();
			}
			return m_ptTipsMgr;
		}
	}

	private ProtofirehallMgr m_ptFireHallMgr;
	public ProtofirehallMgr ProtoFireHallTable
	{
		get
		{
			if(null == m_ptFireHallMgr)
			{
				m_ptFireHallMgr = new ProtofirehallMgr();
			}
			return m_ptFireHallMgr;
		}
	}

    private ProtomoneywarMgr m_ptmonrywarMgr;
    public ProtomoneywarMgr ProtoMoneyWarTable
    {
        get
        {
            if (null == m_ptmonrywarMgr)
                m_ptmonrywarMgr = new ProtomoneywarMgr();
            return m_ptmonrywarMgr;
        }
    }

    private ProtogiftMgr m_ptgiftMgr;
    public ProtogiftMgr ProtoGiftMgr
    {
        get
        {
            if (null == m_ptgiftMgr)
                m_ptgiftMgr = new ProtogiftMgr();
            return m_ptgiftMgr;
        }
    }

	private ProtohbexchangeMgr m_pthbexMgr;
	public ProtohbexchangeMgr ProtoHbExchangeTable
	{
		get
		{
			if(null == m_pthbexMgr)
			{
				m_pthbexMgr = new ProtohbexchangeMgr();
			}
			return m_pthbexMgr;
		}
	}

	private Protohbexchange_dataMgr m_pthbDataMgr;
	public Protohbexchange_dataMgr ProtoHbDataTable
	{
		get
		{
			if(null == m_pthbDataMgr)
			{
				m_pthbDataMgr = new Protohbexchange_dataMgr();
			}
			return m_pthbDataMgr;
		}
	}

    private Protofriendly_rewardMgr m_ptFriendlyRewardMgr;
    public Protofriendly_rewardMgr ProtoFriendlyRewardTable
    {
        get
        {
            if (null == m_ptFriendlyRewardMgr)
            {
                m_ptFriendlyRewardMgr = new Protofriendly_rewardMgr();
            }
            return m_ptFriendlyRewardMgr;
        }
    }

    private ProtoquestMgr m_ptQuestMgr;
    public ProtoquestMgr ProtoQuestTable
    {
        get
        {
            if (null == m_ptQuestMgr)
                m_ptQuestMgr = new ProtoquestMgr();
            return m_ptQuestMgr;
        }
    }

    private Protocondition_dataMgr m_ptConditionMgr;
    public Protocondition_dataMgr ProtoConditionTable
    {
        get
        {
            if (null == m_ptConditionMgr)
                m_ptConditionMgr = new Protocondition_dataMgr();
            return m_ptConditionMgr;
        }
    }

    private ProtozdiconMgr m_ptZDIconMgr;
    public ProtozdiconMgr ProtoZDIconTable
    {
        get
        {
            if (null == m_ptZDIconMgr)
                m_ptZDIconMgr = new ProtozdiconMgr();
            return m_ptZDIconMgr;
        }
    }

    private ProtozdeventMgr m_ptZDEventMgr;
    public ProtozdeventMgr ProtoZDEventTabel
    {
        get
        {
            if (null == m_ptZDEventMgr)
                m_ptZDEventMgr = new ProtozdeventMgr();
            return m_ptZDEventMgr;
        }
    }

    private Protozhandui_rankMgr m_ptZDRankWardMgr;
    public Protozhandui_rankMgr ProtoZDRankWardTable
    {
        get
        {
            if (null == m_ptZDRankWardMgr)
                m_ptZDRankWardMgr = new Protozhandui_rankMgr();
            return m_ptZDRankWardMgr;
        }
    }

    private Protodday_chargeMgr m_ptDDayChargeMgr;
    public Protodday_chargeMgr ProtoDDayChargeTable
    {
        get
        {
            if (null == m_ptDDayChargeMgr)
                m_ptDDayChargeMgr = new Protodday_chargeMgr();
            return m_ptDDayChargeMgr;
        }
    }

    /// <summary>
    /// Filled by Init from default-data row 6; it stays empty if that row is missing or has no
    /// strings.
    /// </summary>
    public string HttpAuthKey = string.Empty;

    private void Awake()
    {
        // Assigns the inherited _instance to this object before anything else runs; Inialize has
        // an empty body.
        _instance = this;

        Inialize();
    }

    void Start()
    {
    }

    private void Inialize()
    {
    }

    public void Init()
    {
        // Init goes through the field rather than ProtoDefaultTable, but with the same null check,
        // so after reset() this builds a new default-data manager and every value below comes from
        // a freshly loaded table.
        if (m_ptDefaultMgr == null)
        {
            m_ptDefaultMgr = new ProtodefaultdataMgr();
        }

        // Row 6 is read from the string list valueString, while the other rows below read the
        // integer list value.
        Protodefaultdata authkey = m_ptDefaultMgr.get(6);
        if (authkey != null)
        {
            // The loop overwrites HttpAuthKey on every element, so only the last string in the row
            // is kept.
            foreach (string kvp in authkey.valueString)
            {
                HttpAuthKey = kvp;
            }
        }

        // Each flag takes the last value of its row: values [0, 1] set ExchangeEnable true, [1, 0]
        // set it false, and a missing or empty row leaves the previous value.
        Protodefaultdata exchange = m_ptDefaultMgr.get(12);
        if(exchange != null)
        {
            foreach (int kvp in exchange.value)
            {
                ExchangeEnable = (kvp == 1);
            }
        }

        Protodefaultdata honor = m_ptDefaultMgr.get(13);
        if (honor != null)
        {
            foreach (int kvp in honor.value)
            {
                HonorEnale = (kvp == 1);
            }
        }

        Protodefaultdata otherlogin = m_ptDefaultMgr.get(14);
        if (otherlogin != null)
        {
            foreach (int kvp in otherlogin.value)
            {
                OtherLogin = (kvp == 1);
            }
        }

        Protodefaultdata cost = m_ptDefaultMgr.get(18);
        // With values [a, b, 5], SpecialCost becomes 5; a row of any other length is ignored.
        if (cost != null && cost.value.Count == 3)
        {
            SpecialCost = cost.value[2];
        }

        // Rows 20, 22, 23 and 26 follow the same last-value rule as row 12.
        Protodefaultdata firehall = m_ptDefaultMgr.get(20);
        if (firehall != null)
        {
            foreach (int kvp in firehall.value)
            {
                FireHall = (kvp == 1);
            }
        }

        Protodefaultdata invite = m_ptDefaultMgr.get(22);
        if(invite != null)
        {
            foreach (int kvp in invite.value)
            {
                InviteSharePanel = (kvp == 1);
            }
        }

        Protodefaultdata groupwar = m_ptDefaultMgr.get(23);
        if(groupwar != null)
        {
            foreach (int kvp in groupwar.value)
            {
                GroupWar = (kvp == 1);
            }
        }

        Protodefaultdata charm = m_ptDefaultMgr.get(26);
        if(charm != null)
        {
            foreach (int kvp in charm.value)
            {
                CharmActivty = (kvp == 1);
            }
        }

        #region 掌中斗 
        // Rows 30 to 36 fill the ZD fields declared after Init. As with the flags, each field
        // takes the last integer in its row and keeps its current value when the row is missing or
        // empty.
        Protodefaultdata formal2 = m_ptDefaultMgr.get(30);
        if (formal2 != null)
        {
            foreach (int kvp in formal2.value)
            {
                ZDCreateCostType = kvp;
            }
        }

        Protodefaultdata broadstatus2 = m_ptDefaultMgr.get(31);
        if (broadstatus2 != null)
        {
            foreach (int kvp in broadstatus2.value)
            {
                ZDCreateCostMoney = kvp;
            }
        }

        Protodefaultdata formal3 = m_ptDefaultMgr.get(32);
        if (formal3 != null)
        {
            foreach (int kvp in formal3.value)
            {
                ZDBroadRecruitType = kvp;
            }
        }

        Protodefaultdata broadstatus3 = m_ptDefaultMgr.get(33);
        if (broadstatus3 != null)
        {
            foreach (int kvp in broadstatus3.value)
            {
                ZDBroadRecruitMoney = kvp;
            }
        }

        Protodefaultdata formal4 = m_ptDefaultMgr.get(34);
        if (formal4 != null)
        {
            foreach (int kvp in formal4.value)
            {
                ZDMatchMaxTime = kvp;
            }
        }

        Protodefaultdata broadstatus4 = m_ptDefaultMgr.get(35);
        if (broadstatus4 != null)
        {
            foreach (int kvp in broadstatus4.value)
            {
                ZDChangeIconCostType = kvp;
            }
        }

        Protodefaultdata broadstatus5 = m_ptDefaultMgr.get(36);
        if (broadstatus5 != null)
        {
            foreach (int kvp in broadstatus5.value)
            {
                ZDChangeIconCostMoney = kvp;
            }
        }

        #endregion

        // Rows 37 and 40 set ChatPanel and MysteryStorePanel by the same rule.
        Protodefaultdata chatpanel = m_ptDefaultMgr.get(37);
        if (chatpanel != null)
        {
            foreach (int kvp in chatpanel.value)
            {
                ChatPanel = (kvp == 1);
            }
        }

        Protodefaultdata mystore = m_ptDefaultMgr.get(40);
        if (mystore != null)
        {
            foreach (int kvp in mystore.value)
            {
                MysteryStorePanel = (kvp == 1);
            }
        }
    }

    /// <summary>
    /// Field initializers run when the object is created, before Init can overwrite them. If Init
    /// finds no row, the match time stays 180 and every ZD cost type and price stays 0.
    /// </summary>
    public int ZDMatchMaxTime = 180;
    public int ZDCreateCostType = 0;
    public int ZDCreateCostMoney = 0;
    public int ZDBroadRecruitType = 0;
    public int ZDBroadRecruitMoney = 0;
    public int ZDChangeIconCostType = 0;
    public int ZDChangeIconCostMoney = 0;


    void Update()
    {

    }


    /// <summary>
    /// 切换账号的时候清空之前账号的表格数据
    /// </summary>
    public void reset()
    {
        // Clearing a field makes the next get of its property construct a new manager. Seven
        // fields are not cleared here: the head frame, seven land, masking word, money war, gift,
        // ZD rank and dday charge managers, which stay loaded across a reset. The flags and
        // settings set by Init also keep their old values until Init runs again.
        m_ptBulletinMgr = null;
        m_ptBoxRuleMgr = null;
        m_ptBoxMgr = null;
        m_ptSecondNameMgr = null;
        m_ptNameMgr = null;
        m_ptDefaultMgr = null;
        m_ptChargeMgr = null;
        m_ptGradeMgr = null;
        m_ptRoleLevelMgr = null;
        m_ptAudioMgr = null;
        m_ptHeadIconMgr = null;
        m_ptSynthesisMgr = null;
        m_ptClientEffectMgr = null;
        m_ptEvolutionMgr = null;
        m_ptfactionMgr = null;
        m_ptItemMgr = null;
        m_ptNoticeMgr = null;
        m_ptEffectMgr = null;
        m_ptClothesMgr = null;
        m_ptSkillMgr = null;
        m_ptGuideMgr = null;
        m_ptTipsMgr = null;
        m_ptFireHallMgr = null;
        m_pthbexMgr = null;
        m_pthbDataMgr = null;
        _ProtoskinMgrTable = null;
        _PrototestMgrTable = null;
        m_ptPresetMgr = null;
        m_ptFireWorkMgr = null;
        m_ptFriendlyRewardMgr = null;
        m_ptActRewardMgr = null;
        m_ptQuestMgr = null;
        m_ptConditionMgr = null;
        m_ptZDIconMgr = null;
        m_ptZDEventMgr = null;
    }

    /// <summary>
    /// 获取竞技场皮肤
    /// </summary>
    /// <param name="nType">皮肤类型</param>
    /// <returns></returns>
  public  Dictionary<int, Protoskin> GetTypedSkin(int nType)
    {
         // Reading ProtoskinMgrTable loads the skin table on first use.
         Dictionary<int, Protoskin> kDict = ProtoskinMgrTable.get();
         Dictionary<int, Protoskin> kReturnSkinDict = new Dictionary<int,Protoskin>();
         // Only entries whose type equals nType are copied, keyed as in the source table. An
         // unmatched type gives an empty dictionary, not null. Add cannot see a duplicate key here
         // because the source keys are already unique.
         foreach (KeyValuePair<int, Protoskin> kvp in kDict)
         {
             if (kvp.Value.type == nType)
             {
                 kReturnSkinDict.Add(kvp.Key, kvp.Value);
             }
         }

         return kReturnSkinDict;
    }


  public  short GetMaxGrade()
  {
      // The scan starts from 0, so an empty grade table, or one whose keys are all 0 or below,
      // returns 0. Keys 1, 5 and 3 return 5.
      short maxGrade=0;
      Dictionary<short, Protograde> gradedict = ProtoGradeTable.get();
      foreach (KeyValuePair<short, Protograde> kvp in gradedict)
      {
          if (kvp.Key > maxGrade)
          {
              maxGrade = kvp.Key;
          }
      }
      return maxGrade;
  }
}
