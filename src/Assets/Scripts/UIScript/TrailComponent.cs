/// <summamry>
/// Trail.cs 
///  尾巴组件
/// </summamry>
using UnityEngine;
using System;//添加委托;
using PokerSystem;
using PokerSkillSystem;

/// <summary>
/// Attaches a copy of the room player's trail object under this transform, replaces its materials
/// with the player's shared ones, and points it against the ball's current force direction every
/// frame.
/// </summary>
public class TrailComponent : MonoBehaviour {
	public RoomBall m_roomBall;
	private GameObject m_gObj;
	/// <summary>
	/// int.MaxValue while no trail is worn; InitTrail sets it to the trail's weight.
	/// </summary>
	public int m_nWearWeight = int.MaxValue;
	private Vector3 m_v3Dir = Vector3.zero;
	/// <summary>
	/// Stored so that a trail object created later starts in the last state passed to SetActive.
	/// </summary>
	private bool m_bActive;

	/// <summary>
	/// Removes the trail object and resets the weight, so a later InitTrail creates a new copy.
	/// </summary>
	public void Initialize(){
		m_nWearWeight = int.MaxValue;
		if(m_gObj != null){
			Destroy(m_gObj);
			m_gObj = null;
		}
	}
	public void InitTrail(){
		if(m_roomBall.RoomPlayer.m_gobjLoadObjectTrail != null) {
			m_nWearWeight = m_roomBall.RoomPlayer.Trail.weight;
			// The existing copy is reused, so repeated InitTrail calls create only one trail
			// object.
			if(m_gObj == null){
				m_gObj = GameObject.Instantiate(m_roomBall.RoomPlayer.m_gobjLoadObjectTrail);
			}
			Vector3 gObjScale = m_roomBall.RoomPlayer.m_gobjLoadObjectTrail.transform.localScale;
			m_gObj.transform.parent = transform;
			m_gObj.transform.localPosition = Vector3.zero;
			m_gObj.transform.localScale = gObjScale;
			m_gObj.SetActive(m_bActive);
			Renderer[] rAr = m_gObj.GetComponentsInChildren<Renderer>();
			for (int i = 0; i < rAr.Length; i++) {
				for (int j = 0; j < rAr[i].sharedMaterials.Length; j++) {
					// The dictionary key is the split material name followed by the renderer's
					// GameObject name.
					string orgMatName = GameDefine.NameSpitInstance (rAr[i].sharedMaterials[j].name);
					orgMatName += rAr[i].gameObject.name;

					if (m_roomBall.RoomPlayer.m_dicShareMaterials.ContainsKey(orgMatName)) {
						// sharedMaterials returns a copy of the array, so the changed array has to
						// be assigned back to take effect.
						Material[] mats = rAr[i].sharedMaterials;
						mats[j] = m_roomBall.RoomPlayer.m_dicShareMaterials[orgMatName];
						rAr[i].sharedMaterials = mats;
					}
				}
			}
			m_roomBall.CheckImageShow ();
			m_roomBall.RefreshColor();
		}
	}
	// Update is called once per frame
	void Update () {
		if (m_gObj==null){
			return;
		}
		// Negates the force direction and zeroes z, then rotates local +x onto it, so the trail
		// points backward from the push.
		m_v3Dir.Set (-m_roomBall.CurrentForceDir.x,-m_roomBall.CurrentForceDir.y,0f);
		m_gObj.transform.rotation = Quaternion.FromToRotation(Vector3.right,m_v3Dir);
	}

	public void SetActive(bool bA){
		m_bActive = bA;
		if (m_gObj==null){
			return;
		}
		m_gObj.SetActive(m_bActive);
	}
}
