/*
 * Drives an update confirmation dialog. InitLayout finds its widgets by path under root, fills the
 * description according to UpdateUtil.updateStep, turns on scrolling for tall text and shows the
 * formatted download size, then RegistUIEvent binds the buttons. Yes starts the app package
 * download for a forced update or resumes a hot update, No cancels the hot update, and both hide
 * the dialog. OnInit keeps this order because the binding uses locRoot and btnYes found during
 * layout.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateConfirmPanel
{

    private GameObject locRoot;
    private Text des;
    private Image btnYes;
    
    private HorizontalLayoutGroup downSize;
    private Text downSizeCount;
    private RectTransform txtRect;
    private ContentSizeFitter fitter;
    private ScrollRect scrollRect;
    
    /// <summary>
    /// size is a byte count; des is the hot update text, ignored for a forced update, which reads
    /// UpdateUtil.description instead.
    /// </summary>
    public void OnInit(GameObject root, int size, string des = null)
    {
        InitLayout(root, size,des);
        RegistUIEvent();
    }
    protected void InitLayout(GameObject root, int size,string desStr = null)
    {
        if (root == null)
        {
            Logger.Log("root为空!!!!!!!!!!!!!!!!!");
        }

        locRoot = root;
        des = locRoot.transform.Find("middle/mask/des").GetComponent<Text>();
        fitter = locRoot.transform.Find("middle/mask/des").GetComponent<ContentSizeFitter>();
        txtRect = locRoot.transform.Find("middle/mask/des").GetComponent<RectTransform>();
        scrollRect = locRoot.transform.Find("middle").GetComponent<ScrollRect>();
        downSize = locRoot.transform.Find("btns/yes/size").GetComponent<HorizontalLayoutGroup>();
        downSizeCount = locRoot.transform.Find("btns/yes/size/Text").GetComponent<Text>();
        scrollRect.enabled = false;
        btnYes = locRoot.transform.Find("btns/yes").GetComponent<Image>();
        // Only forced and hot updates show the dialog and set text; any other step leaves both as
        // they were.
        switch (UpdateUtil.updateStep)
        {
            case UpdateStep.forceUpdate:
                locRoot.SetActive(true);
                des.text = FomatSTCBulletMSG(UpdateUtil.description);
                break;
            case UpdateStep.hotUpdate:
                des.text = FomatSTCBulletMSG(desStr);
                locRoot.SetActive(true);
                break;
            default:
                break;
        }

        // Makes the fitter resize the text now, so the height read next matches the new text
        // rather than the previous layout.
        fitter.SetLayoutVertical();
        float height = txtRect.rect.height;
        // Text taller than 416 units turns scrolling on; shorter text leaves the view fixed.
        bool hasOverSize = height > 416;

        if (hasOverSize)
        {
            scrollRect.enabled = true;
        }
        else
        {
            scrollRect.enabled = false;
        }

        downSizeCount.text = getSize(size);
        // Lays out the size row again so it follows the new size text.
        downSize.SetLayoutVertical();
        downSize.SetLayoutHorizontal();
    }

    protected void RegistUIEvent()
    {
        EventTriggerListener.BindClicked(btnYes.gameObject, OnYes);
        // No only ends a hot update's download; the forced update offers Yes alone.
        GameObject btnNo = locRoot.transform.Find("btns/no").gameObject;
        btnNo.SetActive(UpdateUtil.updateStep == UpdateStep.hotUpdate);
        EventTriggerListener.BindClicked(btnNo, OnNo);
    }

    void OnYes(GameObject go)
    {
        switch (UpdateUtil.updateStep)
        {
            case UpdateStep.forceUpdate:
                PluginUser.getInstance().gotoDownloadApk();
                locRoot.SetActive(false);
                Logger.Log("强更进入下载阶段");
                UpdateUtil.updateStage = 2;
                break;
            case UpdateStep.hotUpdate:
                //  更新进度
                UpdateManager.getInstance().updatePot.ResumeUpdateProgress();
                locRoot.SetActive(false);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Only reachable in a hot update, since the No button is shown only then.
    /// </summary>
    void OnNo(GameObject go)
    {
        //  终止下载
        UpdateManager.getInstance().updatePot.CancelUpdateProgress();
        locRoot.SetActive(false);
    }
    
    /// <summary>
    /// Divides by 1024 per unit with integer truncation: 1536 gives 1KB, 5000000 gives 4882 then
    /// 4MB; values under 1024, negatives included, stay in bytes.
    /// </summary>
    private string getSize(int size)
    {
        if (size < 1024)
        {
            return size + "B";
        }

        size = size / 1024;
        if (size < 1024)
        {
            return size + "KB";
        }

        size = size / 1024;
        if (size < 1024)
        {
            return size + "MB";
        }
        size = size / 1024;
        return size + "GB";
    }

    /// <summary>
    /// Turns literal backslash-n pairs into real line breaks; null or empty input comes back
    /// unchanged.
    /// </summary>
    private string FomatSTCBulletMSG(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return str;
        }
        str = str.Replace("\\n", "\n");
        return str;
    }
}
