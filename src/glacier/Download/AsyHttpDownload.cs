/*
 * Downloads one URL into a temp file that can resume after a failure, driven entirely by
 * callbacks. Start opens a DownloadContent and sends a request that carries the saved
 * Last-Modified stamp. A 200 reply restarts the file from scratch, and a 304 reply leads to a
 * Range request from the saved length. Either success feeds a chain of 1024-byte asynchronous
 * reads that append to the file until the stream ends. Sizes, Progress and isFinish are shared
 * fields that the caller reads through notifyCallback, while OnFailed tears down the content and
 * request on any error, timeout or Abort and reports through notifyErrorCallback.
 */
using UnityEngine;
using System.Net;
using System;
using System.Threading;
using glacier.Http;

namespace glacier.Download
{
	public class AsyHttpDownload
	{
        /// <summary>
        /// Reason stored in errorStatus when OnFailed ends the download; None means it has not
        /// failed.
        /// </summary>
        public enum ErrorStatus
        {
            None,
            Cancel,     //取消
            TimeOut,    //超时
            NoResponse, //URI对应的资源不存在
            Abort,      //终止
        }
        string URL;
		string fileName;

		HttpWebRequest httpRequest = null;
		WaitHandle waitHandle = null;
		RegisteredWaitHandle regWaitHandle = null;
		
		/// <summary>
		/// Milliseconds the thread-pool wait allows for a reply to arrive before OnTimeoutCallback
		/// fails the download.
		/// </summary>
		const int TIMEOUT_TIME = 10000;
		/// <summary>
		/// Temp file and reply for the current attempt; OnFailed and OnDownloadFinish set it to
		/// null, which is how Abort tells that a download has already ended.
		/// </summary>
		DownloadContent content;

		Action<AsyHttpDownload> notifyCallback = null;
        Action<AsyHttpDownload> notifyErrorCallback = null;

        /// <summary>
        /// Value of the x-ks-cache reply header from the first request; it stays empty if the
        /// header is absent.
        /// </summary>
        public string xKsCache = string.Empty;
        public ErrorStatus errorStatus;
        public bool isFinish;
        public long allDownloadSize;            //整个文件的大小
        public long curCompleteSize;                 //当前已经下载的大小

        /// <summary>
        /// Seconds since data last arrived; TimeOut adds to it, and each read and each resumed
        /// reply reset it to 0.
        /// </summary>
        float checkTime;

        public AsyHttpDownload(string url)
        {
            this.URL = url;
        }

        public float Progress
        {
            get;
            set;
        }

		/// <summary>
		/// Resets the per-attempt state and sends the first request; notify runs after every chunk
		/// and once more at the end, and notifyError runs on failure.
		/// </summary>
		public void Start(string _fileName,Action<AsyHttpDownload> notify, Action<AsyHttpDownload> notifyError)
		{
            fileName = _fileName;
            isFinish = false;
            errorStatus = ErrorStatus.None;
            notifyCallback = notify;
            notifyErrorCallback = notifyError;
            curCompleteSize = 0;

            content = new DownloadContent(fileName);
           
            Debug.Log("AsyHttpDownload send url:" + URL);
            httpRequest = WebRequest.Create(URL) as HttpWebRequest;
            httpRequest.Timeout = TIMEOUT_TIME;
            httpRequest.KeepAlive = false;
            // A stamp saved by an earlier failed attempt lets the server answer 304 when the file
            // is unchanged, which leads to resuming instead of restarting.
            httpRequest.IfModifiedSince = content.lastModifiedTime;
            IAsyncResult asyncResult = httpRequest.BeginGetResponse(new AsyncCallback(OnResponseCallback), httpRequest);
            // The wait handle signals when the reply arrives; if that does not happen within
            // TIMEOUT_TIME, the registered wait fails the download.
            RegisterTimeOut(asyncResult.AsyncWaitHandle);
		}

