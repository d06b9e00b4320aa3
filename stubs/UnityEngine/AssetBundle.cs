// Stand-in for Unity's AssetBundle. A bundle file here is a zip archive, one entry per asset under
// its asset path: ".shader" entries become shaders named by their text, ".prefab" entries empty
// GameObjects, every other entry a TextAsset. Async loads finish on the next frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        private readonly int _startFrame = Time.frameCount;

        public bool isDone { get { return Time.frameCount > _startFrame; } }
    }

    public sealed class AssetBundleCreateRequest : AsyncOperation
    {
        private readonly AssetBundle _bundle;

        internal AssetBundleCreateRequest(AssetBundle bundle)
        {
            _bundle = bundle;
        }

        /// <summary>
        /// Before the next frame this gives null, whereas Unity's property stalls until the load
        /// completes and then returns the bundle.
        /// </summary>
        public AssetBundle assetBundle { get { return isDone ? _bundle : null; } }
    }

    public sealed class AssetBundleRequest : AsyncOperation
    {
        private readonly Object[] _assets;

        internal AssetBundleRequest(Object[] assets)
        {
            _assets = assets;
        }

        /// <summary>
        /// Before the next frame these give null and an empty array, whereas Unity stalls until
        /// loading completes and then returns the assets.
        /// </summary>
        public Object asset { get { return isDone && _assets.Length > 0 ? _assets[0] : null; } }
        public Object[] allAssets { get { return isDone ? _assets : new Object[0]; } }
    }

    public sealed class AssetBundle : Object
    {
        private static readonly Dictionary<string, AssetBundle> Loaded = new Dictionary<string, AssetBundle>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, byte[]> _entries = new Dictionary<string, byte[]>();
        private readonly List<string> _names = new List<string>();
        private readonly Dictionary<string, Object> _assets = new Dictionary<string, Object>();
        private string _path;

        /// <summary>Null when the file is missing, not a bundle, or already loaded (as Unity refuses a second load).</summary>
        public static AssetBundle LoadFromFile(string path)
        {
            string full;
            try
            {
                full = Path.GetFullPath(path);
            }
            catch (Exception)
            {
                return null;
            }
            if (!File.Exists(full) || Loaded.ContainsKey(full))
            {
                if (Loaded.ContainsKey(full))
                {
                    Debug.LogError("The AssetBundle '" + path + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                }
                return null;
            }
            var bundle = new AssetBundle { _path = full, name = Path.GetFileName(full) };
            try
            {
                using (ZipArchive zip = ZipFile.OpenRead(full))
                {
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        var ms = new MemoryStream();
                        using (Stream s = entry.Open())
                        {
                            s.CopyTo(ms);
                        }
                        string assetName = entry.FullName.ToLowerInvariant();
                        bundle._entries[assetName] = ms.ToArray();
                        bundle._names.Add(assetName);
                    }
                }
            }
            catch (InvalidDataException)
            {
                return null;
            }
            Loaded[full] = bundle;
            Debug.Log("[AssetBundle] loaded " + full + ": " + string.Join(", ", bundle._names.ToArray()));
            return bundle;
        }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            return new AssetBundleCreateRequest(LoadFromFile(path));
        }

        /// <summary>Writes a bundle file holding the given assets (what the project's build does).</summary>
        public static void Build(string path, IDictionary<string, byte[]> assets)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                foreach (KeyValuePair<string, byte[]> pair in assets)
                {
                    using (Stream s = zip.CreateEntry(pair.Key).Open())
                    {
                        s.Write(pair.Value, 0, pair.Value.Length);
                    }
                }
            }
        }

        public string[] GetAllAssetNames()
        {
            return _names.ToArray();
        }

        private string Resolve(string name)
        {
            string lower = name.ToLowerInvariant();
            foreach (string n in _names)
            {
                if (n == lower || Path.GetFileName(n) == lower || Path.GetFileNameWithoutExtension(n) == lower)
                {
                    return n;
                }
            }
            return null;
        }

        private Object Materialize(string assetName)
        {
            Object asset;
            if (_assets.TryGetValue(assetName, out asset))
            {
                return asset;
            }
            byte[] data = _entries[assetName];
            string ext = Path.GetExtension(assetName);
            if (ext == ".shader")
            {
                asset = Shader.Create(System.Text.Encoding.UTF8.GetString(data).Trim());
            }
            else if (ext == ".prefab")
            {
                var go = new GameObject(Path.GetFileNameWithoutExtension(assetName));
                go.SetActive(false);
                asset = go;
            }
            else
            {
                asset = new TextAsset(data);
                asset.name = Path.GetFileNameWithoutExtension(assetName);
            }
            _assets[assetName] = asset;
            return asset;
        }

        public Object LoadAsset(string name)
        {
            string assetName = Resolve(name);
            return assetName == null ? null : Materialize(assetName);
        }

        public Object LoadAsset(string name, Type type)
        {
            Object asset = LoadAsset(name);
            return asset != null && type.IsInstanceOfType(asset) ? asset : null;
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            return LoadAsset(name) as T;
        }

        public Object[] LoadAllAssets()
        {
            var list = new List<Object>();
            foreach (string n in _names)
            {
                list.Add(Materialize(n));
            }
            return list.ToArray();
        }

        public AssetBundleRequest LoadAllAssetsAsync()
        {
            return new AssetBundleRequest(LoadAllAssets());
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            Loaded.Remove(_path);
            if (unloadAllLoadedObjects)
            {
                foreach (Object asset in _assets.Values)
                {
                    asset.destroyed = true;
                }
            }
            _assets.Clear();
            destroyed = true;
        }

        public static void UnloadAllAssetBundles(bool unloadAllObjects)
        {
            foreach (AssetBundle bundle in new List<AssetBundle>(Loaded.Values))
            {
                bundle.Unload(unloadAllObjects);
            }
        }
    }
}
