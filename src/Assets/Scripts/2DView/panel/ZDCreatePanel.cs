/*
 * Runs the team-creation panel. It is a swipeable carousel of team icons taken from the icon
 * table, with name and notice inputs, a cost display and a cooldown countdown. Three slot
 * positions (Tag0 to Tag2, middle at Tag1) hold the visible icons, and m_nMiddlePosIndex picks the
 * icon whose ID is sent on create. Button clicks and drags both go through MoveDir, which is
 * blocked while m_bApplyInputMouse is false. That flag clears when a move starts and is set again
 * only when the iTween animation calls OnMoveEnd. Icon images are built once on the first enable,
 * and later enables only reset the inputs and recentre.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using google.protobuf;

public class ZDCreatePanel : MonoBehaviour, IPointerUpHandler, IDragHandler, IPointerDownHandler
{
    const int SHOWCOUNT = 1;
    const int TAGCOUNT  = 3;
    const int MIDPOS    = 1;

    static ZDCreatePanel m_instance;
    bool m_bInited = false;

    /// <summary>
    /// Parallel to m_listItem, so the same index gives an icon's image and its table ID.
    /// </summary>
    List<int> m_listIconID = new List<int>();
    List<Image> m_listItem = new List<Image>();
    /// <summary>
    /// Local positions of slots Tag0, Tag1 and Tag2, captured before any icon is moved.
    /// </summary>
    List<Vector3> m_listPos = new List<Vector3>();
    int m_nContainerCount = 0;
    int m_nMiddlePosIndex = 0;
    Image m_imgTemp;
    Transform m_tfParent;

    InputField m_inputName;
    InputField m_inputNotice;
    Image m_imgCoin;
    Text m_textCost;

    Transform m_tfCool;
    Text m_textLeftTime;

    /// <summary>
    /// Gate for carousel moves: drags and buttons are ignored until the current tween reports
    /// OnMoveEnd.
    /// </summary>
    bool m_bApplyInputMouse = true;

    public static ZDCreatePanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        for (int i = 0; i < TAGCOUNT; ++i)
        {
            var temp = transform.Find("tuteng/Tag" + i);
            m_listPos.Add(temp.localPosition);
        }

        m_tfParent = transform.Find("tuteng");
        m_imgTemp = m_tfParent.Find("Image").GetComponent<Image>();
        m_imgTemp.gameObject.SetActive(false);

        m_inputName = transform.Find("InputName").GetComponent<InputField>();
        m_inputNotice = transform.Find("InputNotice").GetComponent<InputField>();

        Button btn = transform.Find("Button").GetComponent<Button>();
        btn.onClick.AddListener(()=>OnClickCreate());
        m_imgCoin = transform.Find("Button/Coin").GetComponent<Image>();
        m_textCost = transform.Find("Button/Cost").GetComponent<Text>();

        Button btnLeft = transform.Find("ButtonLeft").GetComponent<Button>();
        btnLeft.onClick.AddListener(OnClickLeft);

        Button btnRight = transform.Find("ButtonRight").GetComponent<Button>();
        btnRight.onClick.AddListener(OnClickRight);

        m_tfCool = transform.Find("CoolTime");
        m_textLeftTime = m_tfCool.Find("LeftTime").GetComponent<Text>();
    }

    public void SetEnable(bool bEnable)
    {
        // The object is activated before StartCoroutine, because Unity cannot start a coroutine on
        // an inactive GameObject.
        gameObject.SetActive(bEnable);
        if (bEnable)
        {
            StartCoroutine(UpdateLeftTime());

            // If the icon table was missing, m_bInited stays false and the next enable tries
            // InitData again.
            if (!m_bInited)
            {
                InitData();
            }
            else
            {
                Refresh();
            }
        }
        else
        {
            StopAllCoroutines();
        }
    }

    IEnumerator<WaitForSeconds> UpdateLeftTime()
    {
        // Hidden at first, so the countdown appears only after the first one-second poll finds
        // cooldown left.
        m_tfCool.gameObject.SetActive(false);

        while (true)
        {
            yield return new WaitForSeconds(1f);

            UInt64 uLeft = ZDMgr.Instance().GetLeftCoolTime();

            if (uLeft > 0)
            {
                m_tfCool.gameObject.SetActive(true);
                m_textLeftTime.text = GameDefine.TransLateLeftTime(uLeft);
            }
            else
            {
                m_tfCool.gameObject.SetActive(false);
            }
        }
    }

    void InitData()
    {
        Dictionary<int, Protozdicon> dicIcon = Singleton<ProtoManager>.instance.ProtoZDIconTable.get();
        if (dicIcon == null)
        {
            return;
        }

        foreach (KeyValuePair<int, Protozdicon> temp in dicIcon)
        {
            // Makes one image per icon table entry, in dictionary order. The sprite is set later
            // when its asynchronous load completes.
            Image imgTuTeng = NewImage();
            imgTuTeng.gameObject.SetActive(true);

            ResLoadMgr.Instance().LoadRes(temp.Value.icon, BundleResType.BundleResType_Icon, (BundleRes br) =>
            {
                Texture2D texIcon = br.m_resObj as Texture2D;
                if (texIcon == null)
                {
                    return;
                }

                imgTuTeng.sprite = Sprite.Create(texIcon, new Rect(0.0f, 0.0f, texIcon.width, texIcon.height), new Vector2(0.5f, 0.5f));
            });

            m_listItem.Add(imgTuTeng);
            m_listIconID.Add(temp.Key);
        }
        m_bInited = true;

        // The container count is taken after the loop so it matches both parallel lists.
        m_nContainerCount = m_listItem.Count;
        InitToCurrent();

        m_inputName.text = string.Empty;
        m_inputNotice.text = string.Empty;
        // Cost amount and coin icon come from the creation cost settings; the coin sprite is set
        // only if that item exists in the item table.
        m_textCost.text = Singleton<ProtoManager>.instance.ZDCreateCostMoney.ToString();
        Protoitem protoItem = Singleton<ProtoManager>.instance.ProtoItemTable.get(Singleton<ProtoManager>.instance.ZDCreateCostType);
        if (protoItem != null)
        {
            ResLoadMgr.Instance().LoadRes(protoItem.icon, BundleResType.BundleResType_Icon, (BundleRes br) =>
            {
                Texture2D texIcon = br.m_resObj as Texture2D;
                if (texIcon == null)
                {
                    return;
                }

                m_imgCoin.sprite = Sprite.Create(texIcon, new Rect(0.0f, 0.0f, texIcon.width, texIcon.height), new Vector2(0.5f, 0.5f));
            });
        }
    }

    Image NewImage()
    {
        GameObject CopyImg = GameObject.Instantiate(m_imgTemp.gameObject);
        CopyImg.gameObject.SetActive(true);
        // SetParent keeps the world scale by default, so the template's local scale is saved and
        // put back to match the template.
        var vec = CopyImg.transform.localScale;
        CopyImg.transform.SetParent(m_tfParent);
        CopyImg.transform.localScale = vec;

        Image imgTuTeng = CopyImg.GetComponent<Image>();
        return imgTuTeng;
    }

    void Refresh()
    {
        m_inputName.text = string.Empty;
        m_inputNotice.text = string.Empty;

        InitToCurrent();
    }

	bool CheckMaskingwordOK( string strName )
	{
		//检查系统非法字符
		if ( strName == string.Empty || strName == string.Empty )
		{
			return true;
		}

		Dictionary<int, Protomaskingword> dicMask = Singleton<ProtoManager>.instance.ProtoMaskwordTable.get();
		// Fails if any masked word appears anywhere in the text as a substring, not only as a
		// whole word.
		foreach ( var temp in dicMask )
		{
			if ( strName.Contains( temp.Value.word ) )
			{
                // 文字中包含非法字符
				return false;
			}
		}

        return true;
	}

    bool CheckName(string strName)
    {
		// Emptiness is checked first, so an empty name shows only notice 6022 and never reaches
		// the word filter.
		if ( strName == string.Empty || strName == string.Empty )
		{
            //战队名称不能为空
            NoticeMgr.Instance().Notice(6022);
            return false;
		}
        if ( !CheckMaskingwordOK( strName ) )
        {
            //战队名字过滤
            NoticeMgr.Instance().Notice(6017);
            return false;
        }

        return true;
    }

    bool CheckNotice(string strNotice)
    {
		if ( strNotice == string.Empty || strNotice == string.Empty )
		{
            // 可以为空
			return true;
		}
        if ( !CheckMaskingwordOK( strNotice ) )
        {
            //宣言过滤
            NoticeMgr.Instance().Notice(6020);
            return false;
        }

        return true;
    }

    void OnClickCreate()
    {
        // The cooldown is checked before the inputs, so during cooldown no validation notices
        // appear.
        UInt64 uLeft = ZDMgr.Instance().GetLeftCoolTime();
        if (uLeft > 0)
        {
            // 在冷却中不可以创建
            NoticeMgr.Instance().Notice(13017);
            return;
        }

        // The icon sent is whichever one currently sits at the middle index of the carousel.
        int nIconID = m_listIconID[m_nMiddlePosIndex];
        string strName = m_inputName.text;
        string strNotice = m_inputNotice.text;
        // Short-circuit order means the notice is checked only if the name passed, so at most one
        // notice shows per click.
        if (!CheckName(strName)
         || !CheckNotice(strNotice) )
        {
            return;
        }

        ServerMsgMgr.Instance().ZhanduiCreate((UInt16)nIconID, strName, strNotice);
    }

    public void OnPointerDown(PointerEventData data)
    {
    }

    public void OnPointerUp(PointerEventData eventData)
    {
    }

    public void OnDrag(PointerEventData data)
    {
        if (!m_bApplyInputMouse)
        {
            return;
        }

        // A drag to the right moves the index back by one and a drag to the left moves it forward;
        // either move also locks input until OnMoveEnd.
        if (data.delta.x > 0.1f)
        {
            MoveDir(false);
            m_bApplyInputMouse = false;
        }
        else if (data.delta.x < -0.1f)
        {
            MoveDir(true);
            m_bApplyInputMouse = false;
        }
    }

    void InitToCurrent()
    {
        if (m_nContainerCount <= 0)
        {
            return;
        }

        // With one icon it sits in the middle slot. Otherwise item 1 is centred, item 0 goes to
        // Tag0, item 2 to Tag2, and items 3 and up are clamped onto Tag2 as a stack.
        if (m_nContainerCount < 2)
        {
            m_nMiddlePosIndex = 0;
            m_listItem[m_nMiddlePosIndex].transform.localPosition = m_listPos[MIDPOS];
        }
        else
        {
            m_nMiddlePosIndex = 1;
            for (int i = 0; i < m_nContainerCount; ++i)
            {
                int nRelative = i - m_nMiddlePosIndex;
                int nIndex = MIDPOS + nRelative;
                if (nIndex < 0)
                {
                    nIndex = 0;
                }
                if (nIndex > TAGCOUNT - 1)
                {
                    nIndex = TAGCOUNT - 1;
                }
                m_listItem[i].transform.localPosition = m_listPos[nIndex];
            }
        }
    }

    void ResetToCurrent(int nSpeed)
    {
        // The index wraps, so with 5 icons stepping +1 from 4 gives 0 and stepping -1 from 0 gives
        // 4.
        m_nMiddlePosIndex += nSpeed;
        if (m_nMiddlePosIndex >= m_nContainerCount)
        {
            m_nMiddlePosIndex = 0;
        }
        if (m_nMiddlePosIndex < 0)
        {
            m_nMiddlePosIndex = m_nContainerCount - 1;
        }

        // nBackCount widens the range an item may sit from the middle before it is sent to the far
        // side; with 5 icons it is 1, with 3 or 4 it is 0.
        int nBackCount = (m_nContainerCount - 3) / 2;
        for (int i = 0; i < m_nContainerCount; ++i)
        {
            int nRelative = i - m_nMiddlePosIndex;
            int nIndexMove = MIDPOS + nRelative;

            // Traced with 5 icons and middle 4: item 0 has nIndexMove -3, below -1, so it goes to
            // Tag2, the slot just after the middle. Likewise, with middle 0, item 4 gets 5, above
            // 4, and goes to Tag0.
            if (nIndexMove < -nBackCount)
            {
                m_listItem[i].transform.localPosition = m_listPos[2];
            }
            else if (nIndexMove > TAGCOUNT + nBackCount)
            {
                m_listItem[i].transform.localPosition = m_listPos[0];
            }
            else
            {
                if (nIndexMove < 0)
                {
                    nIndexMove = 0;
                }
                if (nIndexMove > TAGCOUNT - 1)
                {
                    nIndexMove = TAGCOUNT - 1;
                }

                // Items more than one step from the middle are placed at once; only the middle and
                // its two neighbours are tweened.
                if (nRelative * nRelative > 1)
                {
                    m_listItem[i].transform.localPosition = m_listPos[nIndexMove];
                }
                else
                {
                    m_bApplyInputMouse = false;

                    // Each tween calls OnMoveEnd on this object when done, which unlocks input
                    // again.
                    iTween.MoveTo(m_listItem[i].gameObject, iTween.Hash("position", m_listPos[nIndexMove], "islocal", true, "time", 0.2f, "oncomplete", "OnMoveEnd", "oncompletetarget", this.gameObject));
                }
            }
        }
    }

    void OnMoveEnd()
    {
        m_bApplyInputMouse = true;
    }

    public void MoveDir(bool bLeft)
    {
        if (!m_bApplyInputMouse)
        {
            return;
        }

        if (bLeft)
        {
            // The left button and a left drag advance the middle index by one, and right steps it
            // back.
            ResetToCurrent(1);
        }
        else
        {
            ResetToCurrent(-1);
        }
    }

    void OnClickLeft()
    {
        MoveDir(true);
    }

    void OnClickRight()
    {
        MoveDir(false);
    }
}
