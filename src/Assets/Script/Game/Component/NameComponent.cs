/*
 * Builds and updates the label shown on a ball. Init needs m_roomBall to be set first. It clones
 * the player's label prefab once and reuses the clone on later calls, then parents it under the
 * ball. It fills in the name and the offline sign, and shows a lives counter ("Xin") only in
 * HONGBAO and SHENGCUN rooms. It shows the team name only in ZDMATCH rooms, hides and collects up
 * to six title effects, and swaps the label's materials for the player's shared ones. Initialize
 * hides the label and empties the title list, which each Init appends to. SetXin and SetOffLine
 * update parts of the label afterwards.
 */
using UnityEngine;
using System.Collections.Generic;

public class NameComponent : MonoBehaviour
{
    public RoomBall m_roomBall;
    private GameObject m_gObj;
    private Transform m_tfXin;
    private TextMesh m_tmXin;
    private TextMesh m_tmSelf;
    private Animation m_anima;
    private TextMesh m_tmZDName;
    private Transform m_tfTitle;
    private List<Transform> m_listTitleEffect = new List<Transform>();
    // Use this for initialization
    void Start () 
    {
        
    }
	
	// Update is called once per frame
	void Update () 
    {
        	
	}

    public void Init()
    {
        if (m_roomBall.RoomPlayer.m_gobjLoadObjectName != null)
        {

            // The clone is reused across Init calls; only its placement and contents are
            // refreshed.
            if (m_gObj == null)
            {
                m_gObj = Instantiate(m_roomBall.RoomPlayer.m_gobjLoadObjectName) as GameObject;
            }
            // The prefab's scale is captured and reapplied after reparenting.
            Vector3 t = m_roomBall.RoomPlayer.m_gobjLoadObjectName.transform.localScale;
            m_gObj.transform.parent = transform;
            m_gObj.transform.localPosition = new Vector3(0, 1, -0.001f);
            m_gObj.transform.localScale = t;
            m_gObj.SetActive(true);
            m_tmSelf = m_gObj.GetComponent<TextMesh>();
            if (m_tmSelf != null)
            {               //设置名字
                m_tmSelf.text = m_roomBall.RoomPlayer.StrName;
            }
            Transform tfOffLine = m_gObj.transform.Find(GameDefine.OFFLINESIGN);
            if (tfOffLine != null)
            {
                tfOffLine.gameObject.SetActive(!m_roomBall.RoomPlayer.OnLine);
            }
            m_tfXin = m_gObj.transform.Find("Xin");
            if (m_tfXin != null)
            {
                // In those two room types the lives counter shows and the whole label moves to
                // GameDefine.NAMEOFFSETINLIVEMODE.
                bool showName = AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_HONGBAO || AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_SHENGCUN;
                if (showName)
                {
                    m_gObj.transform.localPosition = GameDefine.NAMEOFFSETINLIVEMODE;
                }
                m_tfXin.gameObject.SetActive(showName);

                m_tmXin = m_tfXin.Find("Text").GetComponent<TextMesh>();
                m_anima = m_tfXin.GetComponent<Animation>();
                // The initial lives value is written without playing the "jiaxin" animation.
                SetXin(m_roomBall.RoomPlayer.Lifes, false);
            }
            
            //战队显示
            m_tmZDName = m_gObj.transform.Find("ZDName").GetComponent<TextMesh>();
            // The team name is shown only in ZDMATCH rooms and hidden in all others.
            if (m_tmZDName != null)
            {
                if (AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_ZDMATCH)
                {
                    m_tmZDName.gameObject.SetActive(true);
                    m_tmZDName.text = m_roomBall.RoomPlayer.ZD_Name;
                }
                else
                {
                    m_tmZDName.gameObject.SetActive(false);
                }
            }

            //称号
            m_tfTitle = m_gObj.transform.Find("title");
            if(m_tfTitle != null)
            {
                // Looks for children titleeffect01 through titleeffect06; missing ones are
                // skipped, and the found ones start hidden with the title root hidden too.
                for(int i = 1; i <= 6; i ++)
                {
                    Transform tTem = m_tfTitle.Find("titleeffect0" + i);
                    if(tTem != null)
                    {
                        tTem.gameObject.SetActive(false);
                        m_listTitleEffect.Add(tTem);
                    }
                }
                m_tfTitle.gameObject.SetActive(false);
            }

            //头像框
            Renderer[] arryRenderers = m_gObj.GetComponentsInChildren<Renderer>();
            // Each material's lookup key is GameDefine.NameSpitInstance of its name followed
            // directly by the renderer's GameObject name. The edited array is assigned back
            // because changing the array returned by sharedMaterials does not by itself change the
            // renderer.
            for (int x = 0; x < arryRenderers.Length; x++)
            {
                if (arryRenderers[x].sharedMaterials != null)
                {
                    Material[] arryMaterials = arryRenderers[x].sharedMaterials;
                    for (int w = 0; w < arryMaterials.Length; w++)
                    {
                        string strMaterialName = GameDefine.NameSpitInstance(arryMaterials[w].name);
                        strMaterialName += arryRenderers[x].gameObject.name;
                        if (m_roomBall.RoomPlayer.m_dicShareMaterials.ContainsKey(strMaterialName))
                        {
                            arryMaterials[w] = m_roomBall.RoomPlayer.m_dicShareMaterials[strMaterialName];
                        }
                    }
                    arryRenderers[x].sharedMaterials = arryMaterials;
                }
            }
        }
    }

    public void Initialize()
    {
        if (m_gObj != null)
        {
            m_gObj.SetActive(false);
        }
        // Init appends title effects on every call, so this clear keeps the list from growing when
        // a label is reused.
        m_listTitleEffect.Clear();
    }

    /// <summary>
    /// True shows the offline sign; Init sets the same sign from the inverse of RoomPlayer.OnLine.
    /// </summary>
    public void SetOffLine(bool b)
    {
        if (m_gObj != null)
        {
            Transform tfOffLine = m_gObj.transform.Find(GameDefine.OFFLINESIGN);
            if (tfOffLine != null)
            { 
                tfOffLine.gameObject.SetActive(b);
            }
        }
    }

    public void SetXin(int n, bool bAdd)
    {
        if (m_tmXin != null)
        {
            m_tmXin.text = n.ToString();
            // The animation plays only when the change is flagged as an addition and the Xin node
            // has an Animation.
            if (bAdd && m_anima != null)
            {
                m_anima.Play("jiaxin");
            }
        }
    }

    /// <summary>
    /// Relies on Init having found a TextMesh on the clone; otherwise m_tmSelf is null.
    /// </summary>
    public void SetRoomName(string strName)
    {
       m_tmSelf.text = strName;
    }

}
