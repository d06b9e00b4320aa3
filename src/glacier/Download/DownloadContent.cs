/*
 * Owns the temp file for one download attempt and the reply being read into it. The temp file
 * holds the downloaded bytes and, after a failed attempt, a 32-byte Last-Modified stamp after
 * them. On opening, the stamp is read back and the write position is set to where it starts, so
 * new data overwrites it. Close saves a fresh stamp when state is Failed, or renames the temp file
 * to its final name when state is Finish, so callers must set state before calling Close.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using UnityEngine;

namespace glacier.Download
{
	public class DownloadContent
	{
        public enum DownloadState
        {
            Downloading,
            Finish,
            Failed,
        }
        public DownloadState state;
		public HttpWebResponse webResponse = null;
		public byte[] byteBuffer;
		public const int BYTE_BUFFER_SIZE = 1024;
		public FileStream fileStream= null;
        public DateTime lastModifiedTime;
        /// <summary>
        /// Excludes the stamp, and gives the start of the Range for a resumed request.
        /// </summary>
        public long lastTimeFinishLength; //上一次下载完成的字节

		private string downloadFileName;
		private string tempFileName;
		/// <summary>
		/// Width of the stamp: the ticks are written as 32 zero-padded decimal digits, which is
		/// room for any long value.
		/// </summary>
		const int FILE_LAST_MODIFIED_SIZE = 32;

        string downloadDirectoryPath;

		public DownloadContent(string fileName)
		{
            downloadFileName = fileName;
			tempFileName  = downloadFileName + DownloadConst.TEMPFILE_EXTENSION_NAME;
            state = DownloadState.Downloading;
			byteBuffer = new byte[BYTE_BUFFER_SIZE];
            downloadDirectoryPath = Application.persistentDataPath + DownloadConst.DOWNLOAD_DIR;
            Debug.Log("下载文件路径:" + downloadDirectoryPath);
			OpenFile () ;
		}

		void OpenFile()
		{
			string path = downloadDirectoryPath + tempFileName;
			// No temp file means a fresh start: a MinValue stamp and nothing to resume.
			if(! File.Exists(path))
			{
				//没有文件内容，则重头开始下载
				fileStream = new FileStream(path, FileMode.OpenOrCreate , FileAccess.ReadWrite);
				lastModifiedTime = DateTime.MinValue;
                lastTimeFinishLength = 0;
            }else{
				//找到上一次下载的内容,打开文件
				fileStream = new FileStream(path, FileMode.Open , FileAccess.ReadWrite);
				//找回上次下载的最后修改时间
                //保存到最后32个字节的时间戳，要用long而不是datetime
                lastTimeFinishLength = fileStream.Length;
				// A file no longer than the stamp cannot hold both data and a stamp, so it is
				// treated as empty.
				if(lastTimeFinishLength > FILE_LAST_MODIFIED_SIZE)
				{
					//把文件读取指针移动到有数据的起始点
					//同时更新
					try{
						ReadLastModified();
					}catch(Exception)
					{
						Debug.Log("读取temp文件时间戳出错，重新下载增量文件");
						//清空里面的内容，重头下载
						fileStream.Seek(0, SeekOrigin.Begin);
                        lastTimeFinishLength = 0;
                        lastModifiedTime = DateTime.MinValue;
						return;
					}
					// For example, a 1056-byte file keeps 1024 data bytes: the position moves to
					// 1024 and lastTimeFinishLength becomes 1024, so resumed data overwrites the
					// stamp.
					fileStream.Seek(lastTimeFinishLength - FILE_LAST_MODIFIED_SIZE, SeekOrigin.Begin);
                    lastTimeFinishLength -= FILE_LAST_MODIFIED_SIZE;
                }else{
					//没有足够空间存储
					fileStream.Seek(0, SeekOrigin.Begin);
					lastTimeFinishLength = 0;
					lastModifiedTime = DateTime.MinValue;
				}
			}
			Debug.Log ("DownloadContent 打开临时文件");
		}
		//最后的32个字节存储修改时间时间戳,存储时间戳，而不要是字符串
        void WriteLastModified(DateTime lastModified)
		{
			if(fileStream != null)
			{
                // For example, ticks 12345 become 27 zeros followed by 12345; the digits are
                // ASCII, so exactly 32 bytes are written at the current position, right after the
                // data.
                string ticksText = lastModified.Ticks.ToString("d" + FILE_LAST_MODIFIED_SIZE);
                byte[] ticksBytes = Encoding.UTF8.GetBytes(ticksText);
				fileStream.Write(ticksBytes, 0 , ticksBytes.Length);
                Debug.Log("DownloadContent 写出临时文件的最后修改时间");
            }
        }

		void ReadLastModified()
		{
			if(fileStream != null && fileStream.Length > FILE_LAST_MODIFIED_SIZE)
			{
				byte[] ticksBytes = new byte[FILE_LAST_MODIFIED_SIZE];
                //把指针移动到正确的位置
                fileStream.Seek(lastTimeFinishLength - FILE_LAST_MODIFIED_SIZE, SeekOrigin.Begin);
				fileStream.Read(ticksBytes, 0, FILE_LAST_MODIFIED_SIZE );
				var ticksText = Encoding.UTF8.GetString(ticksBytes);
				long lastModifiedTicks = Int64.Parse(ticksText);
				lastModifiedTime = new DateTime(lastModifiedTicks);
                Debug.Log("DownloadContent 读入临时文件的最后修改时间");

            }
        }

		//关闭内容流
        void CloseFile(DateTime lastModified)
        {
            // Only a failed attempt saves the stamp, so the next attempt can ask whether the file
            // has changed since.
            if (state == DownloadState.Failed)
            {
                WriteLastModified(lastModified);
            }

            if (fileStream != null)
            {
                fileStream.Close();
                fileStream = null;
            }
            // The final file replaces any earlier file of the same name.
            if (state == DownloadState.Finish)
            {
                //下载完毕后，修改临时文件为正式文件
                Debug.Log("下载完毕后，修改临时文件为正式文件");
                string filePath = downloadDirectoryPath + downloadFileName;
                string tempFilePath = downloadDirectoryPath + tempFileName;
                if(File.Exists(filePath))
                {
                    //删除原有文件
                    File.Delete(filePath);
                }
                File.Move(tempFilePath, filePath);
            }
        }

		public void Close()
		{
			// A failure before any reply keeps the stamp the file was opened with.
			if(webResponse != null)
			{
				// With a reply, its Last-Modified value becomes the stamp, and the reply's stream
				// and the reply itself are closed after the file.
				CloseFile(webResponse.LastModified);
				webResponse.GetResponseStream().Close();
				webResponse.Close();
			}
			else
			{
				CloseFile(lastModifiedTime);
			}
		}
    }
}
