/*
 * Records which audio table entry is the current background music and which was the last sound
 * effect, and keeps a separate mute flag for each. PlayAudio sorts an entry into one slot or the
 * other.
 */
using UnityEngine;

/// <summary>
/// 声音管理器: 背景音乐与音效 (audio 表)
/// </summary>
public class AudioMgr
{
    private static AudioMgr m_instance = null;

    private bool m_bMusicMute = false;
    private bool m_bSoundMute = false;

    public float Volume_Music = 1.0f;
    public float Volume_Sound = 1.0f;

    private Protoaudio m_ptMusic = null;        // 当前背景音乐
    private Protoaudio m_ptSound = null;        // 最近一次的音效

    public static AudioMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new AudioMgr();
        }
        return m_instance;
    }

    // 背景音乐静音
    public bool MusicMute
    {
        get { return m_bMusicMute; }
        // Muting music keeps m_ptMusic, so the track is still known after unmuting.
        set { m_bMusicMute = value; }
    }

    // 音效静音
    public bool SoundMute
    {
        get { return m_bSoundMute; }
        set
        {
            m_bSoundMute = value;
            // Muting sound forgets the last effect.
            if (m_bSoundMute)
            {
                m_ptSound = null;
            }
        }
    }

    public void PlayAudio(int nID)
    {
        Protoaudio pt = Singleton<ProtoManager>.instance.ProtoAudioTable.get((short)nID);
        if (pt == null)
        {
            // A missing table entry is ignored.
            return;
        }

        if (pt.music == 1)
        {
            // 背景音乐换成新的一首, 静音时也记住, 取消静音后接着放
            m_ptMusic = pt;
        }
        else if (!m_bSoundMute)
        {
            // Effects requested while sound is muted are not recorded.
            m_ptSound = pt;
        }
    }

    public void DestroyMusic()
    {
        m_ptMusic = null;
    }

    public void DestoryAll()
    {
        // Clears both slots; the mute flags are kept.
        m_ptMusic = null;
        m_ptSound = null;
    }
}
