/*
 * Shows a player's head in battle. A Died status shows the died icon. The other two statuses show
 * the live sprite and mirror it for the attacking side. Waiting turns the in-battle animator off
 * and InBattle turns it on.
 */
using UnityEngine;

public class BattlePlayerHead : MonoBehaviour {

    public GameObject playerHead;
    public GameObject diedHead;

    public Animator inBattle;

    public void SetPlayerBattleStatus(bool isAttack, PlayerBattleStatus.BattleStatus status)
    {
        if (status == PlayerBattleStatus.BattleStatus.Died)
        {
            Utils.SetActive(playerHead, false);
            Utils.SetActive(diedHead, true);
        }
        else if (status == PlayerBattleStatus.BattleStatus.Waiting)
        {
            Utils.SetActive(playerHead, true);
            Utils.SetActive(diedHead, false);

            if (isAttack)
            {
                // The flip is set only when isAttack is true. A defender's head keeps whatever
                // flip the sprite already has.
                playerHead.GetComponent<UISprite>().flip = UIBasicSprite.Flip.Horizontally;
            }
            // Waiting also resets the tint to white. The InBattle branch leaves the colour alone.
            inBattle.enabled = false;
            playerHead.GetComponent<UISprite>().color = Color.white;

        }
        else if (status == PlayerBattleStatus.BattleStatus.InBattle)
        {
            Utils.SetActive(playerHead, true);
            Utils.SetActive(diedHead, false);

            if (isAttack)
            {
                playerHead.GetComponent<UISprite>().flip = UIBasicSprite.Flip.Horizontally;
            }
            inBattle.enabled = true;
        }
    }

}
