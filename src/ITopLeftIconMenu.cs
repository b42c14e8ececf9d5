/*
 * Read-only view of a top-left icon menu: its GameObject, whether it is shown and whether it has a
 * notification.
 */
using UnityEngine;

public interface ITopLeftIconMenu
{
    GameObject go{ get; }
    bool isShown{ get; }
    bool hasNotify { get; }

}