		void OnResponseCallback(IAsyncResult result)
		{
            // The reply has arrived, so the pending timeout wait is cancelled before anything else
            // runs.
            UnRegisterTimeOut();
			var request = result.AsyncState as HttpWebRequest;
            var  response = request.BetterEndGetResponse(result) as HttpWebResponse;
            //清单方式，需要拿到x-ks-cache
            foreach (string key in response.Headers.Keys)
            {
                if(key == "x-ks-cache")
                {
                    xKsCache = response.Headers["x-ks-cache"];
                    break;
                }
            }

			Debug.Log ("AsyHttpDownload 下载文件第一次请求回复，statusCode:" + response.StatusCode);
			// 200 means the whole file follows, 304 means the stamp matches so the partial data on
			// disk is still valid, and any other status fails the download.
			if(response.StatusCode == HttpStatusCode.OK)
			{
				content.webResponse = response;
                // The whole file comes again, so what an earlier attempt left goes.
                content.fileStream.SetLength(0);
                allDownloadSize = content.webResponse.ContentLength;
				ReadStream(OnReadStreamCallBack);
				Debug.Log("AsyHttpDownload 获取全部文件内容，开始读取:" + allDownloadSize);
			}else if(response.StatusCode == HttpStatusCode.NotModified)
			{
                //需要发起断点续传请求
                if (httpRequest != null)
                {
                    // The first request is dropped before PartialDownload replaces httpRequest
                    // with a Range request.
                    httpRequest.Abort();
                    httpRequest = null;
                }
                PartialDownload();
                Debug.Log("AsyHttpDownload 断点续传文件读取");
            }
            else
			{
				response.Close();
				OnFailed(ErrorStatus.NoResponse);
            }
		}

        void ReadStream(AsyncCallback callback)
		{
            // Reads at most BYTE_BUFFER_SIZE bytes into the shared buffer; the callback gets the
            // content back through AsyncState.
            content.webResponse.GetResponseStream().BeginRead(content.byteBuffer, 0, DownloadContent.BYTE_BUFFER_SIZE, callback, content);
		}

		void OnReadStreamCallBack(IAsyncResult result)
		{
			var readContent = result.AsyncState as DownloadContent;
			int count;
			try
			{
				count = readContent.webResponse.GetResponseStream().EndRead(result);
			}
			catch (Exception e)
			{
				// Abort or a timeout closes the response under a pending read, and has failed the
				// download already; any other read error fails it here.
				Debug.Log("AsyHttpDownload read error:" + e.Message);
				if (readContent.state == DownloadContent.DownloadState.Downloading)
				{
					OnFailed(ErrorStatus.NoResponse);
				}
				return;
			}
			// A read of 0 bytes marks the end of the stream. For example, with allDownloadSize
			// 4096, the first 1024-byte chunk sets Progress to 0.25.
			if(count > 0)
			{
				// Flushing each chunk keeps the file on disk in step with curCompleteSize, and a
				// later attempt resumes from that file's length.
				readContent.fileStream.Write(readContent.byteBuffer, 0, count);
				readContent.fileStream.Flush();
                curCompleteSize += count;
                // allDownloadSize comes from ContentLength, which is -1 when unknown; Progress
                // stays 0 then.
                Progress = allDownloadSize > 0 ? (float)curCompleteSize / allDownloadSize : 0;
                notifyCallback(this);
                checkTime = 0;
            }else{
                // OnDownloadFinish sets isFinish before the final notification, so the listener
                // sees the end.
                OnDownloadFinish();
                notifyCallback(this);
                return;
            }

            // Each completed read starts the next one, so only one read is pending at a time.
            ReadStream(OnReadStreamCallBack);
		}

        /// <summary>
        /// Runs on a thread-pool thread; timeOut is false when the handle signalled in time, and
        /// then nothing needs doing.
        /// </summary>
        void OnTimeoutCallback(object state, bool timeOut)
		{
			if(timeOut)
			{
				OnFailed(ErrorStatus.TimeOut);
			}
		}

        void OnDownloadFinish()
        {
            Debug.Log("文件下载完毕！！");
            // Finish must be set before Close, so that the temp file is renamed to its final name
            // instead of getting a stamp.
            content.state = DownloadContent.DownloadState.Finish;
            content.Close();
            content = null;

            httpRequest.Abort();
            httpRequest = null;

            isFinish = true;
            
		}

