/*
 * Static logging helpers. Log and its colored variants format a message, filter it by tag and
 * print it to the Unity console. LogError and LogWarn depend on isActive and also append each line
 * to a file. StartLogWriter opens that file under persistentDataPath/Log and ShutDown closes it;
 * file writes are skipped before the first and after the second. init sets isActive from
 * glacier.RunTime.compileMode.
 */
using System;
using System.Collections.Generic;
using System.IO;

using UnityEngine;
using glacier;
using System.Diagnostics;

public class Logger
{
	public static bool isActive = true;
    private static bool isAssertActive = true;  
	
    private static bool isWriteLog = true;
    private static string OUTLOG_PATH = Application.persistentDataPath + "/Log/";
    private static FileStream logFileStream = null;
    private static StreamWriter logFileWriter = null;

    public Logger()
    {

    }

    /// <summary>
    /// Because of the Conditional attribute, calls to this overload are removed at compile time
    /// unless DEBUG is defined, and their arguments are not evaluated.
    /// </summary>
    [Conditional("DEBUG")]
    public static void Assert(bool condition)
    {
        if (!condition)
        {
            StackTrace st = new StackTrace(true);
            StackFrame[] sfs = st.GetFrames();
            // Each stack frame becomes an error line through LogError, so nothing prints when
            // isActive is false; the exception is thrown either way.
            foreach (StackFrame sf in sfs)
            {
                LogError("File :" + sf.GetFileName() + ", " + sf.GetMethod() + " " + sf.GetFileLineNumber());
            }
            throw new Exception();
        }
    }

    public static void init()
    {
        // Only Offline compile mode turns on error and warning output; every other mode turns it
        // off.
        if (glacier.RunTime.compileMode == RunTime.CompileMode.Offline)
        {
            isActive = true;
        }
        else
        {
            isActive = false;
        }
    }

    #region tag manager
    private static string logIsNotActiveMsg = "log is not active";

    private static List<string> logTagFilter = new List<string>();
    public const string defaultTag = "Normal"; // 默认的TAG

    public static void AddTag(string tag)
    {
        // Tags stay unique, so one RemoveTag call removes a tag fully.
        if (!logTagFilter.Contains(tag))
        {
            logTagFilter.Add(tag);
        }
    }

    public static void RemoveTag(string tag)
    {
        logTagFilter.Remove(tag);
    }

    public static void CleanFilter()
    {
        logTagFilter.Clear();
    }

    public static List<string> GetFilter()
    {
        // Returns the live list; changing it changes the filter.
        return logTagFilter;
    }

    public static void PrintFilter()
    {
        UnityEngine.Debug.Log("log tag filter: " + string.Join(",", logTagFilter.ToArray()));
    }
    #endregion

    public static void Log(string message)
    {
        Log(defaultTag, message);
    }

    /// <summary>
    /// A call with exactly two string arguments binds to Log(tag, message), not to this overload,
    /// because C# prefers a match without params.
    /// </summary>
    public static void Log(string message, params object[] contents)
    {
        // string.Format throws FormatException on unescaped braces; literal braces must be written
        // as {{ and }}.
        message = string.Format(message, contents);
        Log(defaultTag, message);
    }

    public static void Log(string tag, string message, params object[] contents)
    {
        message = string.Format(message, contents);
        Log(tag, message);
    }

    public static void Log(string tag, string message)
    {
        // While the filter holds tags, only messages with one of them print.
        if (logTagFilter.Count > 0 && !logTagFilter.Contains(tag))
        {
            return;
        }
        // Unlike LogError and LogWarn, the Log family ignores isActive and never writes to the log
        // file.
        UnityEngine.Debug.Log(message);
    }

    public static void LogRed(string message)
    {
        LogRed(defaultTag, message);
    }

    public static void LogRed(string tag, string message, params object[] contents)
    {
        message = string.Format(message, contents);
        LogRed(tag, message);
    }

    public static void LogRed(string tag, string message)
    {
        // The color tags are Unity rich text; the tag filter treats the colored message exactly
        // like plain Log.
        Log(tag, "<color=red>" + message + "</color>");
    }

    public static void LogYellow(string message)
    {
        LogYellow(defaultTag, message);
    }

    public static void LogYellow(string tag, string message)
    {
        Log(tag, "<color=yellow>" + message + "</color>");
    }

