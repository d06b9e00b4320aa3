/*
 * Drives the startup resource update as one coroutine on a Unity component. Start first replays a
 * CDN download report that an earlier run stored in PlayerPrefs without marking itself over.
 * Updating then walks the stages Init, VerifyURL, a wait for the user, DownloadResZip and
 * UncompressResZip, and each stage runs only while state is neither Failed nor Finish. URLVerify
 * returns the zip URL, size and notice, and FileDownload fetches the zip; its byte counts feed
 * both the public progress properties and the PluginUser reports. Listeners learn the outcome
 * through OnFinish or OnError, and after OnShowTipInfo they must call ResumeUpdateProgress or
 * CancelUpdateProgress.
 */
using System.Net;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using glacier;
using System.IO;
using System.Net.Sockets;
using System.Text;
using glacier.Http;
using glacier.Download;
using LitJson;
using System.Security.Cryptography;
using UnityEngine.UI;
using DG.Tweening;

namespace glacier.Download
{
    [Serializable]
    internal class list
    {
        public List<fields> arrays;
    }

    public class UpdatePot : MonoBehaviour
    {
        /// <summary>
        /// Failed and Finish are the two end states. Every later stage of Updating checks for both
        /// and is skipped once either is set.
        /// </summary>
        public enum UpdateState
        {
            None = 0,                   //空
            Init,                       //初始化
            VerifyURL,                  //校验版本
            DownloadVersion,            //下载版本信息
            DownloadResZip,             //下载资源包
            UncompressResZip,           //解压资源包
            Finish,                     //更新完成
            Failed,                     //更新失败
        }

        //客户端版本号
        public int clientVersion = 1;
        //本地客户端版本
        public int localClientVersion = 0;
        /// <summary>
        /// Sent as client_version in the verify query, next to localResVersion, which is sent as
        /// resource_version.
        /// </summary>
        public string strLocalClientVersion = "1";
        //本地资源版本
        public int localResVersion;
        //下载的资源版本
        public int resVersion;
        public string packageName;
        //当前更新器状态
        public UpdateState state = UpdateState.Init;
        /// <summary>
        /// Set to 0 as a stage begins and to 1 as it ends, through RefreshFinishValue.
        /// </summary>
        private float currentFinishValue;

        private URLVerify urlVerify;
        /// <summary>
        /// The URL returned by the server; it is used for the zip download and for every report.
        /// </summary>
        private string verifiedUrl;
        /// <summary>
        /// The last path segment of verifiedUrl, such as "pack.zip" from ".../res/pack.zip". The
        /// unzip stage looks for this name under DOWNLOAD_DIR.
        /// </summary>
        private string resZipFileName;
        private FileDownload fileDownload;
        /// <summary>
        /// Set before verification. After raising OnShowTipInfo, Updating spins on this flag until
        /// ResumeUpdateProgress clears it.
        /// </summary>
        private bool blockUpdateProgress;

        // 渠道号码
        public string channel;
        public string deviceId;

        /// <summary>
        /// Raised from Finish, after state has been set to Finish.
        /// </summary>
        public event Action<UpdatePot> OnFinish;
        /// <summary>
        /// Raised from AbortUpdate, after state has been set to Failed. The stages set ErrorMessage
        /// only after AbortUpdate returns, so a handler reading it here sees the previous message.
        /// </summary>
        public event Action<UpdatePot> OnError;

        // 更新下载 返回大小、提示语。
        public event Action<UpdatePot, int, string> OnShowTipInfo;

        public float Progress { get; set; }
        public string ErrorMessage { get; set; }
        public float DownloadFileAllSize { get; set; }
        public float DownloadCompleteSize { get; set; }
        public int DownloadSpeed { get; set; }

        /// <summary>
        /// The value stored under PrefPreKey once a download is settled. Any other value found at
        /// launch makes CheckPreDownload replay the saved report.
        /// </summary>
        string UpdateOver = "UpdateOver";
        string PrefPreKey = "onCDNResourceDownloadReport_";
        /// <summary>
        /// Holds 13 fields joined by '|', in the parameter order of onCDNResourceDownloadReport;
        /// CheckPreDownload splits them and parses them back.
        /// </summary>
        string PrefPreKey_args = "onCDNResourceDownloadReport_args";

        /// <summary>
        /// Built from deviceId, a fresh GUID and the Unix seconds, joined by '_'. Every report of
        /// this run shares it.
        /// </summary>
        private string downloadId;
        private string host;
        private string iPAddress;

