/*
 * Shows one arena opponent card with rank, name, power, level, head icon and camp icon, and raises
 * CallbackFight with that opponent when the fight button is pressed. Init must run first: it binds
 * the button and resolves the level label and camp sprite from child paths.
 */
using UnityEngine;
using proto_structs;

public class ArenaOpponentItem : MonoBehaviour
{
    public System.Action<ArenaOpponent> CallbackFight;
    public UISprite spritePlayer;
    public UILabel labelRank;
    public UILabel labelName;
    public UILabel labelPower;
    public UILabel labelLevel;
    public UISprite spriteCamp;
    public UIButton buttonFight;

    private ArenaOpponent opponent;

    public void Init() {
        // These lookups replace any inspector assignment of labelLevel and spriteCamp.
        labelLevel = transform.FindChild("spritePlayer/level/Label").GetComponent<UILabel>();
        spriteCamp = transform.FindChild("spritePlayer/camp").GetComponent<UISprite>();
        UIEventListener.Get(buttonFight.gameObject).onClick = OnButtonFightClicked;
    }
   
    public void SetData(ArenaOpponent opponent) {
        this.opponent = opponent;
        // An opponent with an empty id is a robot: it gets a fixed icon, the robot name, level
        // "100" and a blank camp sprite.
        bool isRobot = string.IsNullOrEmpty(opponent.id);
        spritePlayer.spriteName = isRobot ? "gnr_icon_valysca" : App.ProxyMgr.PlayerInfoProxy.GetPlayerIconSpriteName(PlayerIconType.Head, opponent.Icon);
        labelName.text = isRobot ? DI18n.T("dialog.arena.robot.name") : opponent.name;
        labelRank.text = "[c4b596]" + DI18n.T("common.order") + "[f0c067]" + opponent.Rank.ToString();
        labelPower.text = opponent.Power.ToString();
        labelLevel.text = isRobot ? "100" : opponent.Level.ToString();
        // The camp enum value is used as an index into CampIcon.
        spriteCamp.spriteName = isRobot ? string.Empty : RankListProxy.CampIcon[(int)opponent.camp];
    }

    public void Dispose() {
        UIEventListener.Get(buttonFight.gameObject).onClick = null;
    }

    private void OnButtonFightClicked(GameObject go) {
        CallbackFight(opponent);
    }
}
