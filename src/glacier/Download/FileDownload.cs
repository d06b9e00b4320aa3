/*
 * Runs one download of a URL whose last path segment names the local file, creating a new
 * AsyHttpDownload on each Start. Start resets the counters and starts that download. Its callbacks
 * copy sizes into completeSize, totalSize and Progress, estimate downloadSpeed between
 * notifications, and mirror isFinish and errorStatus. TimeOut, OnTimeOut and Abort pass straight
 * to the current AsyHttpDownload, and TimeOut needs Start to have been called first.
 */
using UnityEngine;
using System.Security.Cryptography;
using System;

namespace glacier.Download
{
	public class FileDownload
	{
        string URL;
        string downloadFileName;

        public AsyHttpDownload asyDownload;
        public bool isFinish;
        public float completeSize;   //当前已经下载的大小
        public float totalSize;      //文件大小
        public float lastCompleteSize;   //最后一次的下载进度
        public int downloadSpeed = 0;    //下载速度,K/s
        long startTime;
        long curTime;
        public AsyHttpDownload.ErrorStatus errorStatus;

        public FileDownload(string url)
        {
            URL = url;
            // Takes everything after the last '/', so a URL ending in a/b/c.bin saves as c.bin;
            // with no '/', the whole string is used.
            downloadFileName = url.Substring(url.LastIndexOf("/") + 1);
            Debug.Log("FileDownload file:" + downloadFileName + "," + url);
        }

        public string xKsCache()
        {
            if(asyDownload != null)
            {
                return asyDownload.xKsCache;
            }

            return String.Empty;
        }

        public float Progress
        {
            get;
            set;
        }

        public float CostTime()
        {
            // Elapsed time since Start, in whatever units TimeUtil.ConvertDateTimeToLong returns.
            return TimeUtil.ConvertDateTimeToLong(DateTime.Now) - startTime;
        }

        //对同一个文件发起下载
        public void Start()
        {
            totalSize = 0;
            completeSize = 0;
            // A restart takes its first speed sample afresh.
            curTime = 0;
            lastCompleteSize = 0;
            startTime = TimeUtil.ConvertDateTimeToLong(DateTime.Now);
            UpdateState();
            Download(downloadFileName);
        }

        void Download(string fileName)
        {
            asyDownload = new AsyHttpDownload(URL);
            asyDownload.Start(fileName,OnNotyfyCallback,OnNotifyErrorCallback);
        }

        public bool TimeOut()
        {
            return asyDownload.TimeOut();
        }

        public void OnTimeOut()
        {
            if (asyDownload != null)
            {
                asyDownload.OnTimeOut();
            }
        }

        void OnNotyfyCallback(AsyHttpDownload ahd)
        {
            completeSize = ahd.curCompleteSize;
            totalSize = ahd.allDownloadSize;
            Progress = totalSize > 0 ? completeSize / totalSize : 0;

            //更新下载速度
            if (curTime <= 0.1)
            {
                curTime = TimeUtil.ConvertDateTimeToLong(DateTime.Now);
                Debug.Log("curTime:" + curTime);
                lastCompleteSize = completeSize;
            }
            else
            {
                float timeDelta = TimeUtil.ConvertDateTimeToLong(DateTime.Now) - curTime;
                timeDelta = timeDelta / TimeSpan.TicksPerSecond;
                downloadSpeed = (int)((completeSize - lastCompleteSize) / timeDelta);
                // A negative speed is reported as 0.
                if (downloadSpeed < 0)
                {
                    downloadSpeed = 0;
                }
                lastCompleteSize = completeSize;
                curTime = TimeUtil.ConvertDateTimeToLong(DateTime.Now);
            }

            UpdateState();
        }

        void OnNotifyErrorCallback(AsyHttpDownload ahd)
        {
            // A failure counts as finished; errorStatus tells it apart from success.
            isFinish = true;
            errorStatus = ahd.errorStatus;
		}

        void UpdateState()
		{
            // Stays false until an AsyHttpDownload exists and reports that it has finished.
            isFinish = asyDownload != null && asyDownload.isFinish;
		}

        public void Abort()
        {
            if (asyDownload != null)
            {
                asyDownload.Abort();
            }
		}
	}
}
