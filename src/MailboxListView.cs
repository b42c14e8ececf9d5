/*
 * Builds and recycles one row per mail for a list panel. SetData grows a pool of rows to the
 * number of mails, hides the spare rows and fills the others. The owner supplies the read and tick
 * handlers and fills the set of ticked mails, and it sets curState. SetData reapplies edit mode to
 * the rows it fills, while PlayOpenEditAnim and CloseEdit switch every row at once. The delete
 * button is enabled only while the ticked set is non-empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What the mail box and the report box share: one row a mail of the pages loaded, a tap on a row
/// to read it, an edit mode with a tick a row and a button to delete the ticked ones, and a button
/// that loads the next page.
/// </summary>
public class MailboxListView : GUIView
{
    public UIScrollView scrollView;
    public UIGrid grid;
    public UILabel lblEmpty;
    public UIButton btnEdit;
    public UIButton btnDelete;
    public UIButton btnDeleteAll;
    public UIButton btnMore;

    /// <summary>
    /// The owner must set these before the first click, because the row lambdas call them directly
    /// and a null handler throws.
    /// </summary>
    public Action<GameObject> readHandler;
    public Action<GameObject> prepare2deleteHandler;
    /// <summary>
    /// The owner's tick handler adds and removes mails here; this class reads only its count, to
    /// enable the delete button.
    /// </summary>
    public HashSet<MailVo> prepare2Delete = new HashSet<MailVo>();
    public MailboxViewState curState = MailboxViewState.EDIT_OUT;

    protected List<MailItem> _items = new List<MailItem>();
    protected List<MailVo> _vos = new List<MailVo>();

    protected virtual string ItemPrefabName
    {
        get { return "MailItemTemplate"; }
    }

    public void Init()
    {
        curState = MailboxViewState.EDIT_OUT;
        prepare2Delete.Clear();
        lblEmpty.text = DI18n.T("dialog.mailbox.empty");
        CloseEdit();
    }

    public void SetData(List<MailVo> vos)
    {
        _vos = vos;
        GameObject template = App.ResMgr.LoadSync<GameObject>(ItemPrefabName);
        // Rows are only added, never destroyed, so a shorter list later leaves the extra rows
        // hidden for reuse; e.g. with 12 rows and 5 mails, rows 0 to 4 are shown and rows 5 to 11
        // are hidden.
        while (_items.Count < vos.Count)
        {
            MailItem item = NGUITools.AddChild(grid.gameObject, template).GetComponent<MailItem>();
            // The lambdas read the handler fields when clicked, so a handler assigned after the
            // row is made still takes effect.
            UIEventListener.Get(item.gameObject).onClick = go => readHandler(go);
            UIEventListener.Get(item.tglSelect.gameObject).onClick = go => prepare2deleteHandler(go);
            _items.Add(item);
        }
        for (int i = 0; i < _items.Count; i++)
        {
            bool used = i < vos.Count;
            _items[i].gameObject.SetActive(used);
            if (used)
            {
                _items[i].SetData(vos[i]);
                // Rows filled while edit mode is already on are switched at once, without the
                // animation, so they match the rows already shown.
                if (curState == MailboxViewState.EDIT_IN)
                {
                    _items[i].ChangeToEditImmediately();
                }
            }
        }
        lblEmpty.gameObject.SetActive(vos.Count == 0);
        grid.Reposition();
        UpdateDeleteButton();
    }

    public void UpdateList()
    {
        // Only shown rows are refreshed; hidden rows keep their old data until SetData fills them
        // again.
        foreach (MailItem item in _items)
        {
            if (item.gameObject.activeSelf)
            {
                item.Refresh();
            }
        }
    }

    public void PlayOpenEditAnim()
    {
        foreach (MailItem item in _items)
        {
            item.ChangeToEdit();
        }
        btnDelete.gameObject.SetActive(true);
        // The ticked set may already hold mails, so the enabled state is worked out again here
        // rather than assumed to be off.
        UpdateDeleteButton();
    }

    public void CloseEdit()
    {
        foreach (MailItem item in _items)
        {
            item.Reset();
        }
        // This clears neither prepare2Delete nor curState; the caller resets both.
        btnDelete.gameObject.SetActive(false);
    }

    public void UpdateDeleteButton()
    {
        btnDelete.isEnabled = prepare2Delete.Count > 0;
    }
}
