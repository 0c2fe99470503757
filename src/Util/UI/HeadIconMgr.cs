/*
 * Creates a singleton GameObject hosting this component on first access. Its Awake loads the
 * HeadIconItem prefab from Resources, and NewHeadIconItem clones that prefab under a parent with
 * position, rotation and scale reset, or returns null when the prefab did not load.
 */
using UnityEngine;

public class HeadIconMgr : MonoBehaviour 
{
	static private GameObject container;
	static private HeadIconMgr _instance = null;
	static public HeadIconMgr Instance
	{
		get
		{
			if (_instance == null)
			{
				container = new GameObject ();
				container.name = "HeadIconMgr";
				_instance = container.AddComponent(typeof(HeadIconMgr)) as HeadIconMgr;
			}
			return _instance;
		}
	}

	private UnityEngine.Object m_objItem;
	private GameObject m_HeadContainerGo;
	void Awake()
	{
		m_objItem = Resources.Load("UI/HeadIconItem");
	}

	public HeadIconItem NewHeadIconItem( Transform tfParent )
	{
		if( m_objItem == null )
		{
			return null;
		}
		// m_HeadContainerGo holds only the most recent clone.
		m_HeadContainerGo = Instantiate( m_objItem ) as GameObject;
		HeadIconItem item = m_HeadContainerGo.AddComponent<HeadIconItem>();
		item.transform.SetParent(tfParent);
		item.transform.localPosition = Vector3.zero;
		item.transform.localEulerAngles = Vector3.zero;
		item.transform.localScale = Vector3.one;
		return item;
	}
}
