/*
 * Serializable pair of a numeric code and its info text.
 */
using System;

namespace glacier.Download
{
	[Serializable]
	internal class errorCode
	{
		public int code;
		public string info;
	}
}
