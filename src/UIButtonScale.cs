/*
 * Gives a Button a press animation and a click sound. Start adds a Button if none exists and binds
 * press and click through EventTriggerListener. Pressing tweens the scale to end and releasing
 * tweens it back to start over duration. Clicking plays the close or click sound unless playSound
 * is off.
 */
using UnityEngine;
using DG.Tweening;//添加DoTween插件

[AddComponentMenu("Tools/UIButtonScale")]
public class UIButtonScale : MonoBehaviour
{
    public bool IsCloseBtn = false;
    public Vector3 start = new Vector3(1f,1f,1f);
    public Vector3 end = new Vector3(0.95f,0.95f,0.95f);
	public float duration = 0.1f;
    public bool playSound = true;

    void Start () {
        UnityEngine.UI.Button btn = GetComponent<UnityEngine.UI.Button>();
        if (btn == null)
        {
            btn = this.gameObject.AddComponent<UnityEngine.UI.Button>();
        }
        // Binds the handlers to the Button's object, which is this object, since the Button was
        // fetched or added here.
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

    void OnEnable()
    {
        // Restores the resting scale whenever the object is re-enabled, so a button disabled
        // mid-press does not come back shrunk.
        this.transform.localScale = start;
    }

    void OnButtonClicked(UnityEngine.GameObject go)
    {
        if(!playSound)
        {
            return;
        }

        // Close buttons play a different sound name; both go through ILScriptManager.
        if(IsCloseBtn)
            ILScriptManager.Instance().PlaySound("Play_ClosePanel");
        else
            ILScriptManager.Instance().PlaySound("Play_Click");
    }
}
