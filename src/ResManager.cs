/*
 * Keeps two case-insensitive lookup tables, filled from the manifest shipped in streaming assets:
 * bundle name to AB, and asset name to the indexer of the bundle that holds it. Startup
 * initialises the bundle manager and loader with this fetcher, then InitPaths picks the local
 * resource root, reads the in-pack manifest and registers each bundle through AddAB. Reset empties
 * both tables and rebuilds them from a freshly read manifest. The path helpers call InitPaths
 * lazily, and BundleFailed drops a bundle together with its assets.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


/// <summary>
/// AssetManager.cs
/// Allows dynamic collection of different platform specific asset bundles.
/// Allows Other scripts to access the bundles directly.
/// </summary>

public class ResManager : ABFetcher,ILifeCycle
{
    private static string InpackBundlePath;
    public const string ManifestName = "manifest_";   
    private static EdenManifest manifest;
    private static EdenManifest inpackManifest;

    static ResManager instance;
    
    /// <summary>
    /// Both maps ignore case, so "UI/Main" and "ui/main" resolve to the same entry.
    /// </summary>
    Dictionary<string, AB.ABIndexer> assetsMap = new Dictionary<string, AB.ABIndexer>(StringComparer.OrdinalIgnoreCase);
    Dictionary<string, AB> bundlesMap = new Dictionary<string, AB>(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Creates the shared instance on the first call and returns that same object afterwards.
    /// </summary>
    public static ResManager getInstance()
    {
        if (instance == null)
        {
            instance = new ResManager();
        }
        return instance;
    }

    /// <summary>
    /// Empties both maps and rebuilds them from a newly read in-pack manifest, while the paths stay
    /// as InitPaths set them.
    /// </summary>
    public void Reset()
    {
        assetsMap.Clear();
        bundlesMap.Clear();
        ResManager.LoadInpackManifest();
        InitAssetsBundleMaps();
    }

    // store the paths to the files, and initialize this script.

    public void Startup()
    {
        Logger.Log("ResManager Startup");

        AssetBundleManager.GetInstance().Initialize(this);
        AssetBundleLoader.GetInstance().Startup();
        InitPaths();
    }

    public void Terminate(){}
    private void Update()
    { }
    private static string LocalResPath = null;
    /// <summary>
    /// The body runs only once: after LocalResPath is set, later calls from Startup or the path
    /// helpers return at once.
    /// </summary>
    void InitPaths()
    {
        if (LocalResPath != null){return;}

        switch (Application.platform)
        {
            case RuntimePlatform.OSXEditor:
            case RuntimePlatform.WindowsEditor:
            case RuntimePlatform.OSXPlayer:
            case RuntimePlatform.WindowsPlayer:
            case RuntimePlatform.IPhonePlayer:
            case RuntimePlatform.Android:
                // ManifestPath and BundleToLocalFile append names straight onto this root, so it
                // has to end with a separator.
                LocalResPath = PathUtil.StreamingAssetPath() + "AssetBundles/" + PathUtil.GetPlatformFolder();
                break;
            default:
                LocalResPath = Application.dataPath + "/";
                break;
        }

        InpackBundlePath = Application.streamingAssetsPath + "/";

        LoadInpackManifest();
        InitAssetsBundleMaps();
    }

    /// <summary>
    /// Init AssetsBundle maps.提供两个map用于快速查找
    /// </summary>
    void InitAssetsBundleMaps()
    {
        Logger.Log("InitAssetsBundleMaps");

        // Only the in-pack manifest feeds the maps here, and each bundle goes through AddAB, so
        // duplicate names are handled there.
        Dictionary<string, AB> inpackDict = inpackManifest.GetABMap();

        foreach (AB inpackAB in inpackDict.Values)
        {
            AddAB(inpackAB);
        }
    }

    static void LoadInpackManifest()
    {
        inpackManifest = EdenManifest.Read(InpackManifestPath());
    }

    static string InpackManifestPath()
    {
        return PathUtil.StreamingAssetPath() + "AssetBundles/" + PathUtil.GetPlatformFolder() + "simplemanifest";
    }

    internal string ManifestPath()
    {
        if (LocalResPath == null)
        { this.InitPaths(); }

        return LocalResPath + ManifestName;
    }

    internal string BundleToLocalFile(string bundleName)
    {
        if (LocalResPath == null)
        {
            this.InitPaths();
        }
        return LocalResPath + bundleName;
    }

    /// <summary>
    /// InpackBundlePath and LocalResPath are set in the same InitPaths call, so this guard agrees
    /// with the LocalResPath guards.
    /// </summary>
    internal string BundleToInpackUrl(string bundleName)
    {
        if (InpackBundlePath == null)
        {
            InitPaths();
        }
        return InpackBundlePath + bundleName;
    }

    public void BundleFailed(string bundle)
    {
        Logger.LogWarn("Delete bundle in manifest: " + bundle);
        // Its assets go with it, so GetABIndexer no longer points at the failed bundle.
        RemoveAB(bundle);
    }

    // return the AssetBundle object that the script asked us to find.
    public AB GetAbByBundle(string bundle)
    {
        if (bundle != null && bundlesMap.ContainsKey(bundle))
        {
            return bundlesMap[bundle];
        }
        else
        {
            return null;
        }
    }

    public AB.ABIndexer GetABIndexer(string name)
    {
        if (name != null && assetsMap.ContainsKey(name))
        {
            return assetsMap[name];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Adding a bundle name that already exists first removes the old bundle and its asset entries.
    /// When two bundles share an asset name, the error is logged but the later bundle wins:
    /// AddAB(a) then AddAB(b), both listing x, leaves GetABIndexer("x") pointing at b.
    /// </summary>
    public void AddAB(AB ab)
    {
        if (bundlesMap.ContainsKey(ab.bundle))
        {
            Logger.LogWarn("The bundle is already exist. Overwrite it: " + ab.bundle);
            RemoveAB(ab.bundle);
        }

        bundlesMap[ab.bundle] = ab;

        foreach (string asset in ab.assets)
        {
            AB.ABIndexer indexer = new AB.ABIndexer(asset, ab);
            if (assetsMap.ContainsKey(indexer.name))
            {
                AB.ABIndexer oldIndexer = assetsMap[indexer.name];
                Logger.LogError("Asset name conflicts: " + indexer.name + ". The bundles: " + oldIndexer.ab.bundle + " and " + ab.bundle);
            }
            assetsMap[indexer.name] = indexer;
        }
    }

    private void RemoveAB(string bundle)
    {
        if(bundlesMap.ContainsKey(bundle))
        {
            AB ab = bundlesMap[bundle];
            bundlesMap.Remove(bundle);

            foreach (string asset in ab.assets)
            {
                // Builds an indexer only to get the same key that AddAB stored the asset under.
                AB.ABIndexer indexer = new AB.ABIndexer(asset, ab);
                assetsMap.Remove(indexer.name);
            }
        }
    }
}
