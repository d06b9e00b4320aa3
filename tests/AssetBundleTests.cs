/*
 * Tests the bundle manifest model (EdenManifest and AB), ResManager and AssetBundleManager on real
 * bundle files. Each test builds one-asset bundles into a fresh temp tree, writes their lines to a
 * simplemanifest, starts GameFrame and ResManager, and then loads assets synchronously or
 * asynchronously while running frames by hand. Load order is observed through the log: Record
 * keeps the bundle file name from every "[AssetBundle] loaded" line. Because the manager is a
 * singleton and bGetAllAssetsOnBundleLoaded is static, the constructor and Dispose reload the
 * domain, and Dispose also clears the flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// The manifest, ResManager and the bundle loading, on bundles built here the way the project's
/// build writes them (see the EdenScript stand-in).
/// </summary>
public class AssetBundleTests : IDisposable
{
    /// <summary>
    /// Per-instance temp root; Dispose deletes it recursively.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "bundles_" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Bundle file names, in the order their loads were logged.
    /// </summary>
    private readonly List<string> loads = new List<string>();
    /// <summary>
    /// Packaged bundles and the simplemanifest go here, under StreamingAssets/AssetBundles/Windows.
    /// </summary>
    private string Bundles { get { return Path.Combine(dir, "StreamingAssets", "AssetBundles", "Windows"); } }
    /// <summary>
    /// The update folder, udpate, under PersistentData. A bundle here with a packaged bundle's name
    /// is expected to be loaded in its place.
    /// </summary>
    private string Update { get { return Path.Combine(dir, "PersistentData", "udpate"); } }

    public AssetBundleTests()
    {
        Domain.Reload();
        Directory.CreateDirectory(Bundles);
        Directory.CreateDirectory(Update);
        Application.streamingAssetsPath = Path.Combine(dir, "StreamingAssets");
        Application.persistentDataPath = Path.Combine(dir, "PersistentData");
        // Record is hooked before any test code logs, and Dispose unhooks it before the reload.
        Debug.OnLog += Record;
    }

    public void Dispose()
    {
        Debug.OnLog -= Record;
        // Two tests set this static flag, so it is put back before the next test starts.
        AssetBundleManager.bGetAllAssetsOnBundleLoaded = false;
        Domain.Reload();
        Directory.Delete(dir, true);
    }

    private void Record(LogType type, string line)
    {
        if (line.StartsWith("[AssetBundle] loaded "))
        {
            // "[AssetBundle] loaded " is 21 characters long, so the path runs from index 21 to the
            // next colon. For example, ".../Windows/b.ab: ..." records b.ab.
            loads.Add(Path.GetFileName(line.Substring(21, line.IndexOf(':', 21) - 21)));
        }
    }

    /// <summary>A bundle file holding one text asset, assets/res/NAME.bytes, in folder; its manifest line.</summary>
    private static string Bundle(string folder, string name, string text, params string[] dependencies)
    {
        AssetBundle.Build(Path.Combine(folder, name + ".ab"), new Dictionary<string, byte[]> { { "assets/res/" + name + ".bytes", Encoding.UTF8.GetBytes(text) } });
        // Builds the manifest line: the bundle, its comma-joined dependencies, an empty prefix and
        // the asset path. Bundle(f, "a", "A", "b.ab") gives a.ab|b.ab||assets/res/a.bytes.
        return name + ".ab|" + string.Join(",", dependencies) + "||assets/res/" + name + ".bytes";
    }

    private void Manifest(params string[] lines)
    {
        // Lines are joined with \n and the file ends with one.
        File.WriteAllText(Path.Combine(Bundles, "simplemanifest"), string.Join("\n", lines) + "\n");
    }

    private AssetBundleManager StartResManager()
    {
        GameFrame.Instance().Startup();
        ResManager.getInstance().Startup();
        // Listeners added during a frame start on the next one.
        Domain.Frame();
        return AssetBundleManager.GetInstance();
    }

    private static string Text(UnityEngine.Object asset)
    {
        return ((TextAsset)asset).text;
    }

    [Fact]
    public void ManifestWrittenToAFileIsReadBack()
    {
        var manifest = new EdenManifest();
        // Fields are bundle|dependencies|prefix|assets, with the assets comma-separated and
        // relative to the prefix. So y.prefab is indexed by its file name as
        // assets/res/x/y.prefab.
        manifest.AddAB(AB.Parse("a.ab|b.ab|assets/res/|a.bytes,x/y.prefab"));
        manifest.AddAB(AB.Parse("b.ab|||assets/res/b.bytes"));
        string file = Path.Combine(dir, "written");
        manifest.WriteTo(file);

        EdenManifest read = EdenManifest.Read(file);
        Assert.Equal(new[] { "a.ab|b.ab|assets/res/|a.bytes,x/y.prefab", "b.ab|||assets/res/b.bytes" },
            read.GetABMap().Values.Select(ab => ab.ToString()).ToArray());
        Assert.Equal("assets/res/x/y.prefab", read.GetABIndexer("y.prefab").Asset);
    }

    [Fact]
    public void ReadFromSkipsBadLinesAndValidateDropsBundlesWithoutAFile()
    {
        Bundle(Bundles, "a", "A");
        var manifest = new EdenManifest();
        // The blank line and the line without field separators are dropped, and the trailing \r is
        // stripped from gone.ab. Reading alone does not check for files, so gone.ab stays until
        // Validate.
        manifest.ReadFrom(new[] { "a.ab|||assets/res/a.bytes", "", "not a manifest line", "gone.ab|||assets/res/gone.bytes\r" });
        Assert.Equal(new[] { "a.ab", "gone.ab" }, manifest.GetABMap().Keys.ToArray());

        // Validate keeps only bundles whose file exists in the packaged folder. a.ab was built
        // above; gone.ab never was, so its asset index goes with it.
        manifest.Validate();
        Assert.Equal(new[] { "a.ab" }, manifest.GetABMap().Keys.ToArray());
        Assert.Null(manifest.GetABIndexer("gone.bytes"));
        // Validate simplified it on the way.
        Assert.Equal("assets/res/", manifest.Get("a.ab").prefix);
    }

    [Fact]
    public void SimplifyMovesTheSharedFoldersIntoThePrefixOnce()
    {
        // All three paths share assets/ui/. icons/ is not shared, because panel.prefab lies
        // outside it.
        AB ab = AB.Parse("ui.ab|||assets/ui/panel.prefab,assets/ui/icons/a.png,assets/ui/icons/b.png");
        var manifest = new EdenManifest();
        manifest.AddAB(ab);
        Assert.Equal("assets/ui/icons/b.png", manifest.GetABIndexer("b.png").Asset);
        manifest.Simplify();
        // After Simplify the prefix holds the shared folder and the assets are relative to it. The
        // lookup still gives the full path, and the text survives a Parse round trip.
        Assert.Equal("ui.ab||assets/ui/|panel.prefab,icons/a.png,icons/b.png", ab.ToString());
        Assert.Equal("assets/ui/icons/b.png", manifest.GetABIndexer("b.png").Asset);
        Assert.Equal(ab.ToString(), AB.Parse(ab.ToString()).ToString());

        // A second Simplify finds nothing more to move. Lookups ignore case, so A.PNG finds
        // icons/a.png.
        manifest.Simplify();
        Assert.Equal("assets/ui/", ab.prefix);
        Assert.Equal("assets/ui/icons/a.png", manifest.GetABIndexer("A.PNG").Asset);
    }

    [Fact]
    public void IndexerIsCaseInsensitiveAndTheFirstBundleWins()
    {
        var manifest = new EdenManifest();
        manifest.AddAB(AB.Parse("first.ab|||assets/x/same.bytes"));
        manifest.AddAB(AB.Parse("second.ab|||assets/y/same.bytes"));
        // Both bundles hold a same.bytes. The index keeps the first one added and falls back to
        // the second only once first.ab is removed.
        Assert.Equal("first.ab", manifest.GetABIndexer("SAME.bytes").ab.bundle);

        manifest.Remove("first.ab");
        Assert.Equal("second.ab", manifest.GetABIndexer("same.bytes").ab.bundle);
        // BundleFailed drops the bundle from both the asset index and the bundle lookup.
        manifest.BundleFailed("second.ab");
        Assert.Null(manifest.GetABIndexer("same.bytes"));
        Assert.Null(manifest.GetAbByBundle("second.ab"));
    }

    [Fact]
    public void ResManagerAnswersFromThePackagedManifestAndRereadsOnReset()
    {
        // a.ab depends on b.ab; ResManager reads both lines from the packaged simplemanifest.
        Manifest(Bundle(Bundles, "a", "A", "b.ab"), Bundle(Bundles, "b", "B"));
        StartResManager();
        ResManager res = ResManager.getInstance();
        Assert.Equal("a.ab", res.GetABIndexer("A.bytes").ab.bundle);
        Assert.Equal(new[] { "b.ab" }, res.GetAbByBundle("a.ab").dependencies);

        // A bundle added again takes the place of the old one, assets and all.
        res.AddAB(AB.Parse("a.ab|||assets/res/renamed.bytes"));
        Assert.Null(res.GetABIndexer("a.bytes"));
        Assert.Equal("a.ab", res.GetABIndexer("renamed.bytes").ab.bundle);

        // An update brings its own manifest; Reset reads it.
        File.WriteAllText(Path.Combine(Update, "simplemanifest"), "c.ab|||assets/res/c.bytes\n");
        // Reset discards everything added so far, including the AddAB above, and rebuilds from the
        // update folder's manifest. c.ab is indexed even though no c.ab file exists.
        res.Reset();
        Assert.Null(res.GetABIndexer("renamed.bytes"));
        Assert.Equal("c.ab", res.GetABIndexer("c.bytes").ab.bundle);
    }

    [Fact]
    public void LoadAssetLoadsDependenciesFirstAndAMissingOneGivesNull()
    {
        Manifest(Bundle(Bundles, "a", "A", "b.ab"), Bundle(Bundles, "b", "B"), Bundle(Bundles, "c", "C", "nowhere.ab"));
        AssetBundleManager manager = StartResManager();

        Assert.Equal("A", Text(manager.LoadAsset("a.bytes")));
        // b.ab is logged before a.ab: the dependency is loaded first.
        Assert.Equal(new[] { "b.ab", "a.ab" }, loads.ToArray());
        // c.ab names nowhere.ab, which is in no manifest line, so the synchronous load gives null,
        // just as an unknown asset does.
        Assert.Null(manager.LoadAsset("c.bytes"));
        Assert.Null(manager.LoadAsset("unknown.bytes"));
    }

    [Fact]
    public void BundleInTheUpdateFolderWinsUnlessLocalIsForced()
    {
        Manifest(Bundle(Bundles, "a", "packaged a"), Bundle(Bundles, "b", "packaged b"));
        Bundle(Update, "a", "updated a");
        Bundle(Update, "b", "updated b");
        AssetBundleManager manager = StartResManager();

        Assert.Equal("updated a", Text(manager.LoadAsset("a.bytes")));
        // The third argument forces the packaged copy, although an updated b.ab exists.
        Assert.Equal("packaged b", Text(manager.LoadAsset("b.bytes", null, true)));
    }

    [Fact]
    public void AsyncLoadsFinishOverFramesWithTheGroupToldOnceAfterAll()
    {
        Manifest(Bundle(Bundles, "a", "A", "b.ab"), Bundle(Bundles, "b", "B"), Bundle(Bundles, "c", "C"), Bundle(Bundles, "d", "D", "nowhere.ab"));
        AssetBundleManager manager = StartResManager();
        AssetBundleData single = null;
        var groups = new List<List<AssetBundleData>>();
        AssetBundleData byBundle = null;
        AssetBundleData withoutItsDependency = null;
        bool unknownAnswered = false;

        manager.LoadAssetAsyncByName("a.bytes", d => single = d);
        manager.LoadAssetAsyncByName("d.bytes", d => withoutItsDependency = d);
        manager.LoadAssetsAsyncByName(new[] { "b.bytes", "c.bytes" }, list => groups.Add(list));
        manager.loadAssetBunleAsyncByName("c.ab", d => byBundle = d);
        manager.loadAssetBunleAsyncByName("nothing.ab", d => unknownAnswered = d == null);
        // An unknown bundle is answered at once with null. The known ones wait for frames, so
        // single is still null at this point.
        Assert.True(unknownAnswered);
        Assert.Null(single);

        for (int i = 0; i < 10; i++)
        {
            Domain.Frame();
        }
        Assert.Equal("A", Text(single.getAsset<UnityEngine.Object>("a.bytes")));
        Assert.Single(groups);
        // The group callback runs once, with the data in the order the names were asked for.
        Assert.Equal(new[] { "B", "C" }, groups[0].Select(d => Text(d.GetAsset<TextAsset>())).ToArray());
        Assert.Equal("C", Text(byBundle.GetAsset<TextAsset>()));
        Assert.True(loads.IndexOf("b.ab") < loads.IndexOf("a.ab"));
        // Unlike the synchronous load of c.bytes in the test above, the async load still delivers
        // D even though its dependency, nowhere.ab, is missing.
        Assert.Equal("D", Text(withoutItsDependency.GetAsset<TextAsset>()));

        // Unloading the bundle alone leaves the assets taken from it in use.
        TextAsset a = single.getAsset<TextAsset>("a.bytes");
        single.UnLoad(false);
        Assert.False(a == null);
        // These == checks use UnityEngine.Object's equality, under which an unloaded object
        // compares equal to null.
        Assert.True(single.AssetBundle == null);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ABundleThatFailsToLoadIsDoneAndItsGroupIsTold(bool allAssetsOnLoad)
    {
        // The same failure is checked with and without all assets being taken on load.
        AssetBundleManager.bGetAllAssetsOnBundleLoaded = allAssetsOnLoad;
        // bad.ab holds plain text, so loading it as a bundle fails.
        File.WriteAllText(Path.Combine(Bundles, "bad.ab"), "not a bundle");
        Manifest(Bundle(Bundles, "a", "A"), "bad.ab|||assets/res/bad.bytes");
        AssetBundleManager manager = StartResManager();
        AssetBundleData failed = null;
        var groups = new List<List<AssetBundleData>>();

        manager.LoadAssetAsyncByName("bad.bytes", d => failed = d);
        manager.LoadAssetsAsyncByName(new[] { "a.bytes", "bad.bytes" }, list => groups.Add(list));
        for (int i = 0; i < 10; i++)
        {
            Domain.Frame();
        }
        // A failed bundle still counts as done, with no AssetBundle. Its group is told once, and
        // its data stays registered until unloadAssetBundle removes it.
        Assert.True(failed.IsDone());
        Assert.Null(failed.AssetBundle);
        Assert.Single(groups);
        Assert.True(manager.IsAssetBundleDataLoaded("bad.ab"));
        manager.unloadAssetBundle("bad.ab");
        Assert.False(manager.IsAssetBundleDataLoaded("bad.ab"));
    }

    [Fact]
    public void TerminateDropsEveryPendingLoad()
    {
        Manifest(Bundle(Bundles, "a", "A"), Bundle(Bundles, "b", "B"), Bundle(Bundles, "c", "C"));
        AssetBundleManager manager = StartResManager();
        int told = 0;
        manager.LoadAssetAsyncByName("a.bytes", d => told++);
        manager.LoadAssetAsyncByName("b.bytes", d => told++);
        manager.LoadAssetsAsyncByName(new[] { "c.bytes" }, list => told++);

        // Terminate runs before any frame, so none of the single or group callbacks ever runs.
        manager.Terminate();
        for (int i = 0; i < 10; i++)
        {
            Domain.Frame();
        }
        Assert.Equal(0, told);
    }

    [Fact]
    public void NoMoreThanTenBundlesLoadAtOnce()
    {
        var lines = new List<string>();
        for (int i = 0; i < 12; i++)
        {
            lines.Add(Bundle(Bundles, "n" + i, "N" + i));
        }
        Manifest(lines.ToArray());
        AssetBundleManager manager = StartResManager();
        int done = 0;
        for (int i = 0; i < 12; i++)
        {
            manager.LoadAssetAsyncByName("n" + i + ".bytes", d => done++);
        }

        Domain.Frame();
        // The first frame starts exactly ten of the twelve loads. The other two wait for free
        // places, and thirty more frames finish all twelve.
        Assert.Equal(10, loads.Count);
        for (int i = 0; i < 30; i++)
        {
            Domain.Frame();
        }
        Assert.Equal(12, loads.Count);
        Assert.Equal(12, done);
    }

    [Fact]
    public void WithAllAssetsOnLoadTheAssetsAreKeptByNameUntilUnloaded()
    {
        AssetBundleManager.bGetAllAssetsOnBundleLoaded = true;
        Manifest(Bundle(Bundles, "a", "A"), Bundle(Bundles, "b", "B"));
        AssetBundleManager manager = StartResManager();

        Assert.Equal("A", Text(manager.LoadAsset("a.bytes")));
        // Asset names are matched regardless of case here too: a.bytes was loaded and A.bytes is
        // asked for.
        Assert.True(manager.IsAssetDataLoaded("A.bytes"));

        AssetBundleData data = null;
        manager.LoadAssetAsyncByName("b.bytes", d => data = d);
        for (int i = 0; i < 5; i++)
        {
            Domain.Frame();
        }
        Assert.Equal("B", Text(data.getAsset<TextAsset>("b.bytes")));
        // With all assets taken on load, the data can hand out its asset by name or as its single
        // asset of a type.
        Assert.Equal("B", Text(data.GetAsset<TextAsset>()));
        Assert.True(manager.IsAssetDataLoaded("b.bytes"));

        // Unloading the bundle also forgets its assets by name.
        manager.unloadAssetBundle("b.ab");
        Assert.False(manager.IsAssetDataLoaded("b.bytes"));
        Assert.False(manager.IsAssetBundleDataLoaded("b.ab"));
    }

    [Fact]
    public void ShadersAreRegisteredOnceAndVariantsWarmedUp()
    {
        // Each shader asset's bytes are the shader name that the test expects to find registered.
        AssetBundle.Build(Path.Combine(Bundles, "shaders.ab"), new Dictionary<string, byte[]>
        {
            { "assets/shaders/outline.shader", Encoding.UTF8.GetBytes("UI/OutlineEx") },
            { "assets/shaders/outline2.shader", Encoding.UTF8.GetBytes("UI/OutlineEx2") },
        });
        var variants = new ShaderVariantCollection();
        // A ShaderVariantCollection is added to the bundle's assets, so initShaders sees both
        // kinds of object.
        var assets = AssetBundle.LoadFromFile(Path.Combine(Bundles, "shaders.ab")).LoadAllAssets().Concat(new UnityEngine.Object[] { variants }).ToArray();

        AssetBundleManager.GetInstance().initShaders(assets);
        // Shaders are registered by name, in load order, and the variant collection is warmed up.
        Assert.Equal(new[] { "UI/OutlineEx", "UI/OutlineEx2" }, AssetBundleManager.shaderFind.Keys.ToArray());
        Assert.True(variants.isWarmedUp);

        AssetBundleManager.GetInstance().initShaders(new UnityEngine.Object[0]);
        // A second call with no shaders leaves both entries in place.
        Assert.Equal(2, AssetBundleManager.shaderFind.Count);
    }
}
