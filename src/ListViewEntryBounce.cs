using UnityEngine;
using System;

/// <summary>
/// Makes a ListView settle on one row at a time: JumpToEntry brings a row to the top, makes it
/// the focused one and tells onEntryEntered.
/// </summary>
public class ListViewEntryBounce : MonoBehaviour
{
    public ListView listView;
    public Action<int> onEntryEntered;

    int _focus = 0;

    public int CurrentFocusEntry
    {
        get { return _focus; }
    }

    public void JumpToEntry(int index)
    {
        _focus = index;
        listView.MoveScrollView(new Vector3(0f, listView.GetItemToTopMove(index), 0f));
        if (onEntryEntered != null)
        {
            onEntryEntered(index);
        }
    }
}
