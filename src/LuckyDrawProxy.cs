/// <summary>
/// The lucky draw ponds: each LUCKY_DRAW_POND_LIST tells whether a free draw is open now and posts
/// LuckyDrawResultArrived with the list.
/// </summary>
public partial class LuckyDrawProxy : Proxy
{
    private bool mCanFreeDraw;

    public override void DoInit()
    {
        RegisterPondList(true);
    }

    public override void DoDestroy()
    {
        RegisterPondList(false);
        mCanFreeDraw = false;
    }

    partial void RegisterPondList(bool add);

    public bool IsCanFreeDraw()
    {
        return mCanFreeDraw;
    }
}
