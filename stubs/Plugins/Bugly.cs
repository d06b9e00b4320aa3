// Stand-in for the Bugly crash-report plug-in: it keeps the settings it is given and reports nothing.
public enum LogSeverity
{
    Log,
    LogDebug,
    LogInfo,
    LogWarning,
    LogAssert,
    LogError,
    LogException
}

public static class BuglyAgent
{
    public static bool DebugMode { get; private set; }
    public static LogSeverity AutoReportLevel { get; private set; } = LogSeverity.LogException;
    public static bool ExceptionHandlerEnabled { get; private set; }

    public static void ConfigDebugMode(bool enable) { DebugMode = enable; }
    public static void ConfigAutoReportLogLevel(LogSeverity level) { AutoReportLevel = level; }
    public static void EnableExceptionHandler() { ExceptionHandlerEnabled = true; }
}
