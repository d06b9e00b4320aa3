using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The tip shown during the update (no room, download done, download failed): its message and
/// one button, which closes the tip and runs the callback.
/// </summary>
public class UpdateTipPanel
{
    private GameObject locRoot;
    private Text des;
    private Action callBack;

    public void OnInit(GameObject root, string msg, Action callBack)
    {
        locRoot = root;
        this.callBack = callBack;
        des = locRoot.transform.Find("middle/des").GetComponent<Text>();
        des.text = msg;
        locRoot.SetActive(true);
        EventTriggerListener.BindClicked(locRoot.transform.Find("btns/yes").gameObject, OnYes);
    }

    void OnYes(GameObject go)
    {
        locRoot.SetActive(false);
        if (callBack != null)
        {
            callBack();
        }
    }
}
