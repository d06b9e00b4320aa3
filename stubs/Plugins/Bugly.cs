// Stand-in for the Bugly crash-report plug-in: it takes its settings and reports nothing.
public enum LogSeverity
{
    LogError
}

public static class BuglyAgent
{
    public static void ConfigDebugMode(bool enable) { }
    public static void ConfigAutoReportLogLevel(LogSeverity level) { }
    public static void EnableExceptionHandler() { }
}
