/*
 * Drives the loading screen's views and progress bar through three phases: resource updates
 * reported by an UpdatePot, a forced client download tracked by UpdateUtil's stage number, and
 * entry into the game, where the bar eases toward a target. UpdatePotState and UpdateForceState
 * switch between the checkVersion, downloading, downloadfinish and loading children. They also
 * raise confirm or tip panels, loaded from Resources and parented under loadingBase. OnEnterGame
 * starts the eased fill in Update, and OnEnterLogin destroys loadingBase.
 */
using UnityEngine;
using UnityEngine.UI;
 
using glacier;

using UnityEngine.SceneManagement;

using glacier.Download;

public class LoadingPanel : MonoBehaviour
{
    private static LoadingPanel _Instance;
    /// <summary>
    /// Set in Awake, so it holds the most recently awoken panel and is null before then.
    /// </summary>
    public static LoadingPanel Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private GameObject loadingBase;
    [SerializeField]
    private GameObject checkVersion;
    [SerializeField]
    private GameObject downloading;
    [SerializeField]
    private GameObject downloadfinish;
    [SerializeField]
    private GameObject loading;

    [SerializeField]
    private Image loadingBar;
    [SerializeField]
    private RectTransform loadingBarRect;
    [SerializeField]
    private RectTransform LoadingEffect;

    private GameObject confirmPanel;
    private GameObject tipPanel;

    private UpdateConfirmPanel updateConfirmPanel;
    private UpdateTipPanel updateTipPanel;

    public const int CLIENT_UPDATE = 1;
    public const int RES_UPDATE = 2;
    private const float MAX_WIDTH = 658f;
    private const float MAX_HEIGHT = 36f;
    private const float Bar_Len = 642f;
    private const float Bar_Y = 228f;
    private float waitTime;
    /// <summary>
    /// Fill rate per second for Update's eased bar; starting from 0, a target of 0.6 is reached in
    /// about 1.2 seconds.
    /// </summary>
    private float speed = 0.5f;
    private float savevalue;
    private float fill;
    private float targetFileAmout;
    private bool hasEnterGame;

    void Awake()
    {
        _Instance = this;
    }
    private void ShowErrorPanel(glacier.Download.UpdatePot updatePot)
    {
    }
    private void ShowUpdateConfirmPanel(glacier.Download.UpdatePot updatePot , int size, string des)
    {
        Debug.Log("ShowUpdateConfirmPanel()=> size:"+size+ " freeSize:"+UpdateUtil.freeSize);
        //检测磁盘空间
        if (UpdateUtil.freeSize <= size)
        {

            ShowTipPanel("您的手机磁盘空间不足，请清理后再试", () => { Application.Quit(); });
        }
        else
        {
            // Integer division truncates, so any size below 6×1024×1024 gives a sizeMB of 5 or
            // less and the update resumes without asking.
            int sizeMB = size / 1024 / 1024;
            if (sizeMB <= 5)
            {
                updatePot.ResumeUpdateProgress();

            }
            else
            {
                // The confirm panel object and its wrapper are built once and reused; each call
                // reinitialises them with the new size and text.
                if (updateConfirmPanel == null)
                {
                    InitConfirmPanel();  
                    updateConfirmPanel = new UpdateConfirmPanel();
                }
                updateConfirmPanel.OnInit(confirmPanel, size, des);
            }
        }

    }
    //loading
    float ProgressHandler(float baseValue, float max, float progress)
    {
        // The 10000 factors cancel, giving baseValue + max × progress; uncompressing at progress
        // 0.5 maps to 0.9 + 0.05 = 0.95.
        return baseValue + max * 10000 * progress / 10000;
    }
    //加载进度条
    public void InitPotFinishFunction(glacier.Download.UpdatePot updatePot)
    {
        // Subscribes with +=, so calling this twice on one pot runs each handler twice.
        updatePot.OnShowTipInfo += ShowUpdateConfirmPanel;
        updatePot.OnError += ShowErrorPanel;
    }

