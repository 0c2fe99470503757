/*
 * Attaches a player's halo effect to a ball. InitHalo clones the loaded halo prefab under this
 * transform, swaps in the player's shared materials and refreshes the ball's display. SetActive
 * stores visibility so it still applies when the clone is created later, and Initialize destroys
 * the clone and resets the wear weight.
 */
using UnityEngine;

public class HaloComponent : MonoBehaviour 
{
	public RoomBall		m_roomBall;
	private GameObject	m_gObj;
	private bool		m_bActive;
	/// <summary>
	/// int.MaxValue means no halo weight is set; InitHalo overwrites it with the halo's weight.
	/// </summary>
	public int			m_nWearWeight = int.MaxValue;
	public void Initialize()
	{
		m_nWearWeight = int.MaxValue;
		if( m_gObj != null )
		{
			Destroy(m_gObj);
			m_gObj = null;
		}
	}

	public void InitHalo()
	{
		if( m_roomBall.RoomPlayer.m_gobjLoadObjectHalo != null )
		{
			m_nWearWeight = m_roomBall.RoomPlayer.Halo.weight;
			// An existing clone is reused, so repeated calls only re-parent it and reapply its
			// settings.
			if( m_gObj == null )
			m_gObj = GameObject.Instantiate(m_roomBall.RoomPlayer.m_gobjLoadObjectHalo) as GameObject;
			Vector3 vscale = m_roomBall.RoomPlayer.m_gobjLoadObjectHalo.transform.localScale;
			m_gObj.transform.parent = this.transform;
			m_gObj.transform.localPosition = Vector3.zero;
			m_gObj.transform.localScale = vscale;
			m_gObj.SetActive( m_bActive );
			Renderer[] rends = m_gObj.GetComponentsInChildren<Renderer>();
			for( int i = 0; i < rends.Length; ++i )
			{
				Material[] mats = rends[i].sharedMaterials;
				for( int j = 0; j < mats.Length; ++j )
				{
					// Shared materials are keyed by the processed material name plus the
					// renderer's GameObject name. Matching entries replace the clone's materials
					// with the player's shared copies.
					string strTemp = GameDefine.NameSpitInstance(mats[j].name);
					strTemp += rends[i].gameObject.name;
					if( m_roomBall.RoomPlayer.m_dicShareMaterials.ContainsKey( strTemp ) )
					{
						mats[j] = m_roomBall.RoomPlayer.m_dicShareMaterials[strTemp];
					}
				}
				// Renderer.sharedMaterials returns a copy of the array, so the edited array must
				// be assigned back.
				rends[i].sharedMaterials = mats;
			}
			m_roomBall.CheckImageShow();
			m_roomBall.RefreshColor();
		}
	}

	public void SetActive( bool bA )
	{
		m_bActive = bA;
		if( m_gObj == null )
		{
			return;
		}
		m_gObj.SetActive(m_bActive);
	}
}
