/*
 * Animation event hook that has GamePanel play its big HongBao effect.
 */
using UnityEngine;
using TNetSdk;


//动画事件
public class AnimationEventScript : MonoBehaviour
{
    public void BigHongBao()
    {
        GamePanel.Instance().PlayBigHongBaoEffect();
    }
}
