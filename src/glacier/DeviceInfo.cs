/*
 * Chooses a render quality tier. Android devices are graded by CPU clock and core count, and all
 * other platforms get High. Quality holds 0, which is no named tier, until Init runs.
 */
using UnityEngine;



namespace glacier
{
    public class DeviceInfo
    {
        public enum RenderQuality
        {
            Low = 1,
            Medidum = 2,
            High = 3,
        }

        public DeviceInfo()
        {
        }

        public RenderQuality Quality
        {
            get;
            set;
        }


        public void Init()
        {
            if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
            {
                // processorFrequency is in MHz. For example, 2400 with 8 cores gives High, exactly
                // 2100 with 8 cores gives Medidum, and fewer than 8 cores gives Low at any clock.
                if (UnityEngine.SystemInfo.processorFrequency > 2100 && UnityEngine.SystemInfo.processorCount >= 8)
                {
                    this.Quality = RenderQuality.High;

                }
                else if (UnityEngine.SystemInfo.processorFrequency > 1800 && UnityEngine.SystemInfo.processorCount >= 8)
                {
                    this.Quality = RenderQuality.Medidum;
                }
                else
                {
                    this.Quality = RenderQuality.Low;
                }
            }
            else
            {
                this.Quality = RenderQuality.High;
            }
        }
    }
}
