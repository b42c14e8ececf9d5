/*
 * Opens the castle skin detail view: it always initialises the view, then shows the skin only when
 * the open parameter is a SkinItem.
 */
using UnityEngine;

/// <summary>
/// 主城皮肤详情
/// </summary>
public class CastleSkinTicketMediator : Mediator<CastleSkinTicketView>
{
    public override void OnRegister()
    {
        base.OnRegister();
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.Init();

        if(param is SkinItem)
        {
            SkinItem skinData = param as SkinItem;
            View.Show(skinData);
        }
    }
}
