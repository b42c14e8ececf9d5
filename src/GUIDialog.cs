/*
 * Base dialog with a sorting order, starting at 1000, that is applied through
 * Utils.MatchSortingOrder. Its CloseSelf asks App.GUIMgr to close the dialog identified by
 * dialogId.
 */
using System;
using UnityEngine;

public class GUIDialog : GUIView {
    public GUIDialogId dialogId;
    public int style;

	protected int _sortingOrder = 1000;
	public int SortingOrder {
		get {
			return _sortingOrder;
		}
		set {
			_sortingOrder = value;
			Utils.MatchSortingOrder(_sortingOrder, gameObject);
		}
	}

    public virtual void CloseSelf(GUIMgr.GUIDialogWaitOption waitOption=GUIMgr.GUIDialogWaitOption.IfFailIgnore, Action afterClose = null) {
        GUIMgr.GUIDialogCloseRequest request = new GUIMgr.GUIDialogCloseRequest();
        request.dialogId = dialogId;
        request.waitOption = waitOption;
        request.afterClosed = afterClose;
        App.GUIMgr.CloseDialog(request);
    }
}
