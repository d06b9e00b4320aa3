/*
 * Forwards calls from the host into types of an assembly loaded at runtime from the
 * "OutScript.bytes" bundle asset, naming each target type and method as strings for
 * DllScriptUtil.InvokeMethod. Startup loads that assembly, creates the main script object and
 * registers this instance with GameFrame as an update listener. The LateUpdate, FixedUpdate and
 * OnApplicationPause forwards call the same-named methods on that main script object. Most other
 * forwards first fetch a script-side instance through its getter and then call a method on the
 * returned object. AddEventTrigger and setPluginUserListener work only on host objects and do not
 * touch the assembly.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Singleton that forwards host calls by name into the loaded script assembly; every call relies on
/// LoadOutScriptAsset having set scriptAssembly.
/// </summary>
public class ILScriptManager : ILifeCycle, IUpdateListener, IDisposeData {
    private object[] objParams;
    public const int DIR_LIMIT = 4;
    public object mainScript;
    private bool isReady;
    private static ILScriptManager instance;
    private Assembly scriptAssembly;
    /// <summary>
    /// The event type goes across as its int value, paired with the message; if get_InstanceSuper
    /// returns null, nothing is sent.
    /// </summary>
    public void TriggerHandler(GameScript.Sdk.UIEventDefineSDK type, string resultMsg) {
        int eventParam = (int)type;
        // A getter is invoked like a static call, with a null target and no arguments, and its
        // result becomes the target of the second call.
        object singleEventManagerObj = DllScriptUtil.InvokeMethod(scriptAssembly, "EdenScript.EventManager", "get_InstanceSuper", null, null);
        if (singleEventManagerObj != null) {
            DllScriptUtil.InvokeMethod(scriptAssembly, "EdenScript.EventManager", "TriggerHandler_String", singleEventManagerObj, new object[] { eventParam, resultMsg });
        }
    }

    public void PlaySound(string soundName) {
        object soundManagerObj = DllScriptUtil.InvokeMethod(scriptAssembly, "EdenScript.SoundManager", "get_Instance", null, null);
        if (soundManagerObj != null) {
            DllScriptUtil.InvokeMethod(scriptAssembly, "EdenScript.SoundManager", "PlayByName", soundManagerObj, new object[] { soundName });
        }
    }

    /// <summary>
    /// Each call adds one new entry, reusing the object's EventTrigger if it has one, so repeated
    /// calls with the same type add further listeners rather than replacing the earlier ones.
    /// </summary>
    public void AddEventTrigger(GameObject go, EventTriggerType type, UnityEngine.Events.UnityAction<BaseEventData> action) {
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = type;
        entry.callback.AddListener(action);
        EventTrigger trigger = go.GetComponent<EventTrigger>();
        if (trigger == null) {
            trigger = go.AddComponent<EventTrigger>();
        }
        trigger.triggers.Add(entry);
    }

    public void setPluginUserListener(PluginMono mono, string functionName) {
        PluginUser.getInstance().setListener(mono, functionName);
    }

    /// <summary>
    /// The object from get_Instance is passed straight to JumpLevelTo with the level and star
    /// values, without the null check the neighbouring forwards make.
    /// </summary>
    public void CheatDataToServer(int level, int star) {
        object dbGameLogManagerObj = DllScriptUtil.InvokeMethod(scriptAssembly, "EdenScript.DBGameLogManager", "get_Instance", null, null);
        DllScriptUtil.InvokeMethod(scriptAssembly, "EdenScript.DBGameLogManager", "JumpLevelTo", dbGameLogManagerObj, new object[] { level, star });
    }

    /// <summary>
    /// The four values are passed to SetItemDataBridge in their declared order; by default both
    /// synchNow and saveNow are true.
    /// </summary>
    public void SetItemData(int itemType, int data, bool synchNow = true, bool saveNow = true) {
        object bagObj = DllScriptUtil.InvokeMethod(scriptAssembly, "EdenScript.Bag", "get_Inst", null, null);
        DllScriptUtil.InvokeMethod(scriptAssembly, "EdenScript.Bag", "SetItemDataBridge", bagObj, new object[] { itemType, data, synchNow, saveNow });
    }
    public void AddItemCount(int itemType, int count, bool synchNow = true, string changeReason = "") {

    }
    public void CloseDB() {
        object managerObj = DllScriptUtil.InvokeMethod(scriptAssembly, "EdenScript.DBHelper", "get_Inst", null, null);
        if (managerObj != null)
        {
            DllScriptUtil.InvokeMethod(scriptAssembly, "EdenScript.DBHelper", "CloseDB", managerObj, null);
        }
    }

    public void CloseSocket() {
        object managerObj = DllScriptUtil.InvokeMethod(scriptAssembly, "EdenScript.SocialSession", "GetInst", null, null);
        if (managerObj != null)
        {
            DllScriptUtil.InvokeMethod(scriptAssembly, "EdenScript.SocialSession", "Close", managerObj, null);
        }
    }

    public void FakeWin() {
        object levelManagerObj = DllScriptUtil.InvokeMethod(scriptAssembly, "EdenScript.LevelManager", "get_Instance", null, null);
        if (levelManagerObj != null)
        {
            DllScriptUtil.InvokeMethod(scriptAssembly, "EdenScript.LevelManager", "FakeWin", levelManagerObj, null);
        }
    }

    public bool Ready {
        get {
            return isReady;
        }
        set {
            isReady = value;
        }
    }
    /// <summary>
    /// The single instance is created lazily on the first call, and every later call returns that
    /// same object.
    /// </summary>
    public static ILScriptManager Instance() {
        if (instance == null) {
            instance = new ILScriptManager();
        }
        return instance;
    }
    /// <summary>
    /// The per-frame forwards do nothing until an assembly has been loaded; mainScript is the
    /// object created in LoadOutScriptAsset.
    /// </summary>
    public void LateUpdate() {
        if (scriptAssembly != null) {
            DllScriptUtil.InvokeMethod(scriptAssembly, "EdenScript.MainGameScript", "LateUpdate", mainScript, null);
        }
    }
    public void FixedUpdate() {
        if (scriptAssembly != null) {
            DllScriptUtil.InvokeMethod(scriptAssembly, "EdenScript.MainGameScript", "FixedUpdate", mainScript, null);
        }
    }

    public void OnApplicationPause(bool isPause) {
        if (scriptAssembly != null) {
            DllScriptUtil.InvokeMethod(scriptAssembly, "EdenScript.MainGameScript", "OnApplicationPause", mainScript, new object[] { isPause });
        }
    }

    /// <summary>
    /// Unlike the update forwards, this does not check scriptAssembly, so it must run only after a
    /// successful load.
    /// </summary>
    public void EnterGame()
    {
        DllScriptUtil.InvokeMethod(scriptAssembly, "EdenScript.MainGameScript", "Startup", mainScript, null);
    }

    /// <summary>
    /// 程序第一次启动技调用
    /// </summary>
    public void Startup() {
        // Ready is set even when the bundle asset is missing and scriptAssembly stays null.
        LoadOutScriptAsset();
        isReady = true;
        GameFrame.Instance().AddUpdateListener(this);
    }
    public void Terminate() {

    }

    public void LoadOutScriptAsset() {
        // If the asset is missing or is not a TextAsset, the as-cast yields null, the branch is
        // skipped, and scriptAssembly and mainScript keep their previous values.
        TextAsset textAsset = AssetBundleManager.GetInstance().LoadAsset("OutScript.bytes", null, false) as TextAsset;
        if (textAsset) {
            // The assembly is built from the raw bytes of the asset; CreateInstance returns null
            // if the named type is not in it.
            scriptAssembly = Assembly.Load(textAsset.bytes);
            mainScript = scriptAssembly.CreateInstance("EdenScript.MainGameScript");
        }
    }

    public void AddUIPrefab(string name, GameObject prefab) {
        // This singleton getter is named getInstance, unlike the get_Instance and get_Inst getters
        // used by the other forwards.
        object uiResourceObj = DllScriptUtil.InvokeMethod(scriptAssembly, "EdenScript.UIResourceManager", "getInstance", null, null);
        DllScriptUtil.InvokeMethod(scriptAssembly, "EdenScript.UIResourceManager", "AddUIPrefab", uiResourceObj, new object[] { name, prefab });
    }

    #region IUpdateListener 成员
    public void FrameUpdate(float deltaTime) {

    }

    #endregion
    #region IDisposeData 成员

    public void DisposeData() {
    }

    #endregion
}
