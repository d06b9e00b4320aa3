/*
 * Serializable record holding a name, a numeric type and a string value.
 */
using System;

namespace glacier.Download
{
	[Serializable]
	internal class fields
	{
		public string name;
		public int type;
		public string value;
	}
}
