/// <summamry>
/// TrackPlayer.cs 
/// </summamry>
using UnityEngine;
using System;//添加委托

/// <summary>
/// Moves its GameObject in x and y toward either a fixed point or a followed transform over
/// m_fTrackTime seconds, keeping z. When the time runs out it disables itself and invokes the end
/// callback.
/// </summary>
public class TrackPlayer : MonoBehaviour {
	//目标位置
	private Transform m_tfTarget;
	/// <summary>
	/// Goal position; for a followed transform it is refreshed from that transform every frame.
	/// </summary>
	private Vector3 m_lastTargetPosition = Vector3.zero;
	//跟随时间
	public float m_fTrackTime = 0.3f;
	//已经跟随时间
	public float m_fHasTrackTime = 0;
	private Vector2 m_currentPos = Vector2.zero;
	private Vector2 m_v2lastTargetPosition = Vector2.zero;
	//跟随结束回调
	public delegate void MoveEnd();
	/// <summary>
	/// Multicast callback; SetTarget and TargetPosition add to it with +=, and Init clears it so a
	/// reused component drops callbacks from an earlier move.
	/// </summary>
	public MoveEnd m_eventMoveEnd;
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Re-enables the component and resets the elapsed time, so a component that has finished a
	/// move starts again.
	/// </summary>
	public void Init()
	{
		enabled = true;
		m_fHasTrackTime = 0;
		m_tfTarget = null;
		m_lastTargetPosition = Vector3.zero;
		m_eventMoveEnd = null;
	}
	/// <summamry>
	/// 设置某物体跟随目标
	/// 若GameObject原先没有跟随,则添加脚本
	/// if it has no script,Add it~
	/// </summamry>
	public static void TrackTransform(GameObject self,Transform tf,float fUseTime,MoveEnd actionMoveEnd){
		TrackPlayer tp= self.GetComponent <TrackPlayer>();
		if(tp == null){
			// A newly added component already holds default values, so only the reuse branch calls
			// Init.
			tp = self.AddComponent <TrackPlayer>();
		}else{
			tp.Init();
		}
		tp.SetTarget (tf,fUseTime, actionMoveEnd);
	}
	public static void TrackPosition(GameObject self,Vector3 position ,float fUseTime,MoveEnd actionMoveEnd){
		TrackPlayer tp= self.GetComponent <TrackPlayer>();
		if(tp == null){
			tp = self.AddComponent <TrackPlayer>();
		}else{
			tp.Init();
		}
		tp.TargetPosition (position,fUseTime, actionMoveEnd);
	}
	public static void Stop(GameObject self){
		TrackPlayer tp= self.GetComponent<TrackPlayer>();
		if(tp != null){
			// Disabling stops Update, and the end callback is not invoked.
			tp.enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		UpdatePosition ();
		m_fHasTrackTime += Time.deltaTime;
		m_currentPos.Set (gameObject.transform.position.x,gameObject.transform.position.y);
		m_v2lastTargetPosition.Set(m_lastTargetPosition.x,m_lastTargetPosition.y);
		// Starts from the current position each frame with t = elapsed / duration, so the motion
		// eases in rather than moving linearly; with duration 0.3 and 0.1 s elapsed, the object
		// covers a third of the remaining gap. Lerp clamps t at 1, so the last frame lands on the
		// goal, and a zero duration snaps to it on the first frame.
		Vector2 tTargetPositionLerp = Vector2.Lerp(m_currentPos,m_v2lastTargetPosition,m_fHasTrackTime/ m_fTrackTime);
		gameObject.transform.position = new Vector3 (tTargetPositionLerp.x,tTargetPositionLerp.y,gameObject.transform.position.z);
		if (m_fHasTrackTime >= m_fTrackTime) {
			enabled = false;
			if(m_eventMoveEnd != null){
				m_eventMoveEnd();
			}
		}
	}
	//设置跟随目标与跟随时间
	public void SetTarget(Transform tf,float fTrackTime,MoveEnd actionMoveEnd){
		m_fTrackTime = fTrackTime;
		m_tfTarget = tf;
		// Reads tf at once, so tf must not be null.
		m_lastTargetPosition = m_tfTarget.position;
		m_eventMoveEnd += actionMoveEnd;
	}

	//跟随目标位置
	public void TargetPosition(Vector3 pos,float fTrackTime,MoveEnd actionMoveEnd){
		m_fTrackTime = fTrackTime;
		m_lastTargetPosition = pos;
		m_eventMoveEnd += actionMoveEnd;
	}
	//更新位置
	void UpdatePosition(){
		if(m_tfTarget != null){
			m_lastTargetPosition = m_tfTarget.position;
		}
	}
}
