/*
 * On screens narrower than 750:1334, enlarges the image by the ratio shortfall; aspect 0.5 gives
 * 0.5622 / 0.5 ≈ 1.124.
 */
using UnityEngine;
using UnityEngine.UI;

public class FixScreen : MonoBehaviour {

    public Image image;

    void Awake()
    {
        float targetRatio = 750.0f / 1334.0f;
        int iwidth = Screen.width;
        int iHeight = Screen.height;
        float curRatio = iwidth * 1.0f / iHeight;
        if (curRatio < targetRatio)
        {
            float ratio = targetRatio / curRatio;
            image.transform.localScale =  Vector3.one * ratio;
        }
	}
}
