using UnityEngine;

/// <summary>
/// An account the game can sign in with, in the settings' account list.
/// </summary>
public class AccountItem : MonoBehaviour
{
    public UILabel lblName;

    public void SetData(GameSettingMgr.AccountInfo info)
    {
        lblName.text = info.channel + ": " + info.mobileId;
    }
}
