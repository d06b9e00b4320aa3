/*
 * Checks the logger, the ordered KeyValues dictionary, UpdateQueue, CoroutineTask, the game and
 * interval event dispatchers, the pooled dictionary, plugin string conversion, the zip and BZip2
 * helpers, and small math, time and device helpers. Each test instance gets its own temporary
 * folder, set as the persistent data path, so log and unzipped files land there. Domain.Reload
 * runs before and after each test. Dispose shuts the logger down before deleting the folder, and
 * resets the platform to WindowsPlayer because the device test switches it to Android. Callbacks
 * record into got, which tests compare in order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using glacier;
using glacier.Download;
using IxnoMex.Message;
using UnityEngine;
using Xunit;

/// <summary>
/// Logger, KeyValues, UpdateQueue, CoroutineTask, the event managers, pools, zip and the small
/// helpers.
/// </summary>
public class UtilityTests : IDisposable
{
    /// <summary>
    /// A GUID-named folder per test instance, so no two tests share files.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "util_" + Guid.NewGuid().ToString("N"));
    private readonly List<string> got = new List<string>();

    public UtilityTests()
    {
        Directory.CreateDirectory(dir);
        Application.persistentDataPath = dir;
        Domain.Reload();
    }

    public void Dispose()
    {
        Logger.ShutDown();
        Domain.Reload();
        Application.platform = RuntimePlatform.WindowsPlayer;
        Directory.Delete(dir, true);
    }

    [Fact]
    public void LoggerWritesErrorsAndWarningsToItsFileOnlyInOfflineMode()
    {
        var console = new List<string>();
        Action<LogType, string> record = (t, l) => console.Add(t + " " + l);
        Debug.OnLog += record;
        try
        {
            // Outside offline mode, this error is expected to produce nothing at all, on the
            // console or in a file.
            Logger.init();
            Logger.LogError("hidden");
            // Offline mode plus a second init turns logging on; StartLogWriter then opens the
            // single file that is later found in the Log folder.
            RunTime.compileMode = RunTime.CompileMode.Offline;
            Logger.init();
            Logger.StartLogWriter();
            Logger.Log("plain {0}", 1);
            Logger.LogRed("red");
            Logger.LogError("broken");
            Logger.LogWarn("careful");
            // ShutDown writes the End Log line to the file; the error logged after it still
            // reaches the console but not the file.
            Logger.ShutDown();
            Logger.LogError("after");
        }
        finally
        {
            Debug.OnLog -= record;
        }
        // Plain and red logs go only to the console. Errors and warnings get [Error] and [Warn]
        // prefixes and are also written to the file. Lines containing the fixed marker text are
        // left out of the comparison.
        Assert.Equal(new[] { "Log plain 1", "Log <color=red>red</color>", "Error [Error]broken", "Warning [Warn]careful", "Error [Error]after" },
            console.Where(l => !l.Contains("创建本地log")).ToArray());
        string file = Directory.GetFiles(Path.Combine(dir, "Log")).Single();
        Assert.Equal(new[] { "[Error]broken", "[Warn]careful", "End Log================================================" }, File.ReadAllLines(file));
    }

    [Fact]
    public void KeyValuesKeepsInsertionOrderAndDictionaryRules()
    {
        // The constructor takes alternating key and value items; the pair whose key is the int 7
        // is expected to be skipped, leaving b=2 and a=1.
        var kv = new KeyValues<string, int>(new object[] { "b", 2, 7, 0, "a", 1 });
        kv.Add("c", 3);
        // Add on an existing key keeps the old value, so a stays 1, without throwing. The indexer
        // overwrites, so b becomes 20. New keys go to the end.
        kv.Add("a", 100);
        kv["d"] = 4;
        kv["b"] = 20;
        Assert.Equal(new[] { "b", "a", "c", "d" }, kv.Keys.ToArray());
        Assert.Equal(new[] { 20, 1, 3, 4 }, kv.Values.ToArray());
        // A missing key reads as default(int), 0, rather than throwing; IndexOf gives the
        // insertion position, so c is at 2.
        Assert.Equal(0, kv["missing"]);
        Assert.Equal(2, kv.IndexOf("c"));

        Assert.True(kv.Remove("a"));
        // Removing a pair needs both key and value to match, so ("c", 99) fails and ("c", 3)
        // succeeds.
        Assert.False(kv.Remove(new KeyValuePair<string, int>("c", 99)));
        Assert.True(kv.Remove(new KeyValuePair<string, int>("c", 3)));
        int value;
        Assert.True(kv.TryGetValue("d", out value));
        Assert.Equal(4, value);
        Assert.False(kv.TryGetValue("c", out value));

        var copy = new KeyValuePair<string, int>[3];
        // CopyTo writes from index 1, leaving slot 0 as a default pair with a null key; only b and
        // d remain after the removes.
        kv.CopyTo(copy, 1);
        Assert.Equal(new[] { null, "b", "d" }, copy.Select(p => p.Key).ToArray());
        // An odd-length array is expected to give an empty dictionary, since the lone key has no
        // value.
        Assert.Empty(new KeyValues<string, int>(new object[] { "odd" }));

        var refs = new KeyValues<string, string>();
        // Null values take part in matching: a pair with a non-null value does not match, while a
        // pair with null does.
        refs["n"] = null;
        Assert.False(refs.Remove(new KeyValuePair<string, string>("n", "x")));
        Assert.True(refs.Contains(new KeyValuePair<string, string>("n", null)));
        Assert.True(refs.Remove(new KeyValuePair<string, string>("n", null)));
    }

    /// <summary>
    /// Records every update and dispose into the shared log; OnUpdate lets a test change the queue
    /// from inside the walk.
    /// </summary>
    private class Listener : IUpdateListener
    {
        public readonly List<string> Log;
        public readonly string Name;
        public Action OnUpdate;

        public Listener(List<string> log, string name)
        {
            Log = log;
            Name = name;
        }

        public void FrameUpdate(float deltaTime)
        {
            Log.Add(Name);
            if (OnUpdate != null)
            {
                OnUpdate();
            }
        }

        public void DisposeData()
        {
            Log.Add("dispose " + Name);
        }
    }

    [Fact]
    public void UpdateQueueAppliesAddsAndRemovesAfterTheWalkAndDisposesOnClear()
    {
        var queue = new UpdateQueue<IUpdateListener>();
        var a = new Listener(got, "a");
        var b = new Listener(got, "b");
        var c = new Listener(got, "c");
        // The first Update after Add logs nothing, so an added item takes part only from the
        // following Update on.
        queue.Add(a);
        queue.Update(0);
        Assert.Empty(got);

        queue.Update(0);
        // Adding b and removing a from inside a's update do not change this walk: a still runs
        // this time, and only b runs in the next Update.
        a.OnUpdate = () => { queue.Add(b); queue.Remove(a); };
        queue.Update(0);
        a.OnUpdate = null;
        queue.Update(0);
        Assert.Equal(new[] { "a", "a", "b" }, got.ToArray());

        got.Clear();
        queue.Add(c);
        // Clear disposes the item in the queue, b, but not c, which was still pending; the Update
        // after Clear runs nothing.
        queue.Clear();
        queue.Update(0);
        Assert.Equal(new[] { "dispose b" }, got.ToArray());
    }

    /// <summary>
    /// Logs one step per resume and then yields null, so each step takes one frame.
    /// </summary>
    private IEnumerator Steps(int count)
    {
        for (int i = 0; i < count; i++)
        {
            got.Add("step " + i);
            yield return null;
        }
    }

    [Fact]
    public void CoroutineTaskRunsUntilDoneOrStoppedAndTellsWhich()
    {
        MonoBehaviour runner = new GameObject("Runner").AddComponent<LoggerDebug>();
        var done = new CoroutineTask();
        done.Init(Steps(3), stopped => got.Add("done stopped=" + stopped));
        // Init stores the routine and a completion handler that receives whether the task was
        // stopped; Start is called before Run is handed to the runner.
        done.Start();
        runner.StartCoroutine(done.Run());
        var stoppable = new CoroutineTask();
        stoppable.Init(Steps(10), stopped => got.Add("stoppable stopped=" + stopped));
        stoppable.Start();
        runner.StartCoroutine(stoppable.Run());
        PlayerLoop.RunFrame(0.1f);
        stoppable.SetStop(true);
        for (int i = 0; i < 5; i++)
        {
            PlayerLoop.RunFrame(0.1f);
        }
        // Both tasks reach step 1, and only the unstopped one reaches step 2. The stopped task
        // reports stopped=True before the other reports stopped=False.
        Assert.Equal(new[] { "step 0", "step 0", "step 1", "step 1", "step 2", "stoppable stopped=True", "done stopped=False" }, got.ToArray());
        Assert.False(done.isRun());

        // Recycled: cleared of its routine and handler.
        IEnumerator again = done.Run();
        // Running the finished task's Run to its end by hand adds nothing to the seven lines.
        while (again.MoveNext())
        {
        }
        Assert.Equal(7, got.Count);
    }

    [Fact]
    public void PausedCoroutineTaskHoldsWhereItStoodUntilResumed()
    {
        MonoBehaviour runner = new GameObject("Runner").AddComponent<LoggerDebug>();
        var task = new CoroutineTask();
        task.Init(Steps(3), stopped => got.Add("done"));
        task.Start();
        runner.StartCoroutine(task.Run());
        // Pausing right after start holds the task after step 0 for three frames; resuming lets it
        // do the remaining steps and call the handler.
        task.SetPause(true);
        for (int i = 0; i < 3; i++)
        {
            PlayerLoop.RunFrame(0.1f);
        }
        Assert.Equal(new[] { "step 0" }, got.ToArray());
        task.SetPause(false);
        for (int i = 0; i < 3; i++)
        {
            PlayerLoop.RunFrame(0.1f);
        }
        Assert.Equal(new[] { "step 0", "step 1", "step 2", "done" }, got.ToArray());
    }

    [Fact]
    public void GameEventsFireTheirParamToEachRegisteredCopy()
    {
        GameEventHandler handler = p => got.Add("h" + p);
        // The same handler registered twice is called twice; unregistering removes only one copy,
        // so the next fire calls it once.
        GameEventManager.Instance.RegitsterEvent(GameEvent.WinGame, handler);
        GameEventManager.Instance.RegitsterEvent(GameEvent.WinGame, handler);
        GameEventManager.Instance.RegitsterEvent(GameEvent.FailGame, p => got.Add("fail"));
        GameEventManager.Instance.Fire(GameEvent.WinGame, 3);
        GameEventManager.Instance.UnRegisterEvent(GameEvent.WinGame, handler);
        GameEventManager.Instance.Fire(GameEvent.WinGame, 4);
        // GameEnd has no handler, so firing it adds nothing; FailGame's handler is never fired.
        GameEventManager.Instance.Fire(GameEvent.GameEnd, 5);
        Assert.Equal(new[] { "h3", "h3", "h4" }, got.ToArray());
    }

    [Fact]
    public void IntervalMessagesReachListenersOfPositiveIdsFromTheNextBroadcastOn()
    {
        IntervalMsgDispatcher dispatcher = IntervalMsgDispatcher.Instance;
        IntervalMsgHandler late = (id, flag, arg) => got.Add("late " + flag);
        IntervalMsgHandler first = null;
        // first registers late on id 7 during the broadcast; late is not called in that same
        // broadcast, only in the next one.
        first = (id, flag, arg) =>
        {
            got.Add("first " + id + " " + flag + " " + arg);
            dispatcher.RegisterIntervalMsgListener(7, late);
        };
        dispatcher.RegisterIntervalMsgListener(7, first);
        // The listener on id 0 is expected never to be called, even by a broadcast on 0.
        dispatcher.RegisterIntervalMsgListener(0, (id, flag, arg) => got.Add("zero"));
        dispatcher.BroadcastIntervalMsg(7, 1, 0.5f);
        dispatcher.UnregisterIntervalMsgHandler(7, first);
        dispatcher.BroadcastIntervalMsg(7, 2, 0f);
        dispatcher.BroadcastIntervalMsg(0, 3, 0f);
        Assert.Equal(new[] { "first 7 1 0.5", "late 2" }, got.ToArray());
    }

    [Fact]
    public void PooledDictionaryComesBackEmptyAndPluginStringsConvert()
    {
        // Putting a dictionary back clears it, and the next Get returns that same instance.
        Dictionary<string, object> dict = HeapObjectPool.GetSODict();
        dict["k"] = 1;
        HeapObjectPool.PutSODict(dict);
        Dictionary<string, object> again = HeapObjectPool.GetSODict();
        Assert.Same(dict, again);
        Assert.Empty(again);

        // A piece without '=' is expected to join the previous value together with its '&', so msg
        // becomes a&b; when info=x has its own key, msg stays m.
        Assert.Equal(new[] { "3", "a&b" }, PluginUtil.stringToDictionary("code=3&msg=a&b").Values.ToArray());
        Assert.Equal(new[] { "4", "m", "x" }, PluginUtil.stringToDictionary("code=4&msg=m&info=x").Values.ToArray());
        Assert.Equal("a=1&b=2", PluginUtil.dictionaryToString(new Dictionary<string, string> { { "a", "1" }, { "b", "2" } }));
        Assert.Equal("x&y&z", PluginUtil.ListToString(new List<string> { "x", "y", "z" }));
        // A trailing '&' gives a final empty item.
        Assert.Equal(new[] { "x", "y", "" }, PluginUtil.StringToList("x&y&").ToArray());
    }

    /// <summary>
    /// Builds pack.zip in the test folder with one small text entry per name; names may hold '/' or
    /// '..', since entries are created exactly as named.
    /// </summary>
    private string Zip(params string[] names)
    {
        string file = Path.Combine(dir, "pack.zip");
        using (ZipArchive zip = ZipFile.Open(file, ZipArchiveMode.Create))
        {
            foreach (string name in names)
            {
                using (var w = new StreamWriter(zip.CreateEntry(name).Open()))
                {
                    w.Write("data of " + name);
                }
            }
        }
        return file;
    }

    [Fact]
    public void UnZipWritesEntriesInsideTheTargetOnly()
    {
        // Unpacked as named, the '../escape.txt' entry would land directly in the test folder; the
        // test expects no file there.
        string zip = Zip("top.txt", "sub/inner.txt", "../escape.txt");
        string plain = Path.Combine(dir, "plain");
        ZipUtil.UnZip(zip, plain);
        Assert.Equal("data of sub/inner.txt", File.ReadAllText(Path.Combine(plain, "sub", "inner.txt")));
        Assert.True(File.Exists(Path.Combine(plain, "top.txt")));

        UpdatePot pot = new GameObject("Pot").AddComponent<UpdatePot>();
        // The stepped overload takes a target path ending in '/' and an UpdatePot that receives
        // progress.
        string stepped = Path.Combine(dir, "stepped") + "/";
        IEnumerator unzip = ZipUtil.UnZip(pot, zip, stepped);
        int frames = 0;
        while (unzip.MoveNext())
        {
            frames++;
        }
        // The stepped unzip is expected to yield three times for this three-entry archive.
        Assert.Equal(3, frames);
        Assert.Equal("data of top.txt", File.ReadAllText(Path.Combine(stepped, "top.txt")));
        Assert.True(File.Exists(Path.Combine(stepped, "sub", "inner.txt")));
        Assert.False(File.Exists(Path.Combine(dir, "escape.txt")));
        // After the run, progress is expected to lie between 0.01 and 0.99, not at 1.
        Assert.InRange(pot.Progress, 0.01f, 0.99f);
    }

    [Fact]
    public void BZip2RoundTrips()
    {
        // "resource data " is 14 characters repeated 500 times, 7000 bytes; BZip2 with block size
        // 9 must pack it to under a tenth.
        byte[] data = Encoding.UTF8.GetBytes(string.Concat(Enumerable.Repeat("resource data ", 500)));
        var packed = new MemoryStream();
        // false leaves packed open so its length can be read afterwards; ToArray still works on a
        // closed MemoryStream.
        ICSharpCode.SharpZipLib.BZip2.BZip2.Compress(new MemoryStream(data), packed, false, 9);
        Assert.True(packed.Length < data.Length / 10);
        var unpacked = new MemoryStream();
        ICSharpCode.SharpZipLib.BZip2.BZip2.Decompress(new MemoryStream(packed.ToArray()), unpacked, true);
        Assert.Equal(data, unpacked.ToArray());
    }

    [Fact]
    public void SmallHelpersComputeWhatTheirNamesSay()
    {
        var list = Enumerable.Range(0, 50).ToList();
        // Shuffle keeps the same 50 elements but is expected to change their order.
        list.Shuffle();
        Assert.Equal(Enumerable.Range(0, 50), list.OrderBy(i => i));
        Assert.NotEqual(Enumerable.Range(0, 50), list);
        // GetNumLen counts decimal digits, with 0 counted as one digit.
        Assert.Equal(new[] { 1, 1, 2, 3, 10 }, new[] { 0, 9, 10, 999, 1234567890 }.Select(UtilTools.GetNumLen).ToArray());
        // GetNumberInPos takes position 0 as the ones digit, so 345 gives 5, 4 and then 3.
        Assert.Equal(new[] { 5, 4, 3 }, new[] { 0, 1, 2 }.Select(p => UtilTools.GetNumberInPos(345, p)).ToArray());
        // IsEmpty treats null as empty, as well as a zero-length array.
        Assert.True(((List<int>)null).IsEmpty());
        Assert.True(new int[0].IsEmpty());
        Assert.False(new[] { 1 }.IsEmpty());
        Assert.Equal(Math.PI, 180f.ToRadians(), 5);

        // Angle takes two vectors as x, y pairs and returns degrees; (1,1) and (-3,-3) point
        // opposite ways, giving 180, and a zero vector is expected to give 90.
        Assert.Equal(90, FastMathUtil.Angle(1, 0, 0, 2), 3);
        Assert.Equal(180, FastMathUtil.Angle(1, 1, -3, -3), 2);
        Assert.Equal(90, FastMathUtil.Angle(0, 0, 1, 0), 3);

        // The epoch is taken in local time and converts to 0; 1.5 s later converts to 15,000,000,
        // so the result is in 100 ns ticks.
        DateTime epoch = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        Assert.Equal(0, TimeUtil.ConvertDateTimeToLong(epoch));
        Assert.Equal(15000000, TimeUtil.ConvertDateTimeToLong(epoch.AddSeconds(1.5)));
    }

    [Fact]
    public void DeviceQualityFollowsTheAndroidProcessorAndDeviceUtilResets()
    {
        var info = new DeviceInfo();
        // The real processor count and frequency are saved here and restored in finally, because
        // the test overwrites them.
        int count = SystemInfo.processorCount, frequency = SystemInfo.processorFrequency;
        try
        {
            // On the default platform, Init gives High.
            info.Init();
            Assert.Equal(DeviceInfo.RenderQuality.High, info.Quality);
            Application.platform = RuntimePlatform.Android;
            SystemInfo.processorCount = 8;
            var seen = new List<DeviceInfo.RenderQuality>();
            // On Android with 8 cores, 2200 MHz gives High, 2000 gives Medidum and 1500 gives Low;
            // 4 cores at 3000 MHz still gives Low, so the core count also decides.
            foreach (int mhz in new[] { 2200, 2000, 1500 })
            {
                SystemInfo.processorFrequency = mhz;
                info.Init();
                seen.Add(info.Quality);
            }
            SystemInfo.processorCount = 4;
            SystemInfo.processorFrequency = 3000;
            info.Init();
            seen.Add(info.Quality);
            Assert.Equal(new[] { DeviceInfo.RenderQuality.High, DeviceInfo.RenderQuality.Medidum, DeviceInfo.RenderQuality.Low, DeviceInfo.RenderQuality.Low }, seen.ToArray());
        }
        finally
        {
            SystemInfo.processorCount = count;
            SystemInfo.processorFrequency = frequency;
        }

        DeviceUtil.deviceId = "d";
        DeviceUtil.channel = "c";
        DeviceUtil.phoneNum = "1";
        // ResetToDefault is expected to restore every listed field, including the ones the test
        // never set.
        DeviceUtil.ResetToDefault();
        Assert.Equal(new[] { "y", "ks", "ks", "imei", "info", "00000000000" },
            new[] { DeviceUtil.deviceId, DeviceUtil.channel, DeviceUtil.loginChannel, DeviceUtil.imeiId, DeviceUtil.info, DeviceUtil.phoneNum });
    }
}
