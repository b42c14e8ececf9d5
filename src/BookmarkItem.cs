using System;
using proto_structs;
using UnityEngine;

/// <summary>
/// One bookmark in the bookmark list: its name and coordinate, a button going to the place and one
/// deleting the bookmark.
/// </summary>
public class BookmarkItem : MonoBehaviour
{
    public UILabel lblName;
    public UILabel lblCoord;
    public UIButton btnGo;
    public UIButton btnDelete;

    public void SetData(Bookmark bookmark, Action<Bookmark> onGo, Action<Bookmark> onDelete)
    {
        lblName.text = bookmark.name;
        lblCoord.text = "X:" + bookmark.coord.x + " Y:" + bookmark.coord.y;
        UIEventListener.Get(btnGo.gameObject).onClick = go => onGo(bookmark);
        UIEventListener.Get(btnDelete.gameObject).onClick = go => onDelete(bookmark);
    }
}
