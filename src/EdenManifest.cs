/*
 * Holds the bundle list, where each entry gives a bundle, its assets and its dependencies, and
 * answers the manager's lookups by bundle or asset name. It is read from text, one line per bundle
 * parsed by AB.Parse, and written back with AB.ToString in the same one-per-line form. The
 * asset-to-bundle index is built lazily on the first asset lookup and discarded by every change to
 * the list, so it always reflects the current bundles. Validate drops bundles whose local file is
 * missing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class EdenManifest : ABFetcher
{
    /// <summary>
    /// Null means stale; GetABIndexer rebuilds it.
    /// </summary>
    private Dictionary<string, AB.ABIndexer> assetsMap = null;
    /// <summary>
    /// True once any entry carries a prefix or Simplify has run; Validate then does not simplify
    /// again.
    /// </summary>
    private bool simplified = false;

    private string imageString = null;
    private Dictionary<string, AB> abs = new Dictionary<string, AB>();

    public Dictionary<string, AB> GetABMap()
    {
        return abs;
    }

	/// <summary>
    /// 往资源列表添加一个 AB
    /// </summary>
    /// <param name="ab"></param>
    public void AddAB(AB ab)
    {
        // Replaces any entry with the same bundle name.
        this.abs[ab.bundle] = ab;
        this.assetsMap = null;
    }

    /// <summary>
    /// 写到路径File
    /// </summary>
    /// <param name="path"></param>
    public void WriteTo(string path)
    {
        Logger.LogBlue("write manifest: " + path);
        using (StreamWriter writer = new StreamWriter(path))
        {
            this.WriteTo(writer);
        }
    }

    #region 数据管理
    /// <summary>
    /// 写到 TextWriter
    /// </summary>
    /// <param name="writer"></param>
    public void WriteTo(TextWriter writer)
    {
        foreach (AB ab in this.abs.Values)
        {
            // Each entry ends with '\n', so splitting the text on read gives an empty last
            // element, which goes to AB.Parse like any other line.
            writer.Write(ab.ToString());
            writer.Write('\n');
        }
    }

    /// <summary>
    /// 读取Manifest文件
    /// </summary>
    /// <param name="file"></param>
    /// <returns></returns>
    public static EdenManifest Read(string file)
    {    
        Logger.LogRed("read mainfest  file: " + file);
        if (Application.platform == RuntimePlatform.OSXEditor
            || Application.platform == RuntimePlatform.OSXPlayer
            || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            file = "file://" + file;
        }
        EdenManifest data = new EdenManifest();

        #region 尝试额外缓存
        // A simplemanifest in the update directory takes precedence over the bundled file, but
        // only while playing.
        var updatedManifestPath = PathUtil.getUpdatePath("simplemanifest");
        // 编辑器下直接采用 StreamingAssets 设置的资源
        if (!Application.isPlaying)
        {
            updatedManifestPath = string.Empty;
        }

        string text;
        // 发布环境下采用本地文件中的 simpleManifest
        if (updatedManifestPath != string.Empty)
        {
            file = updatedManifestPath;
            byte[] dataResult = File.ReadAllBytes(file);
            text = System.Text.Encoding.UTF8.GetString(dataResult);
        }
        #endregion

        #region 默认处理
        else
        {
            WWW www = new WWW(file);
            Logger.Log("www load " + file);
            // Busy-waits on the request, blocking the calling thread until the whole file is read.
            while (!www.isDone) { }
            text = www.text;
            www.Dispose();
        }
        #endregion

        // 解析文件结果，切分为行
        var lines = text.Split(new char[] { '\n' });
        // 逐行读取，读取所有的 lines 部分
        data.ReadFrom(lines);
        return data;
    }

    /// <summary>
    /// 从行读取数据
    /// </summary>
    /// <param name="lines"></param>
    public void ReadFrom(string[] lines)
    {
        // Replaces every entry. Lines for which AB.Parse returns null are skipped, and a later
        // line for the same bundle replaces the earlier one.
        this.abs.Clear();
        foreach (var line in lines)
        {
            var ab = AB.Parse(line);
            if (ab != null)
            {
                this.AddAB(ab);
                // One entry with a prefix marks the whole list simplified; a new read does not
                // reset the flag.
                if (!this.simplified && !string.IsNullOrEmpty(ab.prefix))
                {
                    this.simplified = true;
                }
            }
        }
    }

    /// <summary>
    /// 验证该AssetBundleManifest对象是否有效
    /// </summary>
    public void Validate()
    {
        // An empty list has nothing to check.
        if (this.abs.Count > 0)
        {
            if (!this.simplified)
            {
                this.Simplify();
            }
            List<string> missbundleNames = new List<string>();
            foreach (var ab in this.abs.Values)
            {
                // 测试本地是否有这个文件
                var fullpath = ResManager.getInstance().BundleToLocalFile(ab.bundle);
                // Checks only the local path from ResManager. Missing names are collected first
                // and removed afterwards, because the dictionary cannot change while it is being
                // enumerated.
                if (!File.Exists(fullpath))
                {
                    missbundleNames.Add(ab.bundle);
                }
            }
            if (missbundleNames.Count > 0)
            {
                foreach (var bundlename in missbundleNames)
                {
                    this.abs.Remove(bundlename);
                }
                this.assetsMap = null;
            }
        }
    }
    #endregion

    /// <summary>
    /// 简化该Manifest管理的本地资源
    /// </summary>
    public void Simplify()
    {
        // Runs AB.Simplify on each entry once; the flag stops a second pass.
        if (!this.simplified)
        {
            Logger.Log("Simplified manifest");
            foreach (var ab in abs.Values)
            {
                ab.Simplify();
            }
            this.simplified = true;
        }
    }

    /// <summary>
    /// 移除某Bundle数据
    /// </summary>
    /// <param name="bundle"></param>
    public void Remove(string bundle)
    {
        if (this.abs.ContainsKey(bundle))
        {
            this.abs.Remove(bundle);
            this.assetsMap = null;
        }
    }

    #region ABFetcher接口实现
    /// <summary>
    /// 获取某个 Bundle 的数据
    /// </summary>
    /// <param name="bundle"></param>
    /// <returns></returns>
    public AB GetAbByBundle(string bundle)
    {
        return this.Get(bundle);
    }

    /// <summary>
    /// 获取某个 Bundle 的数据
    /// </summary>
    /// <param name="bundleName"></param>
    /// <returns></returns>
    public AB Get(string bundleName)
    {
        if (this.abs.ContainsKey(bundleName))
        {
            return this.abs[bundleName];
        }
        return null;
    }

    /// <summary>
    /// 获取某个 Indexer 的数据
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public AB.ABIndexer GetABIndexer(string name)
    {
        // Built on first use from every bundle's assets, ignoring case. If two bundles list the
        // same asset name, the bundle enumerated first keeps it and the other is logged. A null
        // name gives null.
        if (this.assetsMap == null)
        {
            this.assetsMap = new Dictionary<string, AB.ABIndexer>(StringComparer.OrdinalIgnoreCase);
            foreach (var ab in this.abs.Values)
            {
                foreach (string assetInBundle in ab.assets)
                {
                    var indexer = new AB.ABIndexer(assetInBundle, ab);
                    if (!this.assetsMap.ContainsKey(indexer.name))
                    {
                        this.assetsMap.Add(indexer.name, indexer);
                    }
                    else
                    {
                        var prevIndexer = this.assetsMap[indexer.name];
                        Logger.LogError(string.Format("FullManifest has dup {0}. The bundles: {1} and {2}", indexer.name, prevIndexer.ab.bundle, ab.bundle));
                    }
                }
            }
        }
        if (name != null && this.assetsMap.ContainsKey(name))
        {
            return this.assetsMap[name];
        }
        return null;
    }

    /// <summary>
    /// 某个Bundle失败的处理
    /// </summary>
    /// <param name="bundle"></param>
    public void BundleFailed(string bundle)
    {
        // Removing the failed bundle also clears the asset index, so its assets resolve to null
        // from then on.
        this.Remove(bundle);
    }
    #endregion
}
