/*
 * Serves assets from asset bundles by name, using an ABFetcher to map names to bundles and their
 * dependencies. Synchronous loads open a bundle and its dependencies at once with
 * AssetBundle.LoadFromFile. Asynchronous loads create AssetBundleData or group objects, queue
 * them, and poll them in FrameUpdate until they report done, and then their callbacks fire. Two
 * caches are shared: bundleDatas maps bundle names to their data, and bundleAssets maps asset
 * names to loaded objects. Initialize must run before any load, because every lookup goes through
 * the fetcher.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// AssetBundle的管理器
/// </summary>
public class AssetBundleManager : IUpdateListener, IDisposeData
{
    /// <summary>
    /// Sets the mode for every AssetBundleData: true reads all of a bundle's assets once it opens,
    /// false reads each asset on its first request.
    /// </summary>
    public static bool bGetAllAssetsOnBundleLoaded = false;
    private static volatile AssetBundleManager _instance = null;		//实例
    private ABFetcher abFetcher;
    /// <summary>
    /// Shader lookup by name, built once by initShaders.
    /// </summary>
    public static Dictionary<string, UnityEngine.Shader> shaderFind { get; private set; }
    float shaderWarmupTime = 0;


    private Dictionary<string, AssetBundleData> bundleDatas = new Dictionary<string, AssetBundleData>();//加载中或已经加载完成的bundle，使用到了才会被赋值到这里。
    /// <summary>
    /// Keys are lowercased asset names from the synchronous load, file names with extension from
    /// LoadAssetBundleOver, and names as passed to AssetBundleData's on-demand reads; every adding
    /// path keeps the first object stored under a key.
    /// </summary>
    private Dictionary<string, UnityEngine.Object> bundleAssets = new Dictionary<string, UnityEngine.Object>();//加载中或已经加载完成的Asset，使用到了才会被赋值到这里。是当一个AssetBundle被其他AssetBundle依赖时，bundleAssets，会为这些依赖。
    /// <summary>
    /// Items polled by FrameUpdate: AssetBundleData from async loads, and AssetBundleDataGroup.
    /// </summary>
    private LinkedList<ILoaderItem> updateList = new LinkedList<ILoaderItem>();
    /// <summary>
    /// Data whose OutAssetCompleteEvent FrameUpdate fires once it is done, after which the data is
    /// dropped.
    /// </summary>
    private LinkedList<AssetBundleData> duplicateList = new LinkedList<AssetBundleData>();

    /// <summary>
    /// 获得实例
    /// </summary>
    /// <returns></returns>
    public static AssetBundleManager GetInstance()
	{
		if (_instance == null)
        {
			_instance = new AssetBundleManager ();
        }
		return _instance;
	}
    /// <summary>
    /// 初始化所有资源
    /// </summary>
    /// <param name="shaders"></param>
    public void initShaders(UnityEngine.Object[] shaders)
    {
        shaderWarmupTime = Time.realtimeSinceStartup;

        // shaderFind is static, so only the first call builds it; later calls return here.
        if (null != shaderFind)
        {
            return;
        }
        shaderFind = new Dictionary<string, UnityEngine.Shader>(shaders.Length);
        for (int i = 0; i < shaders.Length; i++)
        {
            // Shaders are indexed by name, and the first one is kept when a name repeats; variant
            // collections are warmed up; any other object is ignored.
            if (shaders[i] is UnityEngine.Shader)
            {
                var shaderName = shaders[i].name;
                if (shaderFind.ContainsKey(shaderName))
                {
                    Logger.LogError("shader文件名重复:" + shaderName);
                    continue;
                }
                shaderFind.Add(shaderName, shaders[i] as UnityEngine.Shader);
            }
            else if (shaders[i] is UnityEngine.ShaderVariantCollection)
            {
                (shaders[i] as UnityEngine.ShaderVariantCollection).WarmUp();
            }
        }

        // Real time spent on indexing and warm-up.
        shaderWarmupTime = Time.realtimeSinceStartup - shaderWarmupTime;
        Logger.LogRed("所有shader文件加载耗费时间:" + shaderWarmupTime);
    }
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="abfetcher"></param>
    public void Initialize(ABFetcher abfetcher)
    {
        abFetcher = abfetcher;
        // Registers FrameUpdate, which drives every async load and callback, with GameFrame.
        GameFrame.Instance().AddUpdateListener(this);
    }

    /// <summary>
    /// 同步加载无依赖的Asset
    /// 会阻塞当前线程
    /// </summary>
    /// <param name="name"></param>
    /// <param name="type"></param>
    /// <param name="forceLocal"></param>
    /// <returns></returns>
    public UnityEngine.Object LoadAsset(string name, Type type = null, bool forceLocal = false)
    {
        AB.ABIndexer indexer = abFetcher.GetABIndexer(name);

        if (indexer != null)
            return LoadAsset(indexer, forceLocal);

        Logger.LogError("Can not load Asset:" + name);
        return null;
    }

    /// <summary>
    /// 异步加载Asset
    /// 可传入回掉函数，参数为Asset本身
    /// </summary>
    /// <param name="names"></param>
    /// <param name="callback"></param>
    /// <returns></returns>
    public AssetBundleDataGroup LoadAssetsAsyncByName(string[] names, Action<List<AssetBundleData>> callback)
    {
        // Names already cached in bundleAssets, and names the fetcher does not know, are left out,
        // so the callback's list covers only bundles loaded here. If none remain, the group
        // finishes on the next update with an empty list.
        var assetIndexer = new List<AB.ABIndexer>();
        for (int i = 0; i < names.Length; i++)
        {
            if (IsAssetDataLoaded(names[i]))
            {
                continue;
            }
            AB.ABIndexer indexer = abFetcher.GetABIndexer(names[i]);
            if (indexer != null)
            {
                assetIndexer.Add(indexer);
            }
            else
            {
                Logger.LogRed("Can not load Asset:" + names[i]);
            }
        }
        return LoadAssetsAsyncByName(assetIndexer, callback);
    }

    /// <summary>
    /// 异步加载Asset
    /// 可传入回掉函数，参数为Asset本身
    /// </summary>
    /// <param name="name"></param>
    /// <param name="callback"></param>
    /// <returns></returns>
    public AssetBundleData LoadAssetAsyncByName(string name, Action<AssetBundleData> callback = null)
    {
        // Unknown names call the callback with null at once and return null.
        AB.ABIndexer indexer = abFetcher.GetABIndexer(name);

        if (indexer != null)
            return LoadAssetAsyncByName(indexer, callback);
        if (callback != null)
            callback(null);
        Logger.LogRed("Can not load Asset:" + name);
        return null;
    }

    /// <summary>
    /// 检查bundle是否已经被由assetBundle封装，
    /// 准备在内存中使用
    /// </summary>
    /// <param name="bundleName"></param>
    /// <returns></returns>
    public bool IsAssetBundleDataLoaded(string bundleName)
    {
        // Done includes a failed load, so this also turns true for bundles that could not be
        // opened.
        if (bundleDatas.ContainsKey(bundleName) && bundleDatas[bundleName].IsDone())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 异步加载无依赖Asset
    /// （实际是通过磁盘读取到AssetBundle）
    /// 通过回调函数把读取到的AssetBundle进行处理
    /// </summary>
    /// <param name="bundleName"></param>
    /// <param name="callback"></param>
    /// <returns></returns>
    public void loadAssetBunleAsyncByName(string bundleName, Action<AssetBundleData> callback)
    {
        // Works like the asset path but is keyed by bundle name; an unknown bundle gets a null
        // callback at once.
        AB ab = abFetcher.GetAbByBundle(bundleName);
        if (ab != null)
        {
            StartLoadAsync(ab, callback);
            return;
        }
        if (callback != null)
            callback(null);
        Logger.LogRed("Can not load AssetBundle:" + bundleName);
    }

    /// <summary>
    /// 检查Asset是否在内存中可用的状态
    /// （即，所有依赖加载完毕，且资源分队自己来
    /// 组织管理，不依赖本管理器过多的功能）
    /// /// </summary>
    /// <param name="assetName"></param>
    /// <returns></returns>
    public bool IsAssetDataLoaded(string assetName)
    {
        // The name is lowercased before lookup, so keys stored with capitals are not found here.
        assetName = assetName.ToLower();
        if (bundleAssets.ContainsKey(assetName))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 卸载AssetBundle资源
    /// </summary>
    /// <param name="bundleName"></param>
    public void unloadAssetBundle(string bundleName)
    {
        // Removes the bundle's asset names from bundleAssets, unloads the bundle together with
        // every object loaded from it, and drops it from bundleDatas, so the next request loads it
        // again.
        if (bundleDatas.ContainsKey(bundleName))
        {
            UnityEngine.Object[] datas = bundleDatas[bundleName].Datas;

            // AssetBundle is null after a failed load, which registered no assets.
            if (bundleDatas[bundleName].AssetBundle != null)
            {
                string[] list = bundleDatas[bundleName].AssetBundle.GetAllAssetNames();
                foreach (string s in list)
                {
                    // Each path is cut after its last slash and keeps its extension:
                    // "assets/ui/icon.png" gives index 9 and Substring(10, 8), which is
                    // "icon.png", the same key LoadAssetBundleOver used.
                    int index = s.LastIndexOf('/');
                    string name = s.Substring(index + 1, s.Length - index - 1);
                    if (!bundleAssets.Remove(name))
                    {
                        Logger.LogRed("can not found asset:" + name + " in bundleAssets");
                    }
                }
            }

            bundleDatas[bundleName].UnLoad(true);
            bundleDatas.Remove(bundleName);
        }
        else
        {
            Logger.LogRed("can not found assetbundle:" + bundleName + ", don't unload!!");
        }
    }

    /// <summary>
    /// 添加引用assetbundle的asset
    /// </summary>
    /// <param name="name"></param>
    /// <param name="asset"></param>
    public void addLoadedAsset(string name, UnityEngine.Object asset)
    {
        // The first object stored under a name wins; a later one under the same name is dropped
        // without a log.
        if (!bundleAssets.ContainsKey(name))
        {
            bundleAssets.Add(name, asset);
        }
    }
    /// <summary>
    /// 获取加载过的asset
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public UnityEngine.Object getLoadedAsset(string name)
    {
        if (bundleAssets.ContainsKey(name))
        {
            return bundleAssets[name];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 异步加载Asset(有依赖的Asset)，添加到列队中
    /// </summary>
    /// <param name="indexer"></param>
    /// <param name="callback"></param>
    /// <returns></returns>
    private AssetBundleDataGroup LoadAssetsAsyncByName(List<AB.ABIndexer> indexer, Action<List<AssetBundleData>> callback)
    {
        // The group is polled by FrameUpdate, which fires the callback once every bundle is done.
        AssetBundleDataGroup abDataGroup = new AssetBundleDataGroup();
        abDataGroup.AddGroup(indexer, callback);

        updateList.AddLast(abDataGroup);

        return abDataGroup;
    }
    /// <summary>
    /// 加载Asset
    /// 会加载依赖的AssetBundle
    /// （自身也会被其他AssetBundle依赖）
    /// 同步的，会阻塞当前线程
    /// 建议在加载时进行预先提示，或者用个假的进度条
    /// </summary>
    /// <param name="indexer"></param>
    /// <param name="forceLocal">不指定优先使用本的的AssetBundle,则默认使用更新目录的AssetBundle</param>
    /// <returns></returns>
    private UnityEngine.Object LoadAsset(AB.ABIndexer indexer, bool forceLocal)
    {
        // Blocks while the bundle and its dependencies open. If the lowercased name is already in
        // bundleAssets, the cached object is returned; otherwise the bundle is opened, the asset
        // is read from it and the asset is cached.
        string assetName = indexer.name.ToLower();

        // 若已经被其他AssetBundle依赖且已经加载完成并赋值,则直接返回
        if (bundleAssets.ContainsKey(assetName))
        {
            return bundleAssets[assetName];
        }
        // 否则，开始下载这个AssetBundle
        StartLoad(indexer.ab, forceLocal);
        string bundleName = indexer.ab.bundle;
        
        // StartLoad registers nothing when a dependency or the bundle fails to open, or when the
        // opened bundle's own name differs from ab.bundle.
        if (!bundleDatas.ContainsKey(bundleName))
        {
            Logger.LogError("Cannot find bundle: " + bundleName);
            return null;
        }
        
        // 完成后取出res返回
        AssetBundleData ret = bundleDatas[bundleName];
        // In load-everything mode this reads the array filled by Create; in on-demand mode it
        // reads from the bundle and caches the object under assetName itself.
        UnityEngine.Object asset = ret.getAsset<UnityEngine.Object>(assetName);

        if (asset == null)
        {
            Logger.LogError("Failed to load asset " + indexer.Asset + " from " + bundleName);
            return null;
        }

        //存储本AssetBundle的Asset，引用方式无法直接得到外部AssetBundle引用。
        if (bGetAllAssetsOnBundleLoaded)
        {
            // Only this mode needs the add; the on-demand read has already stored the object under
            // the same lowercased name, so the lookup below finds it in both modes.
            bundleAssets.Add(assetName, asset);
        }

        return bundleAssets[assetName];
    }
    /// <summary>
    /// 异步加载（指定的Asset）
    /// 加载时直接把 AssetBundle 加入列队
    /// 实际上是异步的执行了 LoadAssetBundle
    /// </summary>
    /// <param name="indexer"></param>
    /// <param name="callback"></param>
    /// <returns></returns>
    private AssetBundleData LoadAssetAsyncByName(AB.ABIndexer indexer, Action<AssetBundleData> callback)
    {
        // When the asset is cached and its bundle is registered, the callback runs before this
        // method returns.
        string assetName = indexer.name.ToLower();
        // An asset cached through another bundle still has its own bundle loaded.
        if (bundleAssets.ContainsKey(assetName) && bundleDatas.ContainsKey(indexer.ab.bundle))
        {
            if (callback != null)
                callback(bundleDatas[indexer.ab.bundle]);
            return bundleDatas[indexer.ab.bundle];
        }
        return StartLoadAsync(indexer.ab, callback);
    }
    /// <summary>
    /// 同步加载AssetBundle及其依赖
    /// </summary>
    /// <param name="ab"></param>
    /// <param name="forceLocal"></param>
    /// <returns></returns>
    private bool StartLoad(AB ab, bool forceLocal)
    {
        // Works depth first: every dependency is opened and registered before the bundle itself,
        // and a missing or failed dependency stops the load with false, so the bundle stays
        // unopened. A bundle already in bundleDatas is skipped with true, whether or not it has
        // finished.
        var bundleName = ab.bundle;
        // 若bundle已经被其他Asset加载过，则无需再次加载
        if (!bundleDatas.ContainsKey(bundleName))
        {
            // 若自身依赖多个boundle，那还需先加载依赖的Bundle先
            // 依赖时开启一个进度加载，保证自身依赖先有数据
            foreach (string dependBundle in ab.dependencies)
            {

                // 下载之前检查，依赖列表正常，否则会导致依赖加载失败
                AB dependAB = abFetcher.GetAbByBundle(dependBundle);
                if (dependAB == null)
                {
                    Logger.LogError("Dependency bundle not exist:" + dependBundle);
                    return false;
                }
                bool waitSuccess = StartLoad(dependAB, forceLocal);
                if (!waitSuccess)
                {
                    return false;
                }
            }

            // 转换bundle名称为全路径
            string fullpath = ResManager.getInstance().BundleToLocalFile(ab.bundle);

            // 开始下载
            string updatePath = PathUtil.getUpdatePath(bundleName);
            // An empty update path means no updated copy exists; forceLocal skips the updated copy
            // in any case.
            AssetBundle assetBundle;

            // 用作优先级：Update优先于Resource
            if (updatePath == string.Empty || forceLocal)
            {
                assetBundle = AssetBundle.LoadFromFile(fullpath);
            }
            else
            {
                assetBundle = AssetBundle.LoadFromFile(updatePath);
            }

            if (assetBundle == null)
            {
                // BundleFailed removes the bundle from the manifest, so later lookups of it and of
                // its assets return null.
                Logger.LogError("AssetBundle.LoadFromFile failed: " + fullpath);
                // 标记删除
                abFetcher.BundleFailed(ab.bundle);
                return false;
            }

            // Registered under the AssetBundle's own name; no polling or events are needed,
            // because the bundle is already open.
            CreateAssetBundleData(assetBundle);
        }
        return true;
    }

    private AssetBundleData StartLoadAsync(AB ab) 
    {
        return StartLoadAsync(ab, null);
    }
    /// <summary>
    /// For a bundle not yet registered, each dependency's async load starts first, and the
    /// dependencies that were found become the wait list, so the bundle is queued only after they
    /// are done. Dependencies the fetcher does not know are logged and skipped, not awaited.
    /// </summary>
    public AssetBundleData StartLoadAsync(AB ab, Action<AssetBundleData> callback)
    {
        var bundleName = ab.bundle;
        // 若bundle已经被其他Asset加载过，则无需再次加载
        List<AB> dependList = new List<AB>();
        if (!bundleDatas.ContainsKey(bundleName))
        {
            // 若自身依赖多个boundle，那还需先加载依赖的Bundle先
            // 依赖时开启一个进度加载，保证自身依赖先有数据
            foreach (string dependBundle in ab.dependencies)
            {

                // 下载之前检查，依赖列表正常，否则会导致依赖加载失败
                AB dependAB = abFetcher.GetAbByBundle(dependBundle);
                if (dependAB == null)
                {
                    Logger.LogError("Dependency bundle not exist:" + dependBundle);
                    continue;
                }
                dependList.Add(dependAB);
                StartLoadAsync(dependAB);
            }

            // 转换bundle名称为全路径
            var fullpath = ResManager.getInstance().BundleToLocalFile(ab.bundle);

            // 开始下载
            return LoadAssetAsyncByBundleName(bundleName, dependList, LoadAssetBundleOver, callback);
        }
        else
        {
            var abData = bundleDatas[bundleName];
            // For a bundle already registered, a pending load gets the callback attached, and a
            // finished or failed one calls it at once.
            if (!abData.IsDone())
            {
                if (callback != null)
                    abData.OutAssetCompleteEvent += callback;
            }
            else
            {
                if (callback != null)
                    callback(abData);
            }
            return abData;
        }
    }

    /// <summary>
    /// Runs as the internal completion event, before caller callbacks. In load-everything mode it
    /// caches each asset under its file name: "assets/ui/icon.png" becomes key "icon.png", and
    /// getAsset drops ".png" to find the object named "icon". A failed load has no bundle and adds
    /// nothing; in on-demand mode assets are cached later, as each one is read.
    /// </summary>
    private void LoadAssetBundleOver(AssetBundleData abData)
    {
        //store external reference bundle's assets.
        if (bGetAllAssetsOnBundleLoaded && abData.AssetBundle != null)
        {
            string[] list = abData.AssetBundle.GetAllAssetNames();
            foreach (string s in list)
            {
                int index = s.LastIndexOf('/');
                //get file name without extension.
                string name = s.Substring(index + 1, s.Length - index - 1);
                // A name that is already cached, from this bundle or another one, keeps its first
                // object.
                if (bundleAssets.ContainsKey(name))
                {
                    Logger.LogRed("LoadAssetBundleOver error, bundleAssets already contains key:" + name);
                    continue;
                }

                bundleAssets.Add(name, abData.getAsset<UnityEngine.Object>(name));
            }
        }
    }

    /// <summary>
    /// 异步加载 AssetBundle 的实现
    /// </summary>
    /// <param name="name"></param>
    /// <param name="dependList"></param>
    /// <param name="callback"></param>
    /// <param name="outCallBack"></param>
    /// <returns></returns>
    private AssetBundleData LoadAssetAsyncByBundleName(string name, List<AB> dependList, Action<AssetBundleData> callback = null, Action<AssetBundleData> outCallBack = null)
    {
        
        //assetbundle已经加载的流程
        AssetBundleData ret = null;
        // Finds or creates the data. When it is done and outCallBack is given, outCallBack is
        // called at once and the internal callback is not attached; otherwise both callbacks are
        // attached.
        if (bundleDatas.ContainsKey(name))
        {
            ret = bundleDatas[name];
        }
        else
        {
            ret = CreateAssetBundleData(name, dependList);
        }


        if (ret != null)
        {
            if (ret.IsDone() && outCallBack != null)
            {
                outCallBack(ret);
            }
            else
            {
                ret.AssetCompleteEvent += callback;
                ret.OutAssetCompleteEvent += outCallBack;
            }
        }
        else
        {
            Debug.Log("开始异步加载assetbundle[" + name + "]---------------------");
        }

        return ret;
    }

    /// <summary>
    /// 构造一个AssetBundle
    /// 外部获取网络资源调用的方式
    /// </summary>
    /// <param name="name"></param>
    /// <param name="dependList"></param>
    /// <returns></returns>
    private AssetBundleData CreateAssetBundleData(string name, List<AB> dependList)
    {

        // With no dependencies, Create has already queued the file load. Dictionary.Add throws on
        // a repeated name, so callers check bundleDatas first.
        AssetBundleData ret = AssetBundleData.Create(name, dependList);

        updateList.AddLast(ret);
        bundleDatas.Add(name, ret);

        return ret;
    }


    /// <summary>
    /// 构造一个AssetBundle
    /// 实现网络资源，内部调用的方式
    /// </summary>
    /// <param name="ab"></param>
    /// <returns></returns>
    private AssetBundleData CreateAssetBundleData(AssetBundle ab)
    {
        // Sync path only: the data is not added to updateList, because the bundle is already open.
        AssetBundleData ret = AssetBundleData.Create(ab);
        bundleDatas.Add(ab.name, ret);

        return ret;
    }

    /// <summary>
    /// 每帧更新数据
    /// 用来在返回指定请求之前处理加载资源的状态
    /// </summary>
    /// <param name="deltaTime"></param>
    public void FrameUpdate(float deltaTime)
    {
        // 更新AssetBunleData读取状态
        ILoaderItem data = null;
        // A failed AssetBundleData has a null bundle and no data, so its UpdateProgress returns
        // false and it stays on this list.
        var node = updateList.First;
        while (node != null)
        {
            data = node.Value;
            if (data != null && data.UpdateProgress())
            {
                // Taken off the update list once finished; a finished item is never polled again.
                // The walk goes on from the next node, since a removed node has none.
                var next = node.Next;
                updateList.Remove(node.Value);
                node.Value = null;
                node = next;
            }
            else
            {
                node = node.Next;
            }

        }

        // 后续处理通过引用方式完成的Asset
        var dataDup = duplicateList.First;
        while (dataDup != null)
        {
            AssetBundleData itemData = dataDup.Value;
            // Fires only OutAssetCompleteEvent, once, when the data is done, and then drops the
            // data.
            if (itemData != null && itemData.IsDone())
            {
                itemData.DuplicateCompleteHandler();
                var nextDup = dataDup.Next;
                duplicateList.Remove(dataDup.Value);
                dataDup.Value = null;
                dataDup = nextDup;
            }
            else
            {
                dataDup = dataDup.Next;
            }
        }
    }

    /// <summary>
    /// Empties both lists without firing any callback; bundles registered in bundleDatas stay
    /// loaded.
    /// </summary>
    public void Terminate()
    {
        // 更新AssetBunleData读取状态
        ILoaderItem data = null;
        var node = updateList.First;
        while (node != null)
        {
            data = node.Value;
            if (data != null)
            {
                updateList.Remove(node.Value);
                node.Value = null;
                // Restarts from the head after each removal, because the removed node no longer
                // links onward.
                node = updateList.First;
            }
            else
            {
                node = node.Next;
            }

        }
        // 后续处理通过引用方式完成的Asset
        var dataDup = duplicateList.First;
        while (dataDup != null)
        {
            AssetBundleData itemData = dataDup.Value;
            if (itemData != null)
            {
                duplicateList.Remove(dataDup.Value);
                dataDup.Value = null;
                dataDup = duplicateList.First;
            }
            else
            {
                dataDup = dataDup.Next;
            }
        }
    }

    #region IDispose接口
    public void DisposeData()
    {
    }
    #endregion
}
