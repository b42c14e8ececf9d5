/*
 * Drives the button panel shown over the relocation preview. Init chooses between paying with an
 * owned advancedmovecity item and buying one with gold, then wires the buttons. UpdateButtonState
 * reads the helper's current tile from the map view and enables the visible button only when the
 * three tiles are empty and the camp rule passes; otherwise it shows a tip. A confirm click runs
 * the checks again, may ask the player to accept losing protection, and sends the relocation
 * through onRelocate. It then posts BaseEndBuild, except when the two extra tiles are taken.
 */
using UnityEngine;
using proto_structs;
using common;

public class BaseBuildUI : MonoBehaviour
{
    private static Color enoughColor = new Color32(255, 248, 202, 255);
    private static Color notenoughColor = new Color32(255, 0, 0, 255);

    public UIButton btnTwoFund;
    public UILabel lblTwoFund;
    public UIButton btnTwoGold;
    public UILabel lblTwoGold;
    public UIButton btnTwoCancel;
    public GameObject twoBtnBack;
    public UILabel lblTipsInfo;
    public UILabel lbBuildTime;

    private string buildname;
    private int needFund = 0;
    private int needGold = 0;
    private int count = 0;
    private int index;
    private Coord currentPos;
    /// <summary>
    /// True when the player owns none of the item, so DoRelocateCity is told to buy one as part of
    /// the move.
    /// </summary>
    private bool isBuyAndUse = false;
	/// <summary>
	/// 初始化
	/// 创建按钮Update
	/// </summary>
    public void Init(string name)
    {
        // With at least one item, the item button shows the owned count. Otherwise the gold button
        // shows a price, and needGold holds that price.
        int count = App.ProxyMgr.PlayerItemProxy.GetItemCount("advancedmovecity");
        if (count > 0)
        {
            isBuyAndUse = false;
            btnTwoFund.gameObject.SetActive (true);
            btnTwoGold.gameObject.SetActive (false);
            lblTwoFund.text = count.ToString ();
        }
        else
        {
            isBuyAndUse = true;
            btnTwoFund.gameObject.SetActive (false);
            btnTwoGold.gameObject.SetActive (true);
            GDSKit.shop item = GDSKit.shop.GetInstance ("advancedmovecity");
            int showCount = 0;
            // Takes the lower of the two prices. For example, off_price 800 and default_price 1000
            // give 800; when both are equal, the default price is used.
            if (item.off_price < item.default_price)
            {
                showCount = item.off_price;
            }
            else
            {
                showCount = item.default_price;
            }
            needGold = showCount;
            lblTwoGold.text = showCount.ToString ();
        }

        UpdateButtonState();

        // The handlers are assigned with = rather than +=. A pooled panel that is initialised
        // again therefore replaces its old handlers instead of stacking them.
        UIEventListener.Get(btnTwoFund.gameObject).onClick = (GameObject go) =>
        {
            onHandleClickCreate (false);
        };

        UIEventListener.Get (btnTwoGold.gameObject).onClick = (GameObject go) =>
        {
            onHandleClickCreate (true);
        };

        UIEventListener.Get(btnTwoCancel.gameObject).onClick = (GameObject go) =>
        {
            App.EventMgr.Post(EventId.BaseEndBuild, null);
        };

    }

