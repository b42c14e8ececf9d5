using System;
using UnityEngine;

/// <summary>
/// A general or fragment that can be decomposed: its icon, count and whether it is picked; a tap
/// picks or drops it.
/// </summary>
public class DecomposableUnitItem : MonoBehaviour
{
    public UISprite sprIcon;
    public UILabel lblCount;
    public GameObject objChosen;

    private GeneralFragmentProxy.DecomposableUnitVO _vo;
    public Action<GeneralFragmentProxy.DecomposableUnitVO> onClickHandler;

    public void SetData(GeneralFragmentProxy.DecomposableUnitVO vo)
    {
        _vo = vo;
        sprIcon.spriteName = vo.ico;
        lblCount.gameObject.SetActive(vo.isFragment);
        lblCount.text = vo.count.ToString();
        objChosen.SetActive(vo.chosen);
    }

    void OnClick()
    {
        _vo.chosen = !_vo.chosen;
        objChosen.SetActive(_vo.chosen);
        if (onClickHandler != null)
        {
            onClickHandler(_vo);
        }
    }
}
