// Stand-in for the game's script assembly (namespace EdenScript), loaded by ILScriptManager from the
// asset OutScript.bytes. It holds each type and method the host calls by name and only logs what
// reaches it, as "[EdenScript] Type.Method(arguments)".
using UnityEngine;

namespace EdenScript
{
    internal static class Trace
    {
        private static readonly System.Collections.Generic.HashSet<string> PerFrameSeen = new System.Collections.Generic.HashSet<string>();

        internal static void Call(string method, params object[] args)
        {
            Debug.Log("[EdenScript] " + method + "(" + string.Join(", ", args) + ")");
        }

        /// <summary>Methods called every frame are logged the first time only.</summary>
        internal static void FirstCall(string method)
        {
            if (PerFrameSeen.Add(method))
            {
                Call(method);
            }
        }
    }

    public class MainGameScript
    {
        public void Startup() { Trace.Call("MainGameScript.Startup"); }
        public void LateUpdate() { Trace.FirstCall("MainGameScript.LateUpdate"); }
        public void FixedUpdate() { Trace.FirstCall("MainGameScript.FixedUpdate"); }
        public void OnApplicationPause(bool isPause) { Trace.Call("MainGameScript.OnApplicationPause", isPause); }
    }

    public class EventManager
    {
        public static EventManager InstanceSuper { get; } = new EventManager();
        public void TriggerHandler_String(int eventType, string msg) { Trace.Call("EventManager.TriggerHandler_String", eventType, msg); }
    }

    public class SoundManager
    {
        public static SoundManager Instance { get; } = new SoundManager();
        public void PlayByName(string soundName) { Trace.Call("SoundManager.PlayByName", soundName); }
    }

    public class DBGameLogManager
    {
        public static DBGameLogManager Instance { get; } = new DBGameLogManager();
        public void JumpLevelTo(int level, int star) { Trace.Call("DBGameLogManager.JumpLevelTo", level, star); }
    }

    public class Bag
    {
        public static Bag Inst { get; } = new Bag();
        public void SetItemDataBridge(int itemType, int data, bool synchNow, bool saveNow) { Trace.Call("Bag.SetItemDataBridge", itemType, data, synchNow, saveNow); }
    }

    public class DBHelper
    {
        public static DBHelper Inst { get; } = new DBHelper();
        public void CloseDB() { Trace.Call("DBHelper.CloseDB"); }
    }

    public class SocialSession
    {
        private static readonly SocialSession Instance = new SocialSession();
        public static SocialSession GetInst() { return Instance; }
        public void Close() { Trace.Call("SocialSession.Close"); }
    }

    public class LevelManager
    {
        public static LevelManager Instance { get; } = new LevelManager();
        public void FakeWin() { Trace.Call("LevelManager.FakeWin"); }
    }

    public class UIResourceManager
    {
        private static readonly UIResourceManager Instance = new UIResourceManager();
        public static UIResourceManager getInstance() { return Instance; }
        public void AddUIPrefab(string name, GameObject prefab) { Trace.Call("UIResourceManager.AddUIPrefab", name, prefab.name); }
    }
}
