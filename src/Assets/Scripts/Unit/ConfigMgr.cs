/*
 * Lazily creates one shared instance on the first Instance() call and points its path at
 * config.unity3d under Util.DataPath. Init then reads that whole file into memory, and
 * GetConfigMember returns those bytes, or null before Init or after Reset.
 */
using UnityEngine;
using System.IO;
using LuaFramework;

public class ConfigMgr
{
    private byte[] m_Member = null;
    private string dataTabelBundlePath = string.Empty;

    public ConfigMgr()
    {
    }

    static ConfigMgr m_instance;

    public static ConfigMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new ConfigMgr();
            m_instance.Awake();
        }
        return m_instance;
    }

    void Awake()
    {
        dataTabelBundlePath = Util.DataPath + "config.unity3d";
        m_instance = this;
    }

    public void Init()
    {
        m_Member = File.ReadAllBytes(dataTabelBundlePath);
    }

    public byte[] GetConfigMember()
    {
        return m_Member;
    }

    public void Reset()
    {
        m_Member = null;
    }
}
