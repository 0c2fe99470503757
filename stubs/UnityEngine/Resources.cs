// Stand-in for the Unity engine's Resources, AssetBundle and AssetBundleManifest. There are no assets:
// Resources.Load gives an empty GameObject named by the path (kept out of the scene, as a prefab), and
// an AssetBundle loads nothing: LoadAsset gives an empty GameObject named by the asset, or, for the
// bundle's manifest, a manifest that lists no bundles.
namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>
        /// Never null here; Unity gives null for a path with no asset.
        /// </summary>
        public static Object Load(string path)
        {
            return Engine.MakePrefab(path);
        }

        public static void UnloadUnusedAssets()
        {
        }
    }

    public class AssetBundle : Object
    {
        internal AssetBundle(string name)
        {
            this.name = name;
        }

        public Object LoadAsset(string name)
        {
            if (name == "AssetBundleManifest")
            {
                AssetBundleManifest manifest = new AssetBundleManifest();
                manifest.name = name;
                return manifest;
            }
            return Engine.MakePrefab(name);
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
        }
    }

    public class AssetBundleManifest : Object
    {
        public string[] GetAllAssetBundles()
        {
            return new string[0];
        }

        public string[] GetAllDependencies(string assetBundleName)
        {
            return new string[0];
        }
    }
}
