/*
 * Loads textures by name through WWW in a coroutine, from Util.GetRelativePath() plus the name.
 * Requests for a name already loading add their callback to the pending entry instead of starting
 * a second download. On success every collected callback gets the texture and the entry is
 * removed, so a later request loads it again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using LuaFramework;
public class TextureLoadNode
{
    public string m_strName;
    public TextureLoadMgr.TextureLoadCallBack m_callBack;
    public WWW m_www;
}
public class TextureLoadMgr : MonoBehaviour {
    private static TextureLoadMgr m_instance;
    private Dictionary<string, TextureLoadNode> m_dicTLNodes = new Dictionary<string, TextureLoadNode>();
    public static TextureLoadMgr Instance()
    {
        return m_instance;
    }
    void Awake()
    {
        m_instance = this;
    }
    public delegate void TextureLoadCallBack(Texture2D t);

    public void LoadTex(string strName,TextureLoadCallBack callback)
    {
        StartCoroutine(LoadTexture(strName, callback));
    }

    IEnumerator LoadTexture(string strName, TextureLoadCallBack callback)
    {
        //重 复 检 测
        if (m_dicTLNodes.ContainsKey(strName))
        {
            // Combining delegates means the single invocation at completion calls each callback in
            // the order added.
            m_dicTLNodes[strName].m_callBack += callback;
            yield break;
        }

        WWW www = new WWW(Util.GetRelativePath() + strName);
        TextureLoadNode node = new TextureLoadNode();
        node.m_strName = strName;
        node.m_callBack = callback;
        node.m_www = www;

        m_dicTLNodes.Add(node.m_strName, node);

        // Suspends the coroutine until the download finishes.
        yield return www;

        if (www!=null && www.isDone)
        {
            node.m_callBack(www.texture);
            m_dicTLNodes.Remove(node.m_strName);
        }
        else
        {
            Debug.LogError("LoadTexture Name = " + node.m_strName + " Error = " + www.error);
        }
    }
}
