using UnityEngine;

/// <summary>
/// 刺球: 由 SkinNeedlingMgr 创建, 重量决定它在场景中的前后(Z)
/// </summary>
public class SkinNeedling : MonoBehaviour
{
    public ushort BallID;
    public float Weight;

    public void InitPosition(float x, float y)
    {
        transform.position = new Vector3(x, y, GameDefine.GetZWithWeight(Weight));
    }
}
