/// <summary>
/// Base of the data holders. ProxyMgr makes each proxy, calls DoInit once in the stage it belongs
/// to (where it registers its network and event handlers) and DoDestroy when the session ends.
/// </summary>
public class Proxy
{
    public virtual void DoInit()
    {
    }

    public virtual void DoDestroy()
    {
    }
}