        void Start() 
        {
            // Runs before Updating, so a report left by an earlier run is sent before this run's
            // first report.
            CheckPreDownload();

            ErrorMessage = "no error";
            DownloadFileAllSize = 0;
            DownloadCompleteSize = 0;
            DownloadSpeed = 0;

            StartCoroutine(Updating());
        }

        /// <summary>
        /// Marks the key over before parsing, so a stored string that fails to parse is logged once
        /// and never replayed. Field 4 is always the name CANCELLED in saved strings, so Enum.Parse
        /// turns it back into that status and the replay reports the earlier run as cancelled. A
        /// string with fewer than 13 fields throws, and the error is only logged.
        /// </summary>
        private void CheckPreDownload()
        {
            if (PlayerPrefs.HasKey(PrefPreKey) && PlayerPrefs.GetString(PrefPreKey) != UpdateOver)
            {
                PlayerPrefs.SetString(PrefPreKey, UpdateOver);

                try 
                {
                    string args = PlayerPrefs.GetString(PrefPreKey_args);
                    UnityEngine.Debug.Log("UpdatePot.CheckPreDownload() args:" + args);

                    string[] arr = args.Split('|');
                    PluginUser.onCDNResourceDownloadReport(arr[0], arr[1], arr[2], arr[3], 
                        (DownloadStatusType)Enum.Parse(typeof(DownloadStatusType), arr[4]), arr[5], long.Parse(arr[6]), 
                        (DownloadResourceType)Enum.Parse(typeof(DownloadResourceType), arr[7]), long.Parse(arr[8]), long.Parse(arr[9]), long.Parse(arr[10]), int.Parse(arr[11]), arr[12]);
                } 
                catch (System.Exception e)
                {
                    UnityEngine.Debug.LogError("UpdatePot.CheckPreDownload() => Error!!!  " + e);
                }
            }
        }

        public void ResumeUpdateProgress()
        {
            blockUpdateProgress = false;
        }

        // 中断下载
        public void CancelUpdateProgress()
        {
            // When a download object exists, the report carries its elapsed time and byte counts.
            // Before any download exists, every numeric field is -1.
            if (this.fileDownload != null)
            {
                PluginUser.onCDNResourceDownloadReport(this.downloadId, this.verifiedUrl, this.host, this.iPAddress, 
                    DownloadStatusType.CANCELLED, string.Empty, (long)this.fileDownload.CostTime(), 
                    DownloadResourceType.UNKOWN, (long)this.fileDownload.completeSize, (long)this.fileDownload.totalSize, (long)this.fileDownload.totalSize, 0, this.fileDownload.xKsCache());
            }
            else 
            {
                PluginUser.onCDNResourceDownloadReport(this.downloadId, this.verifiedUrl, this.host, this.iPAddress, 
                    DownloadStatusType.CANCELLED, string.Empty, -1, 
                    DownloadResourceType.UNKOWN, 
                    -1, 
                    -1, 
                    -1, -1, string.Empty);
            }

            // Keeps CheckPreDownload from replaying this run on the next launch, since the cancel
            // has just been reported.
            PlayerPrefs.SetString(PrefPreKey, UpdateOver);
            
            // Stops Updating, including its wait on blockUpdateProgress, then sets Failed and
            // raises OnError.
            AbortUpdate();
            urlVerify = null;
        }

        void Destory() 
        {
            StopAllCoroutines();
        }
        
        // 温馨提示：检查本地版本
        IEnumerator Updating()
        {
            if (state != UpdateState.Failed && state != UpdateState.Finish)
            {
                SetState(UpdateState.Init);
                LoadingPanel.Instance.OnEnterInit();
                yield return StartInit();
            }

            // blockUpdateProgress is raised before verification, so the wait after OnShowTipInfo
            // holds until a listener resumes.
            if (state != UpdateState.Failed && state != UpdateState.Finish)
            {
                blockUpdateProgress = true;  
                SetState(UpdateState.VerifyURL);
                LoadingPanel.Instance.InitPotFinishFunction(this);
                yield return StartVerifyURL();
            }


            // A cleared verifier, or a reply that offers no update, ends here. Finish sets state
            // to Finish, so the download and unzip stages are skipped. OnShowTipInfo below is
            // invoked without a null check, so a handler has to be subscribed whenever an update
            // is offered.
            if (this.urlVerify == null || !this.urlVerify.canUpdate)
            {
                this.Finish();
                urlVerify = null;
            }
            else if (this.urlVerify.canUpdate)
            {
                //回调更新UI
                this.OnShowTipInfo(this,this.urlVerify.packageSize,this.urlVerify.notice);

                // Yields one frame per pass until ResumeUpdateProgress clears the flag.
                // CancelUpdateProgress instead stops this coroutine through AbortUpdate.
                while (blockUpdateProgress)
                {
                    yield return null;
                }
            }

            if (state != UpdateState.Failed && state != UpdateState.Finish)
            {
                SetState(UpdateState.DownloadResZip);
                yield return StartDownloadResZip();
            }

            if (state != UpdateState.Failed && state != UpdateState.Finish)
            {
                SetState(UpdateState.UncompressResZip);
                yield return StartUnCompressResZip();
                //完成更新
                this.Finish();
            }
        }


