/*
 * Waits for a set of bundle loads started through the manager, then calls one callback with all of
 * them once each reports done. AddGroup starts the loads or reuses ones already registered, and
 * the manager polls UpdateProgress each frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AssetBundleDataGroup : ILoaderItem, IEnumerator
{
    private bool isDone = false;

    public Action<List<AssetBundleData>> OutAssetCompleteEvent;

    private List<AssetBundleData> abDataList = new List<AssetBundleData>();

    public bool UpdateProgress()
    {
        // The callback fires at most once, and later polls report false.
        if (isDone)
        {
            return false;
        }

        // An empty group is done on its first poll and passes an empty list. Failed loads also
        // count as done.
        for (int i = 0; i < abDataList.Count; i++)
        {
            if (!abDataList[i].IsDone())
            {
                return false;
            }
        }
        isDone = true;
        AsyncLoadCompletedHandler();
        return true;
    }

    public void AddGroup(List<AB.ABIndexer> indexList, Action<List<AssetBundleData>> callback)
    {
        for (int i = 0; i < indexList.Count; i++)
        {
            // Bundles that are already registered are reused, so two assets in one bundle put the
            // same object in the list twice.
            var abData = AssetBundleManager.GetInstance().StartLoadAsync(indexList[i].ab, null);
            abDataList.Add(abData);
        }
        OutAssetCompleteEvent += callback;
    }
    
    /// <summary>
    /// The group reads no file itself, so its file-loading members do nothing.
    /// </summary>
    public string URL => string.Empty;
    public void LoadCompletedHandler(object content)
    {

    }

    public void LoadErrorHandler(string error)
    {
        
    }

    public bool IsDone()
    {
        return isDone;
    }

    private void AsyncLoadCompletedHandler()
    {
        OutAssetCompleteEvent?.Invoke(abDataList);
    }

    public void UnLoad(bool unloadAllLoadedObjects)
    {
        
    }
    #region IEnumerator 迭代接口
    public object Current => null;
    public bool MoveNext()
    {
        return !IsDone();
    }

    public void Reset() { }
    #endregion
}