    //进入游戏初始化页面状态 
    public void OnEnterInit()
    {
        loadingBarRect.sizeDelta = new Vector2(0, MAX_HEIGHT);  
        LoadingEffect.gameObject.SetActive(true);


    }
    public void UpdatePotState(glacier.Download.UpdatePot updatePot, glacier.Download.UpdatePot.UpdateState state, float deltaTime)
    {
        switch (state)
        {
            case glacier.Download.UpdatePot.UpdateState.Init:
                break;
            case glacier.Download.UpdatePot.UpdateState.VerifyURL:
                break;
	
            // Downloading fills the first 90% of the bar and uncompressing fills the last 10%, so
            // the bar moves continuously across both stages.
            case glacier.Download.UpdatePot.UpdateState.DownloadResZip:
                SetLoadingBarValue(ProgressHandler(0f, 0.9f, updatePot.Progress));
                checkVersion.gameObject.SetActive(false);
                downloading.gameObject.SetActive(true);
                break;
            case glacier.Download.UpdatePot.UpdateState.UncompressResZip:
                SetLoadingBarValue(ProgressHandler(0.9f, 0.1f, updatePot.Progress));
                break;
            // Finish and Failed both hand off to initLoadStageResource, so loading goes ahead
            // either way.
            case glacier.Download.UpdatePot.UpdateState.Finish:
                checkVersion.gameObject.SetActive(false);
                downloading.gameObject.SetActive(false);
                downloadfinish.gameObject.SetActive(true); 
                OnResUpdateOver();
                waitTime = 0f;
                break;
            case glacier.Download.UpdatePot.UpdateState.Failed:
                //下载失败继续
                OnResUpdateOver();
                waitTime = 0f;
                downloading.SetActive(false);
                checkVersion.SetActive(false);
                loading.SetActive(false);
                downloadfinish.SetActive(true);  
                break;
            default:
                loadingBase.SetActive(false);
                break;
        }
    }
    public void UpdateForceState(float deltaTime)
    {
        // Stage 5 is idle; stages 3 and 4 move to it after showing their tip, so each tip is
        // raised only once.
        switch (UpdateUtil.updateStage)
        {
            case 1:
                // The confirm panel is created only on the first stage-1 call, and it gets a null
                // description.
                if (updateConfirmPanel == null)
                {
                    loadingBarRect.sizeDelta = new Vector2(0, MAX_HEIGHT);


                    LoadingEffect.gameObject.SetActive(true);

                    InitConfirmPanel();
                    updateConfirmPanel = new UpdateConfirmPanel();
                    updateConfirmPanel.OnInit(confirmPanel, (int)UpdateUtil.size, null);
                }
                break;
            case 2:
                // progress is scaled by 0.01, so a progress of 40 fills the bar to 0.4.
                SetLoadingBarValue(UpdateUtil.progress * 0.01f);
                checkVersion.gameObject.SetActive(false);
                downloading.gameObject.SetActive(true);
                break;
            case 3:
                downloadfinish.gameObject.SetActive(true);
                downloading.gameObject.SetActive(false);
                ShowTipPanel("下载完成，请安装", () => PluginUser.getInstance().gotoInstallApk());
                UpdateUtil.updateStage = 5;
                break;
            case 4:
                ShowTipPanel("下载失败,请检查网络。", () => { Application.Quit(); });
                UpdateUtil.updateStage = 5;
                break;
            case 5:
                break;
            default:
                break;
        }
    }
    public void ShowTipPanel(string msg, System.Action callBack)
    {
        // Once a tip panel exists, later calls do nothing, so the first message and callback stay.
        if (updateTipPanel == null)
        {
            if (tipPanel == null)
            {
                GameObject prefab = Resources.Load<GameObject>("UpdateTipPanel");
                tipPanel = GameObject.Instantiate<GameObject>(prefab);
                tipPanel.transform.SetParent(loadingBase.transform);
                GameTools.Init(tipPanel.transform); 
            }
            updateTipPanel = new UpdateTipPanel();
            updateTipPanel.OnInit(tipPanel, msg, callBack);
        
        }
    }
    void InitConfirmPanel()
    {
        if (confirmPanel == null)
        {
            GameObject prefab = Resources.Load<GameObject>("UpdateConfirmPanel");
            confirmPanel = GameObject.Instantiate<GameObject>(prefab);
            confirmPanel.transform.SetParent(loadingBase.transform);
            GameTools.Init(confirmPanel.transform);
        }
    }


    void SetLoadingBarValue(float v)
    {
        // Bar width and glow position both scale with v: at 0.5 the bar is 329 wide and the glow
        // sits at x 321, y 228.
        loadingBarRect.sizeDelta = new Vector2(MAX_WIDTH * v, MAX_HEIGHT);
        LoadingEffect.anchoredPosition = new Vector2(Bar_Len * v, Bar_Y);
        

    }

    void OnResUpdateOver()
    {
        UpdateManager.getInstance().initLoadStageResource();
    }

    //进入游戏页面初始化
    public void OnEnterGame()   
    {
        checkVersion.SetActive(false);
        downloadfinish.SetActive(false);
        downloading.SetActive(false);
        loading.SetActive(true);
        SetLoadingBarValue(0);
        hasEnterGame = true;
    }

    //关闭loading界面
    public void OnEnterLogin()  
    {
        loadingBase.SetActive(false);
        // Destroying loadingBase also destroys its children, including the confirm and tip panels
        // parented there.
        DestroyImmediate(this.loadingBase);

    }

    public void SetTarget(float _target)
    {
        targetFileAmout = _target;
    }

    void Update()
    {
        if (!hasEnterGame)
            return;
        // fill only rises, so a lower target leaves the bar where it is; one step can pass the
        // target slightly, and anything above 0.99 snaps to full.
        if (fill < targetFileAmout)
        {
            fill += speed * Time.deltaTime;
        }
        if (fill > 0.99f)
        {
            fill = 1f;
        }
        SetLoadingBarValue(fill);
    }
}