        /// <summary>
        /// Every stage change restarts Progress at 0, including the switch to Finish or Failed.
        /// </summary>
        private void SetState(UpdateState _state)
        {
            state = _state;
            Progress = 0;
        }

        private void RefreshFinishValue(float current)
        {
            currentFinishValue = current;
        }

        //初始化
        IEnumerator StartInit()
        {
            RefreshFinishValue(0);

            // Created up front, because the unzip stage later looks for the zip in this directory
            // by resZipFileName.
            string downloadPath = Application.persistentDataPath + DownloadConst.DOWNLOAD_DIR;
            if (!Directory.Exists(downloadPath))
            {
                Directory.CreateDirectory(downloadPath);
            }
            
            RefreshFinishValue(1);

            // The id is made here, before any report, so every report of this run shares it.
            GenerateDownloadId();

            yield return null;
        }

        // 生成downloadId
        void GenerateDownloadId()
        {
            string uuid = System.Guid.NewGuid().ToString();
            // Seconds since the Unix epoch as a double, so the text keeps a fractional part and is
            // formatted by the current culture.
            string timestamp = ((System.DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0)).TotalSeconds).ToString(); 

            this.downloadId = this.deviceId + "_" + uuid + "_" + timestamp;
        }

        /// <summary>
        /// Takes the host of downloadServerURL, which is the verify server and not the zip URL, and
        /// stores the first IPv4 (InterNetwork) address that DNS returns for it. A lookup error is
        /// only logged and leaves iPAddress as it was, which is null on a first run.
        /// </summary>
        void GenrateHostIp()
        {
            Uri myUri = new Uri(this.downloadServerURL);
            this.host = myUri.Host;

            try 
            {
                IPHostEntry hostEntry = Dns.GetHostByName(myUri.Host);
                if (hostEntry.AddressList.Length > 0)
                {
                    foreach (IPAddress ipAddress in hostEntry.AddressList)
                    {
                        if (ipAddress.AddressFamily == AddressFamily.InterNetwork)
                        {
                            this.iPAddress = ipAddress.ToString();
                            break;
                        }
                    }              
                }     
            } 
            catch (Exception ex)
            {
                UnityEngine.Debug.Log("UpdatePot => GenrateHostIp()=>" + ex);
            }
        }

        /// <summary>
        /// The base verify address, set on the component before Start; StartVerifyURL appends the
        /// query string to it.
        /// </summary>
        public string downloadServerURL; 


