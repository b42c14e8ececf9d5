/// <summary>
/// Base class for the camp-leader tabs. The first SetActiveSelfAction call runs Init once, whether
/// it shows or hides the tab.
/// </summary>
public abstract class CampLeaderBaseSubView : UnityEngine.MonoBehaviour
{
    public bool is_inited = false;

    public bool is_capital_leader_type = false;

    public abstract void Init();

    public void SetActiveSelfAction(bool active_self)
    {
        gameObject.SetActive(active_self);
        if(is_inited == false)
        {
            Init();
            is_inited = true;
        }
    }
}
