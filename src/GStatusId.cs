/*
 * Numbers the game statuses, from None at 0 through Restart at 7.
 */
using UnityEngine;

public enum GStatusId
{
    None = 0,
    StartUp,
    DownLoad,
    Load,
    Login,
    Fte,
    Playing,
    Restart,
}