        // 验证资源URL
        IEnumerator StartVerifyURL()
        {
            RefreshFinishValue(0);

            // Android and the Windows editor or player report android. Every other platform, the
            // macOS editor included, reports ios.
            string platform = "ios";
            if (Application.platform == RuntimePlatform.Android)
                platform = "android";
            else if (Application.platform == RuntimePlatform.WindowsEditor)
                platform = "android";
            else if (Application.platform == RuntimePlatform.WindowsPlayer)
                platform = "android";

            string query = 
                "channel=" + this.channel +
                "&loginChannel=" + DeviceUtil.loginChannel +
                "&client_version=" + strLocalClientVersion +
                "&resource_version=" + localResVersion +
                "&os=" + platform +
                "&device=" + this.deviceId +
                "&o_type=json";

            // A base ending in '?' takes the query as it is. Any other base gets '&' first, so it
            // should already hold a '?': for example, '.../check?a=1' becomes
            // '.../check?a=1&channel=…'.
            if (!downloadServerURL.EndsWith("?"))
            {
                query = "&" + query;
            }

            Logger.Log("StartVerifyURL url:" + downloadServerURL + query);

            urlVerify = new URLVerify(downloadServerURL + query);
            urlVerify.Start();

            // TimeOut counts frame time. When it fires, OnFailed sets isFailed and marks the
            // verifier finished, and the break leaves the loop at once.
            while (!urlVerify.isFinish)
            {
                if (urlVerify.TimeOut())
                {
                    urlVerify.OnFailed();
                    break;
                }
                yield return null;
            }

            RefreshFinishValue(1);
           
            // A failure aborts the whole update. The verifier's own message is used over the
            // generic one whenever it has any text.
            if (urlVerify.isFailed)
            {
                AbortUpdate();

                if (urlVerify.errorMessage != string.Empty)
                {
                    ErrorMessage = urlVerify.errorMessage;
                }
                else 
                {
                    ErrorMessage = "更新器获取更新URL出错，中断更新!";
                }

                UnityEngine.Debug.Log(ErrorMessage);
            }
            else 
            {
                //服务器返回的完整URL
                verifiedUrl = urlVerify.URL;
                //包名称 作为存储目录
                resZipFileName = verifiedUrl.Substring(verifiedUrl.LastIndexOf("/") + 1);
            }

            // Resolves the host and IP used by the reports that follow.
            GenrateHostIp();
        }
        //下载资源包
        IEnumerator StartDownloadResZip()
        {
            // Progress restarts at 0, and a one-second pause comes before the download.
            Progress = 0;
            yield return new WaitForSeconds(1);
            RefreshFinishValue(0);

            fileDownload = new FileDownload(verifiedUrl);
            fileDownload.Start();

            // Saved before the first download frame, so a crash or kill mid-download still leaves
            // a report for the next launch. The stored status is CANCELLED whatever the key's
            // value.
            PlayerPrefs.SetString(PrefPreKey, "start");             
            PlayerPrefs.SetString(PrefPreKey_args, this.downloadId + "|" + 
                this.verifiedUrl + "|" + 
                this.host + "|" + 
                this.iPAddress + "|" + 
                DownloadStatusType.CANCELLED + "|" + 
                "" + "|" + 
                (long)this.fileDownload.CostTime() + "|" + 
                DownloadResourceType.UNKOWN + "|" + 
                (long)this.fileDownload.completeSize + "|" + 
                (long)this.fileDownload.totalSize + "|" + 
                (long)this.fileDownload.totalSize + "|" + 
                0 + "|" + 
                this.fileDownload.xKsCache());

            // Starts at 1, so the first frame with new bytes reports at once. After that, a report
            // needs at least one second of frame time and a size different from the previous
            // frame's. With 16 ms frames, the next report after st is reset to 0 comes about 63
            // frames later.
            float st = 1f;

            while (!fileDownload.isFinish)
            {
                Progress = fileDownload.Progress;
                DownloadSpeed = fileDownload.downloadSpeed;
                DownloadFileAllSize = fileDownload.totalSize;

                st += Time.deltaTime;

                if (st >= 1 && DownloadCompleteSize != fileDownload.completeSize)
                {
                    st = 0;

                    // 经常调用downloading也没问题
                    PluginUser.onCDNResourceDownloadReport(this.downloadId, this.verifiedUrl, this.host, this.iPAddress, 
                        DownloadStatusType.DOWNLOADING, string.Empty, (long)this.fileDownload.CostTime(), 
                        DownloadResourceType.UNKOWN, (long)this.fileDownload.completeSize, (long)this.fileDownload.totalSize, 
                        (long)this.fileDownload.totalSize, 0, this.fileDownload.xKsCache());

                    PlayerPrefs.SetString(PrefPreKey, "downloading");             
                    PlayerPrefs.SetString(PrefPreKey_args, this.downloadId + "|" + 
                        this.verifiedUrl + "|" + 
                        this.host + "|" + 
                        this.iPAddress + "|" + 
                        DownloadStatusType.CANCELLED + "|" + 
                        "" + "|" + 
                        (long)this.fileDownload.CostTime() + "|" + 
                        DownloadResourceType.UNKOWN + "|" + 
                        (long)this.fileDownload.completeSize + "|" + 
                        (long)this.fileDownload.totalSize + "|" + 
                        (long)this.fileDownload.totalSize + "|" + 
                        0 + "|" + 
                        this.fileDownload.xKsCache());
                }

                // Updated after the check, so the comparison above is against the size seen on the
                // previous frame.
                DownloadCompleteSize = fileDownload.completeSize;


                // A stalled download is reported as FAILED with its error status, told to time
                // out, saved as timeOut, and the loop is left. The errorStatus check below then
                // decides the outcome.
                if(fileDownload.TimeOut()) 
                {
                    PluginUser.onCDNResourceDownloadReport(this.downloadId, this.verifiedUrl, this.host, this.iPAddress, 
                        DownloadStatusType.FAILED, fileDownload.errorStatus.ToString(), (long)this.fileDownload.CostTime(), 
                        DownloadResourceType.UNKOWN, (long)this.fileDownload.completeSize, (long)this.fileDownload.totalSize, (long)this.fileDownload.totalSize, 0, this.fileDownload.xKsCache());

                    fileDownload.OnTimeOut();

                    PlayerPrefs.SetString(PrefPreKey, "timeOut");             
                    PlayerPrefs.SetString(PrefPreKey_args, this.downloadId + "|" + 
                        this.verifiedUrl + "|" + 
                        this.host + "|" + 
                        this.iPAddress + "|" + 
                        DownloadStatusType.CANCELLED + "|" + 
                        "" + "|" + 
                        (long)this.fileDownload.CostTime() + "|" + 
                        DownloadResourceType.UNKOWN + "|" + 
                        (long)this.fileDownload.completeSize + "|" + 
                        (long)this.fileDownload.totalSize + "|" + 
                        (long)this.fileDownload.totalSize + "|" + 
                        0 + "|" + 
                        this.fileDownload.xKsCache());

                    break;
                }
                yield return null;
            }

            // Set to 1 whatever the outcome.
            Progress = 1;

            // Any error status other than None fails the update; otherwise a FINISHED report is
            // sent.
            if (fileDownload.errorStatus != AsyHttpDownload.ErrorStatus.None) 
            {
                PluginUser.onCDNResourceDownloadReport(this.downloadId, this.verifiedUrl, this.host, this.iPAddress, 
                    DownloadStatusType.FAILED, fileDownload.errorStatus.ToString(), (long)this.fileDownload.CostTime(), 
                    DownloadResourceType.UNKOWN, (long)this.fileDownload.completeSize, (long)this.fileDownload.totalSize, (long)this.fileDownload.totalSize, 0, this.fileDownload.xKsCache());

                PlayerPrefs.SetString(PrefPreKey, "error");             
                PlayerPrefs.SetString(PrefPreKey_args, this.downloadId + "|" + 
                    this.verifiedUrl + "|" + 
                    this.host + "|" + 
                    this.iPAddress + "|" + 
                    DownloadStatusType.CANCELLED + "|" + 
                    "" + "|" + 
                    (long)this.fileDownload.CostTime() + "|" + 
                    DownloadResourceType.UNKOWN + "|" + 
                    (long)this.fileDownload.completeSize + "|" + 
                    (long)this.fileDownload.totalSize + "|" + 
                    (long)this.fileDownload.totalSize + "|" + 
                    0 + "|" + 
                    this.fileDownload.xKsCache());

                AbortUpdate();
                ErrorMessage = "更新器下载资源文件出错，中断更新!";

            }
            else 
            {
                PluginUser.onCDNResourceDownloadReport(this.downloadId, this.verifiedUrl, this.host, this.iPAddress, 
                    DownloadStatusType.FINISHED, string.Empty, (long)this.fileDownload.CostTime(), 
                    DownloadResourceType.UNKOWN, (long)this.fileDownload.completeSize, (long)this.fileDownload.totalSize, (long)this.fileDownload.totalSize, 0, this.fileDownload.xKsCache());
            }

            // Settled downloads are marked over, so the next launch does not replay them.
            PlayerPrefs.SetString(PrefPreKey, UpdateOver);

            RefreshFinishValue(1);
        }

