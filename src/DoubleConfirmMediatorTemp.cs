/*
 * Shows a yes/no confirmation dialog and reports the player's choice through callbacks. The dialog
 * only displays text and forwards its two button presses to handler actions. The mediator reads
 * the text and callbacks from the open parameter and attaches its own OnCancel and OnConfirm to
 * those handlers. It records whether a decision was made, so removing the dialog without a
 * decision still runs the cancel callback exactly once.
 */
using System;
using UnityEngine;

public class DoubleConfirmDialogTemp : GUIDialog {
    [SerializeField]
    public UILabel lblDesc, lblCancel, lblConfirm;
    [SerializeField]
    public UIButton btnCancel, btnConfirm;

    public Action hdlBtnCancelClicked;
    public Action hdlBtnConfirmClicked;

    /// <summary>
    /// Sets the description and resets both button labels to the localized default texts, which
    /// overwrites any label set earlier.
    /// </summary>
    public void Init(string desc) {
        lblDesc.text = desc;
        lblCancel.text = DI18n.T("button.cancel");
        lblConfirm.text = DI18n.T("button.confirm");
    }

    public void OnBtnCancelClicked()
    {
        if (hdlBtnCancelClicked != null) {
            hdlBtnCancelClicked();
        }
    }

    public void OnBtnConfirmClicked()
    {
        if (hdlBtnConfirmClicked != null) {
            hdlBtnConfirmClicked();
        }
    }
}

public class DoubleConfirmMediatorTemp : Mediator<DoubleConfirmDialogTemp>  {
    /// <summary>
    /// Decision state. It starts undecided and is set by OnCancel or OnConfirm; OnBeforeRemove
    /// reads it.
    /// </summary>
    const int STATE_UNDECIDED = 0;
    const int STATE_CONFIRMED = 1;
    const int STATE_CANCELLED = 2;

    int state = STATE_UNDECIDED;
    Action confirmCallback;
    Action cancelCallback;

    public override void OnOpen(object param) {
        // Three parameter shapes are accepted: (text, confirm), (text, confirm, cancel) and (text,
        // confirm label, confirm). For any other parameter no callback is stored and Init is not
        // called, but the button handlers are still attached.
        if ( param is Tupple<string, Action>) {
            Tupple<string, Action> p = param as Tupple<string, Action>;
            this.confirmCallback = p.Item2;
            View.Init(p.Item1);
        } else if (param is Tupple<string, Action, Action>) {
            Tupple<string, Action, Action> p = param as Tupple<string, Action, Action>;
            this.confirmCallback = p.Item2;
            this.cancelCallback = p.Item3;
            View.Init(p.Item1);
        } else if (param is Tupple<string, string, Action>) {
            Tupple<string, string, Action> p = param as Tupple<string, string, Action>;
            this.confirmCallback = p.Item3;
            View.Init(p.Item1);
            // The custom label must be set after View.Init, because Init resets lblConfirm to the
            // default localized text.
            View.lblConfirm.text = p.Item2;
        }

        View.hdlBtnCancelClicked = OnCancel;
        View.hdlBtnConfirmClicked = OnConfirm;
    }

    public void OnCancel() {
        // Marking the state first keeps OnBeforeRemove from running the cancel callback a second
        // time when the dialog is removed after this close.
        state = STATE_CANCELLED;
        if (cancelCallback != null) {
            cancelCallback();
        }
        View.CloseSelf(GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
    }

    public void OnConfirm() {
        state = STATE_CONFIRMED;

        // When the view or its confirm button is gone, the state is still marked confirmed but no
        // close starts and the confirm callback never runs.
        if (null != View && null != View.btnConfirm) {
            // Disabling the button stops it from being pressed again while the dialog closes.
            View.btnConfirm.isEnabled = false;
            // The confirm callback is passed to CloseSelf, so it runs when CloseSelf invokes it,
            // not right away.
            View.CloseSelf(GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly, delegate() {
                if (confirmCallback != null) {
                    confirmCallback();
                }
            });
        }
    }

    public override void OnBeforeRemove() {
        // Removal with no decision counts as a cancel, so callers always get one of the two
        // outcomes.
        if (state == STATE_UNDECIDED) {
            if (cancelCallback != null) {
                cancelCallback();
            }
        }

        base.OnBeforeRemove();
    }

}
