using UnityEngine;

/// <summary>
/// 礼物列表的滚动缓动 (GiveGiftPanel 只留了它的字段)
/// </summary>
public class ScrollRectSlowMove : MonoBehaviour
{
}
