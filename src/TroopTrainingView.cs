using System;
using UnityEngine;

/// <summary>
/// Training troops at a camp: the troop and its level, the troops of it the player has, the
/// quantity to train (typed, from 1 to the camp's train capacity, with what it costs), the train
/// and instant train buttons, and the speed-up of the troop's training while one runs.
/// </summary>
public class TroopTrainingView : GUIView
{
    public UILabel lblTroopName;
    public UILabel lblLevel;
    public UILabel lblOwn;
    public UIInput inputQuantity;
    public UILabel lblMax;
    public UILabel lblFood;
    public UILabel lblWood;
    public UILabel lblSilver;
    public UIButton btnTrain;
    public UIButton btnInstantTrain;
    public UIButton btnSpeedUp;
    public UILabel lblBtnTrain;
    public UILabel lblBtnInstantTrain;

    public Action hdlTrain;
    public Action hdlInstantTrain;
    public Action hdlSpeedUp;
    public Action hdlQuantityChanged;

    public void Init()
    {
        lblBtnTrain.text = DI18n.T("button.train");
        lblBtnInstantTrain.text = DI18n.T("button.instant_train");
        UIEventListener.Get(btnTrain.gameObject).onClick = go => hdlTrain();
        UIEventListener.Get(btnInstantTrain.gameObject).onClick = go => hdlInstantTrain();
        UIEventListener.Get(btnSpeedUp.gameObject).onClick = go => hdlSpeedUp();
        EventDelegate.Add(inputQuantity.onChange, () => hdlQuantityChanged());
        inputQuantity.value = "1";
    }

    /// <summary>
    /// The typed quantity; 0 when what is typed is no number.
    /// </summary>
    public ulong Quantity
    {
        get
        {
            ulong quantity;
            return ulong.TryParse(inputQuantity.value, out quantity) ? quantity : 0;
        }
    }

    public void SetData(string troopName, int level, ulong own, ulong max, GDSKit.troop_stats stats, bool training)
    {
        lblTroopName.text = troopName;
        lblLevel.text = level.ToString();
        lblOwn.text = own.ToString();
        var param = DI18n.GetCachedReplaceDic();
        param.Add("max", max);
        lblMax.text = DI18n.T("dialog.troop_training.max", param);
        ulong quantity = Quantity;
        bool valid = quantity >= 1 && quantity <= max && stats != null;
        lblFood.text = valid ? ((ulong)stats.need_food * quantity).ToString() : string.Empty;
        lblWood.text = valid ? ((ulong)stats.need_wood * quantity).ToString() : string.Empty;
        lblSilver.text = valid ? ((ulong)stats.need_silver * quantity).ToString() : string.Empty;
        btnTrain.isEnabled = valid;
        btnInstantTrain.isEnabled = valid;
        btnSpeedUp.gameObject.SetActive(training);
    }
}
