/*
 * Asks the update server whether new resources exist and parses its JSON reply into public fields
 * that UpdatePot polls. Start runs StartVerify on a new thread, which sends an asynchronous GET.
 * The response callback reads the body in 1024-byte chunks, and OnFinish parses it when the stream
 * reports its end. On success, URL is replaced by the server's url field, canUpdate, packageSize
 * and notice are filled, and the static serverDic is rebuilt. isFinish goes true on success,
 * failure or Abort, and isFailed marks failure, so callers check both after waiting.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.IO;
using glacier.Http;
using glacier.Download;
using LitJson;

namespace glacier.Http
{
    public class URLVerify
    {
        private Thread thread;
        public string URL;
        public bool isFinish;
        public bool isFailed;
        private HttpWebRequest httpRequest = null;
        private HttpWebResponse httpResponse = null;
        private WaitHandle waitHandle;
        private RegisteredWaitHandle regWaitHandle;


        /// <summary>
        /// Scratch buffer for each 1024-byte read. offset counts the bytes already copied into
        /// reponseContent.
        /// </summary>
        public byte[] byteBuffer;
        private byte[] reponseContent;
        private int offset = 0;
        public string errorMessage = string.Empty;
        public bool canUpdate = false;
        public int packageSize = 0;
        public string notice = null;


        /// <summary>
        /// Static, so it is shared by every instance and rebuilt on each successful parse.
        /// </summary>
        public static Dictionary<string, ServerOneRecord> serverDic = new Dictionary<string, ServerOneRecord>();
        public static bool isCanVistorLogin = false;

        /// <summary>
        /// Frame time summed by TimeOut.
        /// </summary>
        private float checkTime = 0;

        public URLVerify(string url)
        {
            this.URL = url;
            isFinish = false;
        }

        /// <summary>
        /// TIMEOUT_URLVERIFY is in milliseconds and integral, because it is also assigned to
        /// request.Timeout, so the division truncates: 10000 gives 10 s and 2500 gives 2 s. The
        /// count restarts after it fires.
        /// </summary>
        public bool TimeOut()
        {
            checkTime += Time.deltaTime;
            if (checkTime > (DownloadConst.TIMEOUT_URLVERIFY / 1000))
            {
                checkTime = 0;
                return true;
            }
            return false;
        }

        /// <summary>
        /// A call while a thread is already held starts nothing new.
        /// </summary>
        public void Start()
        {
            if (thread == null)
            {
                thread = new Thread(StartVerify);
                thread.Start();
            }
        }

        /// <summary>
        /// BeginGetResponse does not apply request.Timeout to the asynchronous wait, so
        /// RegisterTimeOut watches the result's wait handle with the same limit. Any error while
        /// creating the request fails the verify.
        /// </summary>
        private void StartVerify()
        {
            UnityEngine.Debug.Log("StartVerify:" + URL);
            try
            {
                byteBuffer = new byte[1024];
                offset = 0;
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(URL);
                // Kept from the start, so a timeout before any reply aborts this request.
                httpRequest = request;
                request.Method = "GET";
                request.KeepAlive = false;
                request.Timeout = DownloadConst.TIMEOUT_URLVERIFY;
                IAsyncResult asyncResult = request.BeginGetResponse(new AsyncCallback(OnResponseCallback), request);
                RegisterTimeOut(asyncResult.AsyncWaitHandle);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.Log("URLVerify Error:" + e.ToString());
                OnFailed();
            }
        }

        /// <summary>
        /// The timeout watch is dropped first, so it cannot fail a reply that has already arrived.
        /// EndGetResponse throws on an error status, which lands in the catch. A success code other
        /// than 200 OK closes the response and fails.
        /// </summary>
        private void OnResponseCallback(IAsyncResult result)
        {
            try
            {
                UnRegisterTimeOut();
                httpRequest = result.AsyncState as HttpWebRequest;
                httpResponse = httpRequest.EndGetResponse(result) as HttpWebResponse;
                // A reply without a content length (-1) starts empty and grows as it is read.
                reponseContent = new byte[Math.Max(httpResponse.ContentLength, 0)];

                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    ReadStream(new AsyncCallback(OnReadStreamCallBack));
                }
                else
                {
                    httpResponse.Close();
                    OnFailed();
                }
            }
            catch (Exception e)
            {
                UnityEngine.Debug.Log("OnResponseCallback error:" + e.ToString());
                OnFailed();
            }
        }

        /// <summary>
        /// 校验完成
        /// </summary>
        public void OnFinish()
        {
            thread.Abort();
            thread = null;
            if (httpRequest != null)
            {
                httpRequest.Abort();
                httpRequest = null;
            }
            if (httpResponse != null)
            {
                httpResponse.Close();
            }

            // An empty body is only logged; isFinish is still set and canUpdate stays false.
            if (reponseContent.Length > 0)
            {
                string content = Encoding.UTF8.GetString(reponseContent);

                JsonData contentData = JsonMapper.ToObject(content);


                JsonData jsonData = JsonMapper.ToObject(contentData.ToJson());
                int errorCode = Convert.ToInt32(jsonData["errorCode"].ToString());

                JsonData listarrays = JsonMapper.ToObject((jsonData["list"]["fields"]).ToJson());

                if (listarrays == null)
                {
                    Debug.Log("json array is null");
                }
                for (int i = 0; i < listarrays.Count; i++)
                {
                    JsonData js = JsonMapper.ToObject(new JsonReader(listarrays[i].ToJson()));
                    String name = js["name"].ToString();
                    String type = js["type"].ToString();
                    String value = js["value"].ToString();


                    if (name.Equals("url"))
                    {
                        URL = value;
                    }
                    else if (name.Equals("type"))
                    {
                        if (value.Equals("2"))
                        {
                            canUpdate = true;
                        }
                    }
                    else if (name.Equals("len"))
                    {
                        this.packageSize = System.Convert.ToInt32(value);
                    }
                    else if (name.Equals("notice"))
                    {
                        this.notice = value;
                    }
                }
                JsonData serverList = JsonMapper.ToObject((jsonData["serverList"]).ToJson());
                FillServerList(serverList);

                if (errorCode == 0)
                {

                }
                else
                {

                    Debug.Log("errorMessage code：" + errorCode);
                }

            }
            else
            {
                Debug.Log("更新器获取的内容为空");
            }

            isFinish = true;
        }

        /// <summary>
        /// Rebuilds serverDic from the serverList array, keyed by the id re-formatted from its
        /// integer value; formal is always "0". Two entries with the same id make Add throw, which
        /// fails the whole verify.
        /// </summary>
        private static void FillServerList(JsonData serverList)
        {
            serverDic.Clear();
            bool isCenterCheckServer = GetIsCheckServer();
            for (int i = 0; i < serverList.Count; i++)
            {
                JsonData js = JsonMapper.ToObject(new JsonReader(serverList[i].ToJson()));
               
                String http = js["host"].ToString();
                String name = js["name"].ToString();
                
                int id = Convert.ToInt32(js["id"].ToString());
                String notice = js["notice"].ToString();
                bool newer= js["newer"].ToString()=="true"?true:false ;
                bool test = js["test"].ToString()== "true" ? true : false;
                URLVerify.ServerOneRecord record = new URLVerify.ServerOneRecord();
                record.id = id + string.Empty;
                record.name = name;
                record.http = http;
                record.formal = "0";
                record.notice = notice;
                serverDic.Add(record.id, record);
                // GetIsCheckServer returns true, so every entry is kept; if it returned false,
                // only the first would be kept.
                if (!isCenterCheckServer)
                {
                    break;
                }
            }
        }


        private static  bool GetIsCheckServer()
        {
            bool isCenterCheckServer = true;

            return isCenterCheckServer;
        }



        /// <summary>
        /// Ends the worker thread, nulls URL and sets isFinish, so frame-polling loops stop
        /// waiting.
        /// </summary>
        public void Abort()
        {
            if (thread != null)
            {
                thread.Abort();
                thread = null;
            }
            
            URL = null;
            isFinish = true;
        }

        /// <summary>
        /// A one-shot wait on the response handle. If the handle is not signalled within
        /// TIMEOUT_URLVERIFY milliseconds, OnTimeoutCallback runs on a pool thread with timeOut set
        /// to true.
        /// </summary>
        private void RegisterTimeOut(WaitHandle handle)
        {
            waitHandle = handle;
            regWaitHandle = ThreadPool.RegisterWaitForSingleObject(handle, OnTimeoutCallback, httpRequest, DownloadConst.TIMEOUT_URLVERIFY, true);
        }

        private void OnTimeoutCallback(System.Object state, Boolean timeOut)
        {
            if (timeOut)
            {
                OnFailed();
            }
        }

        /// <summary>
        /// Both handles are cleared, so a second call does nothing.
        /// </summary>
        private void UnRegisterTimeOut()
        {
            if (regWaitHandle != null && waitHandle != null)
            {
                regWaitHandle.Unregister(waitHandle);
                regWaitHandle = null;
                waitHandle = null;
            }
        }

        /// <summary>
        /// Reads at most 1024 bytes and passes this instance as the async state.
        /// </summary>
        private void ReadStream(AsyncCallback callback)
        {
            httpResponse.GetResponseStream().BeginRead(byteBuffer, 0, 1024, callback, this);
        }

        /// <summary>
        /// Grows the array when the body outgrows its starting size. With no content length it
        /// starts at 0, a 1024-byte read resizes it to 1024, and a further 300 bytes resize it to
        /// 1324. A zero-byte read means the stream has ended and hands over to OnFinish; any other
        /// read queues the next one.
        /// </summary>
        private void OnReadStreamCallBack(IAsyncResult result)
        {
            try
            {
                URLVerify verifyReq = result.AsyncState as URLVerify;
                int readCount = verifyReq.httpResponse.GetResponseStream().EndRead(result);
                if (readCount > 0)
                {
                    if (offset + readCount > reponseContent.Length)
                    {
                        Array.Resize(ref reponseContent, offset + readCount);
                    }
                    Array.Copy(verifyReq.byteBuffer, 0, reponseContent, offset, readCount);
                    offset += readCount;
                }
                    
                else
                {
                    OnFinish();
                    return;
                }
                ReadStream(new AsyncCallback(OnReadStreamCallBack));
            }
            catch (Exception e)
            {
                // A read error, or a reply that OnFinish cannot read, fails the verify.
                UnityEngine.Debug.Log("OnReadStreamCallBack error:" + e.ToString());
                OnFailed();
            }
        }

        /// <summary>
        /// 校验失败
        /// </summary>
        public void OnFailed()
        {
            isFailed = true;
            Abort();

            if (httpRequest != null)
            {
                httpRequest.Abort();
                httpRequest = null;
            }
            if (httpResponse != null)
            {
                httpResponse.Close();
            }
        }
        /// <summary>
        /// One server entry from serverList, with every value kept as text.
        /// </summary>
        public class ServerOneRecord
        {
            public string id;
            public string name;
            public string http;
            public string formal;
            public string notice;
        }
    }
}
