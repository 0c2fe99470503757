/*
 * Keeps the player's music and sound volumes in one lazily created object. Instance() builds it on
 * first call and loads any volumes saved in PlayerPrefs. Init() pushes the current values into
 * AudioMgr, and SaveData() writes them back. Setting Volume_Music or Volume_Sound only changes the
 * in-memory value; nothing reaches AudioMgr or PlayerPrefs until Init() or SaveData() is called.
 */
using UnityEngine;

/// <summary>
/// 玩家设置管理器
/// </summary>
public class PlayerSettingMgr
{
    private static PlayerSettingMgr m_instance = null;

    public static string KEY_MUSIC = "_MUSIC";
    public static string KEY_SOUND = "_SOUND";

    public PlayerSettingMgr()
    {
    }

    public static PlayerSettingMgr Instance()
    {
        if(m_instance == null)
        {
            m_instance = new PlayerSettingMgr();

            // Awake is a plain private method here (the class has no base class), and it runs only
            // on this first creation, so saved volumes are read once.
            m_instance.Awake();
        }

        return m_instance;
    }

    private float m_fVolume_Music = 1.0f;

    public float Volume_Music
    {
        get
        {
            return m_fVolume_Music;
        }
        set
        {
            m_fVolume_Music = value;
        }
    }

    private float m_fVolume_Sound = 1.0f;

    public float Volume_Sound
    {
        get
        {
            return m_fVolume_Sound;
        }
        set
        {
            m_fVolume_Sound = value;
        }
    }

    void Awake()
    {
        // Each key is checked on its own, so a saved music volume with no saved sound volume
        // leaves sound at its default of 1.
        if (PlayerPrefs.HasKey(KEY_MUSIC))
        {
            m_fVolume_Music = PlayerPrefs.GetFloat(KEY_MUSIC);
        }

        if (PlayerPrefs.HasKey(KEY_SOUND))
        {
            m_fVolume_Sound = PlayerPrefs.GetFloat(KEY_SOUND);
        }
    }

    public void Init()
    {
        AudioMgr.Instance().Volume_Music = m_fVolume_Music;
        AudioMgr.Instance().Volume_Sound = m_fVolume_Sound;
    }
	
	public void SaveData()
	{
		PlayerPrefs.SetFloat(KEY_MUSIC,m_fVolume_Music);
		PlayerPrefs.SetFloat(KEY_SOUND, m_fVolume_Sound);
	}
}
