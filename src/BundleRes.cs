/*
 * Holds one asset-bundle resource: its names, loaded object, bundle, reference count, queued
 * callbacks and a map of dependency names to loaded flags. ResLoad flags a dependency when a
 * resource with that name arrives, and CheckDependencie then reports whether all dependencies are
 * loaded.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BundleRes
{
    public string m_strResName;
    public string m_strABName;
    public bool m_bHasLoaded;
    public UnityEngine.Object m_resObj;
    public AssetBundle m_ab;
    public int m_nReferenceCount;
    public Queue<Action<BundleRes>> m_queueActions = new Queue<Action<BundleRes>>();


    public Dictionary<string, bool> m_dicDependencies = new Dictionary<string, bool>();

    public BundleRes()
    {

    }

    public void ResLoad(BundleRes br)
    {
        // Resources whose name is not a listed dependency are ignored.
        if(m_dicDependencies.ContainsKey(br.m_strResName))
        {
            m_dicDependencies[br.m_strResName] = true;
        }
    }
    public bool CheckDependencie()
    {
        // An empty map returns true at once.
        foreach (KeyValuePair<string,bool> key in m_dicDependencies)
        {
            if(!key.Value)
            {
                return false;
            }
        }

        return true;
    }
}
