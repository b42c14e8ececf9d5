/*
 * Shows a tip message in one of two states: the default confirm state (flag shown, custom label
 * hidden) or a custom button label. On confirm it runs an optional callback. The mediator picks
 * the SetData overload from the open parameter.
 */
using System;
using UnityEngine;
public class CommonTipInfoDialog : GUIDialog
{
    public UILabel lblConfirm;
    public UILabel lbBtn;
    public GameObject flag;

    private Action callback;

    /// <summary>
    /// The close request is issued before the callback runs, so the callback executes with the
    /// dialog already asked to close.
    /// </summary>
    public void OnConfirmClick()
    {
        CloseSelf();
        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// 提示框，只有一个确认按钮(按钮文字为【确定】，无回调)
    /// </summary>
    /// <param name="confirmation"></param>
    public void SetData(string confirmation)
    {
        lbBtn.gameObject.SetActive(false);
        flag.SetActive(true);
        lblConfirm.text = confirmation;
    }

    /// <summary>
    /// 提示框，确认按钮按钮文字为【确认】，且有回调
    /// </summary>
    /// <param name="confirmation"></param>
    /// <param name="cb"></param>
    public void SetData(string confirmation, Action cb)
    {
        callback = cb;
        lbBtn.gameObject.SetActive(false);
        flag.SetActive(true);
        lblConfirm.text = confirmation;
    }

    /// <summary>
    /// 提示框，确认按钮按钮文字为【自定义】，且有回调
    /// </summary>
    /// <param name="confirmation"></param>
    /// <param name="cb"></param>
    public void SetData(string confirmation, string btnStr, Action cb)
    {
        callback = cb;
        lblConfirm.text = confirmation;
        lbBtn.gameObject.SetActive(true);

        lbBtn.text = btnStr;
        flag.SetActive(false);
    }
}
