/*
 * While RunTime is in Debug mode, shows a smoothed frame rate, frame time, and device memory and
 * CPU info on the attached Text; otherwise it hides the Text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace glacier
{
	public class FPSText : MonoBehaviour
	{
		private const string DISPLAY_TEXT_FORMAT = "[{0} fps]  | ({1} ms)";
		/// <summary>
        /// 毫秒格式 #.# 表示具体位数的话就用几个‘#’表示。 
        /// #.#是保留一位，#.#### 保留四位，#.就是表示不保留有效数字,还使用#.-00表示 保留两位后-代表不显示小数点
        /// </summary>
        private const string MSF_FORMAT = "#.#"; 
        private const float MS_PER_SEC = 1000f;
	 
		private float fps = 60f;
		private float ms;
		string fps_text = string.Empty;
		
		Text text;   
		float showTime;

		void Start ()
		{         
			text = this.gameObject.GetComponent<Text>();
		}
		
		void LateUpdate ()
		{
			showTime += Time.deltaTime;  
			if (RunTime.compileMode == RunTime.CompileMode.Debug) {
                //打开Fps显示
				text.enabled = true;
				// Exponential smoothing weighted by frame time: at 16 ms per frame the weight is
				// about 0.031 and the sample is 62.5 fps, so fps settles over roughly half a
				// second.
				float weight = Time.deltaTime / (0.5f + Time.deltaTime);
				float sample = Time.deltaTime > 0 ? 1f / Time.deltaTime : fps;
				fps = Mathf.Lerp (fps, sample, weight);  
				ms = MS_PER_SEC / fps;  
				if(showTime > 1f) {
					fps_text = string.Format (DISPLAY_TEXT_FORMAT, Mathf.RoundToInt (fps), ms.ToString (MSF_FORMAT));
					showTime = 0;
				}
				
				// Integer division, so 3800 MB of memory reports as 3G.
				string memCPU = "Mem:"+ SystemInfo.systemMemorySize/1024+"G";
				memCPU += " CPU:"+ SystemInfo.processorFrequency/1000.0f+"GHz";
				memCPU += " Num:"+ SystemInfo.processorCount;
				
				text.text = fps_text + memCPU;
			} else {
                //关闭Fps显示
				text.enabled = false;	
			}
		}
	}
}
