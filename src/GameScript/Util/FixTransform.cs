/*
 * On screens narrower than 750:1334, shrinks this object uniformly by the aspect shortfall; aspect
 * 0.5 gives 0.5 / 0.5622 ≈ 0.889. Wider screens keep their scale.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameScript.Util
{
    //修正全面屏的适配问题
    public class FixTransform : MonoBehaviour {

        private void Awake()
        {
            float targetRatio = 750.0f / 1334.0f;
            int width = Screen.width;
            int height = Screen.height;
            float curRatio = width * 1.0f / height;
            if (curRatio < targetRatio)     //如果适配目标比较大， 就缩小到最小目标
            {
                float ratio = curRatio / targetRatio;    
                transform.localScale = Vector3.one * ratio; //小于1会缩小UI，相当于按照了最小目标适配
            }
        }
    }
}