	/// <summary>
	/// 状态更新
	/// </summary>
    public void UpdateButtonState()
    {
        // Does nothing when no map view exists.
        if (MapView.Current == null)
        {
            return;
        }
        lblTipsInfo.gameObject.SetActive(true);
        var pos = MapView.Current.Lod0.baseBuildHelper.currentBuildPos;
        // Stored so that onRelocate later acts on the tile that these checks approved.
        currentPos = pos;
        // Checks the anchor tile and the two extra child tiles, using the same offsets as the
        // helper's GetMainAndSubTiles.
        bool allEmptyTwo = MapDataCache.CheckChildTileIsEmpty(pos.x, pos.y, 0, 0) && 
            MapDataCache.CheckChildTileIsEmpty(pos.x, pos.y, 0, -1) &&
            MapDataCache.CheckChildTileIsEmpty(pos.x, pos.y, 1, -1);
        MapTileVO tileVo = App.ProxyMgr.MapProxy.GetTile(pos);
        bool isSameCamp = tileVo.IsSameCamp((int)App.ProxyMgr.PlayerProxy.player.campType) || tileVo.IsSameCamp(CampType.CAMP_TYPE_NEUTRAL) || tileVo.level==1;

        int count = App.ProxyMgr.PlayerItemProxy.GetItemCount("advancedmovecity");
        // Only the button that Init made visible is enabled or disabled.
        if (count > 0)
        {
            btnTwoFund.isEnabled = allEmptyTwo && isSameCamp;
        }
        else
        {
            btnTwoGold.isEnabled = allEmptyTwo && isSameCamp;
        }


        // The unavailable-tile message takes precedence over the other-camp message. When both
        // checks pass, the tip is hidden.
        if (!allEmptyTwo)
            lblTipsInfo.text = DI18n.T("errors.target_tile_not_avaliable");
        else if (!isSameCamp)
            lblTipsInfo.text = DI18n.T("dialog.move_city.other_camp");
        else
            lblTipsInfo.gameObject.SetActive(false);
    }
    /// <summary>
    /// Re-reads the helper's current tile. This check covers only the two extra child tiles;
    /// CanDoRelocate is then asked for the rest.
    /// </summary>
    private void onHandleClickCreate(bool useGold)
    {
        if (MapView.Current != null)
        {
            Coord relocatePos = MapView.Current.Lod0.baseBuildHelper.currentBuildPos;
            bool allEmptyTwo = MapDataCache.CheckChildTileIsEmpty(relocatePos.x, relocatePos.y, 0, -1) &&
                MapDataCache.CheckChildTileIsEmpty(relocatePos.x, relocatePos.y, 1, -1);
            if (!allEmptyTwo)
            {
                App.GUIMgr.OpenConfirmation("Can Not Relocate");
                return;
            }
            string errorString = string.Empty;
            if (GameUtils.CanDoRelocate(relocatePos, out errorString))
            {
                MapTileVO mapTileVo = App.ProxyMgr.MapProxy.GetTile(relocatePos);
                // In a slow-down area or a no-protection area, with defence still active, a
                // double-confirm dialog is shown. onRelocate runs only from that dialog's action.
                if (mapTileVo.IsSlowDown() && App.ProxyMgr.CityProxy.DefenseRemain())
                {
                    App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm, new Tupple<string, System.Action>(DI18n.T("popup.protection_will_be_cancelled_when_teleport_in_deceleration_area"), 
                        ()=> {
                            onRelocate();
                        }), null, null, GUIMgr.GUIDialogWaitOption.WaitForEndOfQueue);
                }
                else if (mapTileVo.NotAllowProtection() && App.ProxyMgr.CityProxy.DefenseRemain())
                {
                    App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm, new Tupple<string, System.Action>(DI18n.T("popup.protection_will_be_cancelled_when_teleport_in_city_around"),
                        ()=> {
                            onRelocate();
                        }), null, null, GUIMgr.GUIDialogWaitOption.WaitForEndOfQueue);
                }
                else
                {
                    onRelocate();
                }
            }
            else 
            {
                App.GUIMgr.OpenConfirmation (DI18n.T (errorString));
            }
        }
        // The preview is ended as soon as the checks finish, whether or not a confirmation dialog
        // is still pending.
        App.EventMgr.Post(EventId.BaseEndBuild, null);
    }

    void onRelocate()
    {
        string errorString = string.Empty;
        // Checked again because onRelocate may run later, from a confirmation dialog.
        if (!GameUtils.CanDoRelocate(currentPos, out errorString))
        {
            App.GUIMgr.OpenConfirmation(DI18n.T(errorString));
            return;
        }
        SocketMgr.SuccessCallback sc = new SocketMgr.SuccessCallback(() =>
        {

            if (null != MapView.Current)
            {
                // On a successful reply, the relocation effect coroutine runs at the new tile.
                App.TaskMgr.Exec(MapView.Current.RelocateEffectCor(currentPos));
                MapTileVO mapTileVo = App.ProxyMgr.MapProxy.GetTile(currentPos);
                //添加再迁城之后，第一次迁到中间地块后，会有一个提示。
                if (mapTileVo.level == 1 && !PlayerPrefs.HasKey("HasMoveCityMiddleArea"))
                {
                    // The saved key makes the comment prompt appear only once per device.
                    PlayerPrefs.SetInt("HasMoveCityMiddleArea", 1);
                    App.GUIMgr.IsShouldPopComment();
                }
                return;
            }
        });
        SocketMgr.FailCallbak fc = new SocketMgr.FailCallbak(() =>
        {
            return;
        });
        System.Action okAction = () =>
        {
            ItemUseFunc.DoRelocateCity(System.Convert.ToUInt32(currentPos.x), System.Convert.ToUInt32(currentPos.y), isBuyAndUse, sc, fc);
        };
        // The relocation request is sent only when the spend-gold single-click trigger invokes
        // okAction.
        App.GUIMgr.TriggerSingleClick(GUIMgr.SingleClickTriggerType.SpendGold, okAction);
    }
}
