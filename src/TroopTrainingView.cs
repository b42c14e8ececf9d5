using System;
using UnityEngine;

/// <summary>
/// Training troops at a camp: the troop and its level, the quantity to train (slider, with the
/// number shown), the troops of it the player has, and the train and instant train buttons.
/// </summary>
public class TroopTrainingView : GUIView
{
    public UILabel lblTroopName;
    public UILabel lblLevel;
    public UILabel lblOwn;
    public UILabel lblQuantity;
    public UISlider sliderQuantity;
    public UIButton btnTrain;
    public UIButton btnInstantTrain;
    public UILabel lblBtnTrain;
    public UILabel lblBtnInstantTrain;
    public int maxQuantity = 1000;

    public Action hdlTrain;
    public Action hdlInstantTrain;

    public void Init()
    {
        lblBtnTrain.text = DI18n.T("button.train");
        lblBtnInstantTrain.text = DI18n.T("button.instant_train");
        UIEventListener.Get(btnTrain.gameObject).onClick = go => hdlTrain();
        UIEventListener.Get(btnInstantTrain.gameObject).onClick = go => hdlInstantTrain();
        EventDelegate.Add(sliderQuantity.onChange, () => lblQuantity.text = Quantity.ToString());
    }

    public ulong Quantity
    {
        get { return (ulong)Mathf.Max(1, Mathf.RoundToInt(sliderQuantity.value * maxQuantity)); }
    }

    public void SetData(string troopName, int level, ulong own)
    {
        lblTroopName.text = troopName;
        lblLevel.text = level.ToString();
        lblOwn.text = own.ToString();
        lblQuantity.text = Quantity.ToString();
    }
}
