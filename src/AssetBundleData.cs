/*
 * Tracks one asset bundle from a queued disk load to usable assets, in one of two modes set by
 * AssetBundleManager.bGetAllAssetsOnBundleLoaded: either every asset is read right after the
 * bundle opens, or assets are read one at a time on request and cached in the manager.
 * AssetBundleLoader opens the file and hands the result to LoadCompletedHandler, while the manager
 * polls UpdateProgress each frame until it returns true. A bundle with dependencies is queued only
 * after all of them report done in the manager. Completion fires AssetCompleteEvent and then
 * OutAssetCompleteEvent, and a coroutine can yield the object until IsDone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// AssetBundle的内存结构
/// </summary>
public class AssetBundleData : ILoaderItem, IEnumerator
{
    /// <summary>
    /// Fired before OutAssetCompleteEvent; the manager attaches its asset registration here, so
    /// that registration runs before any caller's callback.
    /// </summary>
    public Action<AssetBundleData> AssetCompleteEvent;
    /// <summary>
    /// Caller callbacks; DuplicateCompleteHandler fires this event without the other one.
    /// </summary>
    public Action<AssetBundleData> OutAssetCompleteEvent;

    protected AssetBundle assetBundle = null;
    /// <summary>
    /// Bundles that must report done in the manager before this one is queued; emptied once they
    /// all are.
    /// </summary>
    private List<AB> dependList = null;
    
    /// <summary>
    /// 使用LoadAllAssetsAsync时，返回的结果
    /// </summary>
    protected AssetBundleRequest bundleRequest = null;

    /// <summary>
    /// 存储加载到的Asset
    /// </summary>
    protected UnityEngine.Object[] data = null;

    /// <summary>
    /// 存储加载到的主Asset
    /// </summary>
    protected UnityEngine.Object mainData = null;

    //资源名称小写 加速比较时间
    protected string name;

    /// <summary>
    /// 是否读取失败
    /// </summary>
    protected bool assetLoadError = false;

    /// <summary>
    /// 资源的状态
    /// </summary>
    protected bool readyToUse = false;

    /// <summary>
    /// Maps each loaded object's name to its index in data, ignoring case; filled by the Datas
    /// setter and read by getAsset.
    /// </summary>
    private Dictionary<string, int> indexDict = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

    public AssetBundle AssetBundle => assetBundle;

    public UnityEngine.Object[] Datas
    {
        get { return data; }
        // Only the first object with a given name is indexed, so when two objects share a name,
        // getAsset returns the earlier one. The setter reads value.Length, so a null array throws.
        set
        {
            data = value;
            for (int i = 0; i < value.Length; i++) 
            {
                if (!indexDict.ContainsKey(value[i].name))
                {
                    indexDict.Add(value[i].name, i);
                }
            }
        }
    }

    public UnityEngine.Object MainData
    {
        get { return mainData; }
        set
        {
            mainData = value;
        }
    }

    public string Name => name;

    //构造AssetBundle
    //外部使用的方式（用于从网络获取的版本）
    public static AssetBundleData Create(string name, List<AB> dependList)
    {
        // Async path: with no dependencies Init queues the file load at once; otherwise
        // UpdateProgress queues it once every dependency is done.
        AssetBundleData ret = new AssetBundleData();
        ret.dependList = dependList;
        ret.Init(name);
        return ret;
    }
    /// <summary>
    /// Sync path for a bundle already opened with AssetBundle.LoadFromFile: nothing is queued and
    /// no event fires; in load-everything mode all assets are read here, blocking.
    /// </summary>
    public static AssetBundleData Create(AssetBundle data)
    {
        AssetBundleData ret = new AssetBundleData();
        ret.assetBundle = data;
        if (AssetBundleManager.bGetAllAssetsOnBundleLoaded)
        {
            ret.Datas = data.LoadAllAssets();
        }
        return ret;
    }

    //内部初始化函数
    private void Init(string bundleName)
    {
        name = bundleName;
        assetLoadError = false;

        // A null or empty list means there is nothing to wait for.
        if ((dependList == null || dependList.Count == 0))
        {
            StartLoad();
        }
    }

    /// <summary>
    /// 资源是否已经可以使用
    /// </summary>
    /// <returns></returns>
    public bool IsDone()
    {
        // A failed load also counts as done, so waiters are released.
        if (AssetBundleManager.bGetAllAssetsOnBundleLoaded)
        {
            // In load-everything mode the open bundle is not enough; done needs the asset array or
            // main asset, which arrive after LoadAllAssetsAsync.
            return data != null || mainData != null || assetLoadError;
        }
        else
        {
            return assetBundle != null || assetLoadError;
        }
    }

    /// <summary>
    /// 提交到AssetBundleLoader,准备开始从磁盘中加载
    /// </summary>
    public void StartLoad()
    {
        readyToUse = false;
        data = null;
        mainData = null;
        // Waiting items are served first-in first-out; AssetBundleLocalProcesser opens URL, or a
        // copy with the same file name in the update directory if one exists.
        AssetBundleLoader.GetInstance().AddLocalItem(this);
    }

    //提供给AssetBundleLoader 获取发布路径
    public string URL => PathUtil.StreamingAssetPath() + "AssetBundles/" + PathUtil.GetPlatformFolder() + name;

    /// <summary>
    /// 从磁盘加载完成后，获取AssetBundle和初始化其他内容
    /// </summary>
    /// <returns></returns>
    public bool UpdateProgress()
    {
        // Returns true once loading is finished, so the manager stops polling. The steps run in
        // order: wait for dependencies, then wait for the bundle to open, then, in load-everything
        // mode, wait for the async asset request, and only then fire the events.
        bool depBundleLoadCompleted = true;
        // 如果有未完成的依赖Bundle，此时进行等待
        if ((dependList != null && dependList.Count > 0))
        {
            var abMgr = AssetBundleManager.GetInstance();
            for (int i = 0; i < dependList.Count; i++)
            {
                var bundleName = dependList[i].bundle;
                if (!abMgr.IsAssetBundleDataLoaded(bundleName))
                {
                    depBundleLoadCompleted = false;
                    break;
                }
            }
            if (!depBundleLoadCompleted)
            {
                return false;
            }
            else
            {
                // Clearing the list makes later polls skip the dependency check, so StartLoad
                // queues the file only once.
                dependList.Clear();
                StartLoad();
            }
        }

        // Assets are already in place, so loading is finished.
        if (data != null)
        {
            return true;
        }

        // 依赖加载完毕后，检查本Bundle是否已经加载到内存
        else if (assetBundle == null)
        {
            // The bundle is not open yet, or LoadErrorHandler has cleared it.
            return false;
        }
        else if (AssetBundleManager.bGetAllAssetsOnBundleLoaded)
        {
            // 加载此Bundle中的所有Asset
            if (bundleRequest != null)
            {
                // The events fire in the first poll that sees the request done; after that, data
                // is set, so the check above returns true.
                if (bundleRequest.isDone)
                {
                    AsyncLoadCompletedHandler();
                }
                return bundleRequest.isDone;
            }
            else
            {
                return false;
            }
        }
        else
        {
            // On-demand mode has nothing more to load, so the events fire as soon as the bundle is
            // open.
            if (AssetCompleteEvent != null)
            {
                AssetCompleteEvent(this);
            }

            if (OutAssetCompleteEvent != null)
            {
                OutAssetCompleteEvent(this);
            }
            return true;
        }
    }

    /// <summary>
    /// 磁盘加载完成
    /// </summary>
    /// <param name="content"></param>
    public void LoadCompletedHandler(object content)
    {
        // Called by AssetBundleLocalProcesser with the request's assetBundle; a failed open passes
        // null, which is not an AssetBundle, so it takes the error path.
        if (content is AssetBundle)
        {
            assetBundle = content as AssetBundle;
            readyToUse = true;

            if (AssetBundleManager.bGetAllAssetsOnBundleLoaded)
            {
                // Starts reading all assets asynchronously; UpdateProgress polls this request and
                // finishes in AsyncLoadCompletedHandler.
                bundleRequest = assetBundle.LoadAllAssetsAsync();
            }
        }
        else
        {
            LoadErrorHandler("AssetBundle load failed: " + name);
        }
    }

    /// <summary>
    /// 执行LoadAllAssetsAsync方式 成功后的回调函数
    /// </summary>
    private void AsyncLoadCompletedHandler()
        {
        // Assigning through Datas builds the name index that getAsset uses before any callback can
        // ask for an asset.
        Datas = bundleRequest.allAssets;
            mainData = bundleRequest.asset;
        //通知加载者完成事件（旧）
        if (AssetCompleteEvent != null)
            {
                AssetCompleteEvent(this);
            }
        //通知加载者完成事件（新）
        if (OutAssetCompleteEvent != null)
        {
            OutAssetCompleteEvent(this);
        }
    }
    /// <summary>
    /// 后续AssetBundle引用方式完成的通知。
    /// </summary>
    public void DuplicateCompleteHandler()
    {
        //通知加载者完成事件
        if (OutAssetCompleteEvent != null)
        {
            OutAssetCompleteEvent(this);
        }
    }

    /// <summary>
    /// 外部获取所需要的Asset
    /// </summary>
    public T getAsset<T>(string name) where T : UnityEngine.Object
    {
        // In load-everything mode the name is looked up in the index after dropping the text from
        // its last dot, so "hero.prefab" finds the object named "hero"; a dot at index 0 is kept.
        // An unknown name gives null, and the hard cast throws if the object is not a T.
        if (AssetBundleManager.bGetAllAssetsOnBundleLoaded)
        {
            int index = name.LastIndexOf('.');
            if (index > 0)
            {
                name = name.Substring(0, index);
            }
            
            if (!indexDict.ContainsKey(name))
            {
                return null;
            }
            int assetIndex = indexDict[name];
            return (T)data[assetIndex];
        }

        // On-demand mode reads through the manager's shared cache.
        return LoadAssetFromABMgr<T>(name);
    }

    /// <summary>
    /// 从AssetBund管理器中加载资源，
    /// 通过网络获取到的AssetBundle资源的版本
    /// 会待从网络下载好之后，才调用到该方法。
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="name"></param>
    /// <returns></returns>
    private T LoadAssetFromABMgr<T>(string name) where T : UnityEngine.Object
    {
        AssetBundleManager abMgr = AssetBundleManager.GetInstance();
        // IsAssetDataLoaded lowercases the name, but the read and the add use it as passed;
        // addLoadedAsset keeps the first object stored under a name.
        if (abMgr.IsAssetDataLoaded(name))
            return abMgr.getLoadedAsset(name) as T;
        else
        {
            // Needs the open bundle; assetBundle is null before the load ends and after a failure.
            T ret = assetBundle.LoadAsset<T>(name);
            abMgr.addLoadedAsset(name, ret);
            return ret;
        }
    }

    /// <summary>
    /// 外部获取所需要的Asset
    /// </summary>
    public T GetAsset<T>() where T : UnityEngine.Object
    {
        // Returns the bundle's main asset. In load-everything mode it is the request's asset, cast
        // with as, so a wrong type gives null. Otherwise it is the first name from
        // GetAllAssetNames, cut after its last slash, e.g. "assets/ui/icon.png" becomes
        // "icon.png".
        if (AssetBundleManager.bGetAllAssetsOnBundleLoaded)
        {
        return mainData as T;
        }
        else
        {
            var assetName = assetBundle.GetAllAssetNames()[0];
            assetName = assetName.Substring(assetName.LastIndexOf('/')+1);
            return LoadAssetFromABMgr<T>(assetName);
        }
    }

    public UnityEngine.Object[] GetAllAsset()
    {
        // Null in on-demand mode, since no array is loaded there.
        return AssetBundleManager.bGetAllAssetsOnBundleLoaded ? data : null;
    }

    /// <summary>
    /// 加载出错,记录记录错误后，停止其他操作
    /// </summary>
    /// <param name="error"></param>
    public void LoadErrorHandler(string error)
    {
        // Both events still fire, so callers learn of the failure; they can tell it from success
        // because AssetBundle is null.
        assetBundle = null;
        assetLoadError = true;

        if (AssetCompleteEvent != null)
        {
            AssetCompleteEvent(this);
        }

        if (OutAssetCompleteEvent != null)
        {
            OutAssetCompleteEvent(this);
        }

        Debug.LogError("AssetBundleData LoadErrorHandler:" + error);
    }

    /// <summary>
    /// 卸载AssetBundle
    /// </summary>
    /// <param name="unloadAllLoadedObjects"></param>
    public void UnLoad(bool unloadAllLoadedObjects)
    {
        unLoad(unloadAllLoadedObjects);
    }
    private void unLoad(bool unloadAllLoadedObjects)
    {
        // A failed load has no bundle to unload.
        if (assetBundle != null)
        {
            assetBundle.Unload(unloadAllLoadedObjects);
        }
    }

    #region IEnumerator 迭代接口
    public object Current => null;
    /// <summary>
    /// Lets a Unity coroutine yield this object and resume once IsDone is true; Current carries no
    /// value.
    /// </summary>
    public bool MoveNext()
    {
        return !IsDone();
    }

    public void Reset() { }
    #endregion
}
