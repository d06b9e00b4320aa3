/*
 * Boots the game as an object that persists across scene loads. Awake sets up logging and hides
 * the FPS and USE_AB UI items. Start starts the frame, resource and update managers in that order.
 * Each Unity tick is then forwarded to GameFrame or ILScriptManager.
 */
using UnityEngine; 
 
using System.Text;

using UnityEngine.UI;

using glacier;
 
 
/// <summary>
/// 游戏逻辑入口
/// </summary>
public class GameEnterance : MonoBehaviour
{

	public static GameEnterance instance;

	private Text abText;

	void Awake ()
	{
		Debug.Log ("GameEnterance Awake");
        Logger.init();
		Logger.CleanFilter();


        abText = GameObject.Find("USE_AB").GetComponent<Text>(); 
        GameObject fpsObj = GameObject.Find("FPS");
		if (fpsObj) {
			fpsObj.SetActive (false);   
		}

         
        if (abText)
        {
            abText.enabled = false;
        }
	}


	void Start ()
	{
		Debug.Log ("GameEnterance Start");
		// instance stays null until Start runs, so anything reading it during another object's
		// Awake finds nothing.
		instance = this;
		DontDestroyOnLoad (gameObject); 
		InitMainGame ();  
		
		//1.工程配置 Change for iOS  2.iPhone Setting --> General --> Auto-Lock Never
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}


	StringBuilder rttStringBuilder = new StringBuilder();
	public bool m_ShowLogPing;
	private float lastTime;

	void Update ()
	{
		// Uses real time, so Time.timeScale does not affect it; lastTime starts at 0, so the first
		// frame's dt is the whole time since startup.
		float dt = Time.realtimeSinceStartup - lastTime;
		lastTime = Time.realtimeSinceStartup;

		GameFrame.Instance ().FrameUpdate (dt);  

	}
    

	private void LateUpdate()
	{
		ILScriptManager.Instance().LateUpdate();
	}

    
	private void FixedUpdate()
	{
		ILScriptManager.Instance().FixedUpdate();
	}

	void InitMainGame ()
	{
		Debug.Log ("InitMainGame");
		Logger.Log("GameEnterance InitMainGame");
		GameFrame.Instance ().Startup ();
		ResManager.getInstance().Startup();
		UpdateManager.getInstance ().Startup ();
		
	}

	void OnApplicationQuit()
	{
		GameFrame.Instance().Terminate();
	}
}
