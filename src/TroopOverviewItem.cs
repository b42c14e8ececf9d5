/*
 * Shows one troop row with its image, name, counts, a dismiss button and a troop button cloned
 * from a template, and opens the dismiss dialog for that troop's type and level.
 */
using UnityEngine;
using System.Collections.Generic;

public class TroopOverviewItem : MonoBehaviour
{
    public LoadTexture texTroop;
    public UILabel troopName;
    public UILabel inTeamCount;
    public UILabel ownCount;
    public GameObject troopItemParent;
    public UIButton btnDismiss;
    public UILabel lblDismiss;
    public TroopItem troopItemTemplate;

    /// <summary>
    /// Created from the template on the first SetData call and reused by later calls.
    /// </summary>
    private TroopItem mTroopItem;
    private TroopVO mVO;
    public TroopOverviewItem()
    {
    }

    /// <summary>
    /// Sets the TroopVO data .
    /// </summary>
    /// <param name="vo">Vo.</param>
    public void SetData(TroopVO vo)
    {
        mVO = vo;
        texTroop.spriteName = vo.textureName;
        troopName.text = vo.showName;
        inTeamCount.text = vo.inTeamCount.ToString();
        ownCount.text = vo.ownCount.ToString();
        lblDismiss.text = DI18n.T("button.dismiss");
        // Enabled only when the proxy reports a nonzero count that can be dismissed.
        btnDismiss.isEnabled = (App.ProxyMgr.TroopProxy.GetMaxCanDismissTroopCount(mVO.troopName, mVO.troopLevel) != 0);

        //clone the template and set the white part display on the texture button
        if(mTroopItem == null)
        {
            GameObject goTroopButton = Utils.AddPrefab(troopItemTemplate.gameObject, troopItemParent, Vector3.zero);
            mTroopItem = goTroopButton.GetComponent<TroopItem>();
        }
        mTroopItem.SetData(vo.troopName, vo.troopLevel);


        EventDelegate.Add(btnDismiss.onClick, OnClickDismiss);
    }

    public void OnClickDismiss()
    {
        List<string> list = new List<string>();
        list.Add(mVO.troopName);
        list.Add(mVO.troopLevel.ToString());
        // The dialog receives the troop name, then the level as text.
        App.GUIMgr.OpenDialog(GUIDialogId.TroopDismiss, list);
    }
}