    public static void LogBlue(string tag, string message, params object[] contents)
    {
        message = string.Format(message, contents);
        LogBlue(tag, message);
    }

    public static void LogBlue(string message)
    {
        LogBlue(defaultTag, message);
    }

    public static void LogBlue(string tag, string message)
    {
        Log(tag, "<color=blue>" + message + "</color>");
    }

    public static void LogGreen(string message)
    {
        LogGreen(defaultTag, message);
    }

    public static void LogGreen(string tag, string message)
    {
        Log(tag, "<color=green>" + message + "</color>");
    }

    public static void LogGreen(string tag, string message, params object[] contents)
    {
        message = string.Format(message, contents);
        LogGreen(tag, message);
    }

    public static void LogCyan(string message)
    {
        LogCyan(defaultTag, message);
    }

    public static void LogCyan(string tag, string message)
    {
        Log(tag, "<color=cyan>" + message + "</color>");
    }

    public static void LogCyan(string tag, string message, params object[] contents)
    {
        message = string.Format(message, contents);
        LogCyan(tag, message);
    }

    public static void LogError(string message)
    {
        if (isActive)
        {
            string msg = "[Error]" + message;
            UnityEngine.Debug.LogError(msg);
            writeToLogFile(msg);
        }
    }



    public static void LogWarn(string message)
    {
        if (isActive)
        {
            string msg = "[Warn]" + message;
            UnityEngine.Debug.LogWarning(msg);
            writeToLogFile(msg);
        }
    }
    /// <summary>
    /// This overload is not conditional: it runs in every build while isAssertActive is set, and
    /// Debug.Break pauses play mode in the Editor instead of throwing.
    /// </summary>
    public static void Assert(bool condition, string message)
    {
        if (isAssertActive)
        {
            if (!condition)
            {
                UnityEngine.Debug.LogError(message);
                UnityEngine.Debug.Break();
            }
        }
    }

    public static void StartLogWriter()
    {
        if (isWriteLog)
        {
            CreateLocalLogFile();
        }
    }

    private static void CreateLocalLogFile()
    {
        if (isWriteLog)
        {
            CreateDirectory(OUTLOG_PATH);
            DateTime time = System.DateTime.Now;
            string fileName = "Log-" + time.Year + "-" + time.Day + "-" + time.Hour + "-" + time.Minute + "-" + time.Second + ".log";
            // FileShare.ReadWrite lets other processes read the file while it is being written.
            logFileStream = CreateFile(OUTLOG_PATH + fileName, FileAccess.ReadWrite, FileShare.ReadWrite);
            logFileWriter = new StreamWriter(logFileStream);
            if (logFileStream != null)
            {
                // The success notice goes through Log, so it reaches the console only and is
                // subject to the tag filter.
                Log("[创建本地log日志成功：" + logFileStream.Name);
            }
            else
            {
                LogWarn("[创建本地log日志失败!!]");
            }
        }
    }

    /// <summary>
    /// 创建文件夹
    /// </summary>
    public static void CreateDirectory(string dirPath)
    {
        if (dirPath == string.Empty)
            return;

        if (!Directory.Exists(dirPath))
        {
            Directory.CreateDirectory(dirPath);
        }
    }

    /// <summary>
    /// 创建文件
    /// </summary>
    public static FileStream CreateFile(string filePath, FileAccess access, FileShare share)
    {
        if (filePath == string.Empty)
            return null;

        if (!File.Exists(filePath))
        {
            return File.Open(filePath, FileMode.Create, access, share);
        }

        // An existing file is opened at position 0, not for appending.
        return File.Open(filePath, FileMode.Open, access, share);
    }

    private static void writeToLogFile(string message)
    {
        if (logFileWriter != null)
        {
            logFileWriter.WriteLine(message);
            // Flushing after each line puts every message on disk at once, so the file holds
            // everything logged up to a crash.
            logFileWriter.Flush();
        }
    }

    public static void ShutDown()
    {
        if (logFileWriter != null)
        {
            logFileWriter.WriteLine("End Log================================================");
            // The writer is closed first so its buffer is flushed before the stream closes.
            // StreamWriter.Close also closes the stream, so the second Close does nothing. Setting
            // both to null lets StartLogWriter open a fresh file later.
            logFileWriter.Close();
			logFileWriter = null;

            if (logFileStream != null)
            {
                logFileStream.Close();
				logFileStream = null;
            }

        }
    }

}
