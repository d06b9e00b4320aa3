/// <summary>
/// The state a CDN download report gives to the SDK (onCDNResourceDownloadReport).
/// </summary>
public enum DownloadStatusType
{
    DOWNLOADING,
    FINISHED,
    FAILED,
    CANCELLED,
}

/// <summary>
/// What kind of resource a CDN download report is about.
/// </summary>
public enum DownloadResourceType
{
    UNKOWN,
}
