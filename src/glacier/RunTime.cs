 
/*
 * Holds the global build mode; FPSText shows its overlay only in Debug.
 */
namespace glacier{
	//发行版 和 开发调试版
	public class RunTime{	
		public enum CompileMode { Debug = 0, Release = 1, Offline = 2 }
		public static CompileMode compileMode = CompileMode.Debug;
	}
}
