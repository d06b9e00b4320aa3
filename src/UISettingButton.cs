/*
 * Gives a settings button a press animation and a click sound. Start adds a Button if none exists
 * and binds press and click through EventTriggerListener. Pressing tweens the scale to end and
 * releasing tweens back to start over duration. Every click plays the plain click sound. Nothing
 * here resets the scale on enable.
 */
using UnityEngine;
using DG.Tweening;//添加DoTween插件
using UnityEngine.UI;

[AddComponentMenu("Tools/UISettingButton")]
public class UISettingButton : MonoBehaviour
{
    public Vector3 start = new Vector3(1f,1f,1f);
    /// <summary>
    /// The pressed scale is uneven on X and Y and sets Z to 0.
    /// </summary>
    public Vector3 end = new Vector3(0.3f,0.45f,0f);
	public float duration = 0.1f;

    void Start () {
        UnityEngine.UI.Button btn = GetComponent<UnityEngine.UI.Button>();
        if (btn == null)
        {
            btn = this.gameObject.AddComponent<UnityEngine.UI.Button>();
        }
        // The third argument is passed as true here, just as in the other button scripts.
        EventTriggerListener.BindPress(btn.gameObject, new PressDelegate(this.OnButtonPressed), true);
        EventTriggerListener.BindClicked(btn.gameObject, new VoidDelegate(this.OnButtonClicked));
    }

    /// <summary>
    /// 当按住按钮或松开按钮时，UnityEngine_Button会自动调用这个方法，我们在这里添加基于时间的动画
    /// </summary>
    /// <param name="go"></param>
    /// <param name="pressed"></param>
    void OnButtonPressed(GameObject go, bool pressed)
    {
        if (pressed)
        {
            transform.DOScale(end, duration);
        }
        else
        {
            transform.DOScale(start, duration);
        }
    }

    void OnButtonClicked(UnityEngine.GameObject go)
    {
        ILScriptManager.Instance().PlaySound("Play_Click");
    }
}