        //解压资源包
        IEnumerator StartUnCompressResZip()
        {
            yield return new WaitForSeconds(1);
            string zipFilePath = Application.persistentDataPath + DownloadConst.DOWNLOAD_DIR + resZipFileName;
            string targetDir = Application.persistentDataPath + DownloadConst.UPDATE_DIR;
            if (!Directory.Exists(targetDir))
            {
                Directory.CreateDirectory(targetDir);
            }
            
            // If the zip is missing, unpacking is skipped silently and Updating still calls
            // Finish.
            if(File.Exists(zipFilePath))
            {
                yield return ZipUtil.UnZip(this,zipFilePath, targetDir);
            }
            yield return null;
        }
        
        /// <summary>
        /// Sets state to Finish, which puts Progress back to 0, and raises OnFinish if anyone
        /// listens.
        /// </summary>
        private void Finish()
        {
            SetState(UpdateState.Finish);

            if (OnFinish != null)
            {
                OnFinish(this);
            }
        }
        /// <summary>
        /// Stops every coroutine on this component, aborts the verifier and any download, and drops
        /// the download object. It then sets Failed and raises OnError.
        /// </summary>
        private void AbortUpdate()
        {
            StopAllCoroutines();

            if (urlVerify != null) 
            {
                urlVerify.Abort();
            }

            if (fileDownload != null) 
            {
                fileDownload.Abort();
                fileDownload = null;
            }

            SetState(UpdateState.Failed);

            if (OnError != null)
            {
                OnError(this);
            }
        }
    }
}
