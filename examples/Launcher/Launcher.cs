using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using glacier;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part of the start: points Application's paths at folders, builds the loading
/// scene's objects with their components and serialized fields, runs frames in real time until
/// the game is entered (or the time limit), then quits.
/// Launcher [--streaming DIR] [--persistent DIR] [--data DIR] [--seconds N] [--auto-yes]
/// </summary>
public static class Launcher
{
    public static int Main(string[] args)
    {
        string streaming = "build/StreamingAssets", persistent = "build/PersistentData", data = "src";
        float seconds = 60;
        bool autoYes = false;
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--streaming": streaming = args[++i]; break;
                case "--persistent": persistent = args[++i]; break;
                case "--data": data = args[++i]; break;
                case "--seconds": seconds = float.Parse(args[++i]); break;
                case "--auto-yes": autoYes = true; break;
            }
        }
        SetPaths(streaming, persistent, data);
        BuildScene();
        bool entered = Run(seconds, autoYes);
        Application.Quit();
        Console.WriteLine(entered ? "[Launcher] game entered" : "[Launcher] game not entered within " + seconds + " s");
        return entered ? 0 : 1;
    }

    public static void SetPaths(string streaming, string persistent, string data)
    {
        Application.streamingAssetsPath = Path.GetFullPath(streaming);
        Application.persistentDataPath = Path.GetFullPath(persistent);
        Application.dataPath = Path.GetFullPath(data);
        Directory.CreateDirectory(Application.persistentDataPath);
    }

    /// <summary>
    /// The loading scene: a canvas with USE_AB, FPS and the LoadingPanel (its bar, its effect and
    /// the stage texts), then PluginMono, DefaultSetting and GameEnterance. Objects are woken in
    /// that order once all exist, as a scene load does.
    /// </summary>
    public static LoadingPanel BuildScene()
    {
        GameObject canvas = Root("Canvas", typeof(Canvas));
        Child(canvas, "USE_AB", typeof(Text));
        Child(canvas, "FPS", typeof(Text), typeof(FPSText));
        LoadingPanel panel = BuildLoadingPanel(canvas);

        GameObject[] roots = { canvas, Root("PluginMono", typeof(PluginMono)), Root("DefaultSetting", typeof(DefaultSetting)), Root("GameEnterance", typeof(GameEnterance)) };
        foreach (GameObject root in roots)
        {
            root.SetActive(true);
        }
        return panel;
    }

    /// <summary>The LoadingPanel with its base, bar, effect and stage texts, under parent.</summary>
    public static LoadingPanel BuildLoadingPanel(GameObject parent)
    {
        GameObject panelObj = Child(parent, "LoadingPanel");
        GameObject loadingBase = Child(panelObj, "loadingBase", typeof(Image));
        GameObject bar = Child(loadingBase, "bar", typeof(Image));
        GameObject effect = Child(loadingBase, "effect", typeof(Image));
        LoadingPanel panel = panelObj.AddComponent<LoadingPanel>();
        Serialize(panel, "loadingBase", loadingBase);
        Serialize(panel, "checkVersion", Child(loadingBase, "checkVersion", typeof(Text)));
        Serialize(panel, "downloading", Child(loadingBase, "downloading", typeof(Text)));
        Serialize(panel, "downloadfinish", Child(loadingBase, "downloadfinish", typeof(Text)));
        Serialize(panel, "loading", Child(loadingBase, "loading", typeof(Text)));
        Serialize(panel, "loadingBar", bar.GetComponent<Image>());
        Serialize(panel, "loadingBarRect", bar.transform);
        Serialize(panel, "LoadingEffect", effect.transform);
        return panel;
    }

    private static GameObject Root(string name, params Type[] components)
    {
        var go = new GameObject(name, typeof(RectTransform));
        go.SetActive(false);
        foreach (Type type in components)
        {
            go.AddComponent(type);
        }
        return go;
    }

    private static GameObject Child(GameObject parent, string name, params Type[] components)
    {
        var go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent.transform, false);
        foreach (Type type in components)
        {
            go.AddComponent(type);
        }
        return go;
    }

    private static void Serialize(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }

    /// <summary>
    /// Frames at about 30 a second. With autoYes, a confirm panel that shows is answered Yes.
    /// True once the game is entered (a second of frames runs after it).
    /// </summary>
    public static bool Run(float seconds, bool autoYes)
    {
        Stopwatch clock = Stopwatch.StartNew();
        double last = 0, enteredAt = -1, confirmSince = -1;
        while (!Application.isQuitting && clock.Elapsed.TotalSeconds < seconds)
        {
            double now = clock.Elapsed.TotalSeconds;
            PlayerLoop.RunFrame((float)(now - last));
            last = now;
            if (enteredAt < 0 && UpdateUtil.updateStep == UpdateStep.readyToGame)
            {
                enteredAt = now;
            }
            if (enteredAt >= 0 && now - enteredAt > 1)
            {
                return true;
            }
            GameObject confirm = GameObject.Find("UpdateConfirmPanel(Clone)");
            if (autoYes && confirm != null)
            {
                if (confirmSince < 0)
                {
                    confirmSince = now;
                    Console.WriteLine("[Launcher] confirm panel: " + confirm.transform.Find("middle/mask/des").GetComponent<Text>().text
                        + " (" + confirm.transform.Find("btns/yes/size/Text").GetComponent<Text>().text + ")");
                }
                else if (now - confirmSince > 0.5)
                {
                    Console.WriteLine("[Launcher] Yes");
                    confirmSince = -1;
                    Vector2 at = new Vector2(10, 10);
                    EventSystem.Tap(confirm.transform.Find("btns/yes").gameObject, at, at);
                }
            }
            Thread.Sleep(Math.Max(0, 33 - (int)((clock.Elapsed.TotalSeconds - now) * 1000)));
        }
        return enteredAt >= 0;
    }
}