		/// <summary>
		/// Marking the content Failed before Close makes it save the Last-Modified stamp after the
		/// data, and the next attempt reads that stamp to resume. isFinish is set first, and the
		/// error callback comes last, after cleanup.
		/// </summary>
		void OnFailed(ErrorStatus status)
		{
            Debug.Log("AsyHttpDownload error:" + status);
            isFinish = true;
            if (content != null)
			{
				content.state = DownloadContent.DownloadState.Failed;
				content.Close();
                content = null;
			}
            if (httpRequest != null)
			{
				httpRequest.Abort();
				httpRequest = null;
			}
            errorStatus = status;
			if(notifyErrorCallback != null)
			{
				notifyErrorCallback(this);
			}
        }

		void RegisterTimeOut(WaitHandle handle)
		{
			waitHandle = handle;
			// Runs at most once; the request is passed as state, but OnTimeoutCallback does not
			// read it.
			regWaitHandle = ThreadPool.RegisterWaitForSingleObject(handle, OnTimeoutCallback, httpRequest, TIMEOUT_TIME,true);
		}

		void UnRegisterTimeOut()
		{
			// Both handles are cleared, so a second call, or a call with nothing registered, does
			// nothing.
			if(regWaitHandle != null && waitHandle != null)
			{
				regWaitHandle.Unregister(waitHandle);
				regWaitHandle = null;
				waitHandle = null;
			}
		}

		//发起断点续传请求
        void PartialDownload()
		{
            httpRequest = WebRequest.Create(URL) as HttpWebRequest;
            Debug.Log("PartialDownload url:" + URL);
            httpRequest.Timeout = TIMEOUT_TIME;
            httpRequest.KeepAlive = false;
			// Asks only for the bytes after what the temp file already holds, which the reply
			// check below expects as a 206.
			httpRequest.AddRange((int)content.lastTimeFinishLength);
			IAsyncResult asyncResult = httpRequest.BeginGetResponse(OnPartialDownloadResponseCallback, httpRequest);
			RegisterTimeOut( asyncResult.AsyncWaitHandle );
			Debug.Log("AsyHttpDownload 发起断点续传请求,上一次完成的包大小:" + content.lastTimeFinishLength);
			
		}

		void OnPartialDownloadResponseCallback(IAsyncResult result)
		{
            UnRegisterTimeOut();
			var request = result.AsyncState as HttpWebRequest;
            var response = request.BetterEndGetResponse(result) as HttpWebResponse;
            // Sizes resume from the local length plus the remaining ContentLength. For example,
            // 1024 bytes kept and 3072 remaining give allDownloadSize 4096, so the first new
            // 1024-byte chunk reports 0.5 rather than 0.33.
            if(response.StatusCode == HttpStatusCode.PartialContent)
			{
				content.webResponse = response;
                //随着断线的不断重发，content.webResponse.ContentLength会越变越小
                //所以需要特殊处理
                curCompleteSize = content.lastTimeFinishLength;
                allDownloadSize = content.lastTimeFinishLength + content.webResponse.ContentLength;
        
                Debug.Log("AsyHttpDownload 断点续传回复还需要下载的大小:" + content.webResponse.ContentLength);
				ReadStream(OnReadStreamCallBack);
                checkTime = 0;
            }else{
				response.Close();
				OnFailed(ErrorStatus.NoResponse);
			}
            Debug.Log("AsyHttpDownload 断点续传回复，statusCode:" + response.StatusCode);
        }

        public void Abort()
        {
            // Only a download still in progress is failed; after finishing or failing, content is
            // null and the call does nothing.
            if (content != null && content.state == DownloadContent.DownloadState.Downloading)
            {
                OnFailed(ErrorStatus.Abort);
            }
        }

        /// <summary>
        /// Polled per frame: it sums Time.deltaTime and returns true once more than 10 seconds pass
        /// without data, then restarts the count so it can report again after another 10.
        /// </summary>
        public bool TimeOut()
        {
            checkTime += Time.deltaTime;
            if(checkTime > 10)
            {
                checkTime = 0;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Lets the caller fail the download with TimeOut, for instance once TimeOut has returned
        /// true.
        /// </summary>
        public void OnTimeOut()
        {
            OnFailed(ErrorStatus.TimeOut);
        }
    }
}
