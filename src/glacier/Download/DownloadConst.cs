/*
 * Shared directory fragments, the temp file extension and other constants for the download code.
 */
using UnityEngine;

namespace glacier.Download
{
	public class DownloadConst
	{
		public static readonly string DOWNLOAD_DIR = "/download/";
		public static readonly string UPDATE_DIR = "/udpate/";
		public static readonly string TEMPFILE_EXTENSION_NAME = ".temp";
		public static readonly string VERSION_FILE_NAME = "version";
		public static readonly int TIMEOUT_URLVERIFY = 5000;
	}
}
