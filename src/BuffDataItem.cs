using UnityEngine;

/// <summary>
/// A buff in force: the item that gave it and the time it has left.
/// </summary>
public class BuffDataItem : MonoBehaviour
{
    public UILabel lblName;
    public UILabel lblTime;

    public void SetData(proto_structs.PlayerItemBuffInfo buff)
    {
        lblName.text = DI18n.T("item_buff." + buff.buffid + ".name");
        long left = buff.startat + buff.duration - App.ProxyMgr.ApplicationProxy.CurrentServerTime;
        lblTime.text = TimeFormatter.FormatH2M2S2Colon((int)System.Math.Max(0, left));
    }
}
