/*
 * On Awake, adds a click listener to this object's Button that plays the SOUNDBUTTONID sound
 * through AudioMgr.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 挂在按钮上: 点击时自动播放按钮音效
/// </summary>
public class AutoSoundButton : MonoBehaviour
{
    void Awake()
    {
        Button btn = transform.GetComponent<Button>();
        btn.onClick.AddListener(() =>
        {
            AudioMgr.Instance().PlayAudio(GameDefine.SOUNDBUTTONID);
        });
    }
}
