using proto_structs;

/// <summary>
/// The enhance tab of the generals' hall: the general's enhancements and evolutions, and the
/// enhance, evolve and evolve-with-item buttons.
/// </summary>
public class GeneralEnhancement : UnityEngine.MonoBehaviour
{
    public UILabel lblEnhance;
    public UILabel lblEvolve;
    public UIButton btnEnhance;
    public UIButton btnEvolve;
    public UIButton btnUseItemEvolve;

    public void SetData(General general, GeneralProxy.GeneralFinalInfo info)
    {
        lblEnhance.text = general.enhanseTimes.ToString();
        lblEvolve.text = general.evolveTimes.ToString();
        bool can = App.ProxyMgr.GeneralProxy.CanGeneralEnhanceOrEnvolve(general.id);
        btnEnhance.isEnabled = can;
        btnEvolve.isEnabled = can;
    }
}
