using System.Collections.Generic;
using UnityEngine;
using GDSKit;

/// <summary>
/// The generals' fragments: the grid of fragments held (or, with none, the notice), the chosen
/// fragment's composition (how many held, how many needed), and the general it makes, shown with
/// an effect of its quality's colour once composed.
/// </summary>
public class FragmentManageView : GUIView
{
    public FragmentGrid fragmentGrid;
    public FragmentComposite fragmentComposite;
    public GameObject displayRoot;
    public UILabel lblGeneralName;
    public UILabel lblGeneralDesc;
    public UILabel lblNoFragment;
    public UISprite sprEffect;

    public void Init()
    {
        fragmentGrid.Init();
        lblNoFragment.text = DI18n.T("dialog.fragment.none");
        displayRoot.SetActive(false);
    }

    /// <summary>
    /// While a general just made is being shown, the display stays as it is.
    /// </summary>
    public void SetGridData(List<FragmentGridItem.FragmentVO> vos, bool isShowingNewGeneral)
    {
        fragmentGrid.SetData(vos);
        lblNoFragment.gameObject.SetActive(vos.Count == 0);
        if (!isShowingNewGeneral)
        {
            fragmentComposite.gameObject.SetActive(vos.Count > 0);
            displayRoot.SetActive(vos.Count > 0);
        }
    }

    public void SetCompositeData(FragmentComposite.CompositeVO vo)
    {
        fragmentComposite.gameObject.SetActive(true);
        fragmentComposite.SetData(vo);
    }

    public void SetDisplayData(general_stats general, FragmentComposite.CompositeVO vo)
    {
        displayRoot.SetActive(true);
        lblGeneralName.text = DI18n.T("general." + general.general_name + ".name");
        lblGeneralDesc.text = vo.currentNumber + "/" + vo.demandNumber;
    }

    public void PlayCompositeEffect(Color qualityColor)
    {
        sprEffect.color = qualityColor;
        sprEffect.gameObject.SetActive(true);
    }
}
