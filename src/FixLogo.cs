/*
 * Moves and scales the logo rect according to how far the screen's aspect ratio differs from
 * 750:1334.
 */
using UnityEngine;

public class FixLogo : MonoBehaviour {

    public RectTransform rect;

    public const int fixPos = 512;

    void Awake()
    {
        if (rect == null) {
            return;
        }
        float ratio = 750.0f / 1334.0f;
        int iwidth = Screen.width;
        int iHeight = Screen.height;
        float curRatio = iwidth * 1.0f / iHeight;
        float diffRatio = ratio - curRatio;
        float fix = diffRatio * 1000;
        rect.anchoredPosition = new Vector2(0, fixPos + fix);
        // Narrower screens push the logo up and enlarge it: aspect 0.4615 gives y ≈ 612.7 and
        // scale 3.01, which is clamped to 1.2.
        diffRatio = 1 + diffRatio * 20;

        if (diffRatio > 1.2f)
        {
            diffRatio = 1.2f;
        }
        if (diffRatio < 0.9f) {
            diffRatio = 0.9f;
        }

        rect.localScale = Vector3.one * diffRatio;
    }
}
