using System;
using UnityEngine;

/// <summary>
/// One opponent the arena offers: name, level, rank and power, and the fight button.
/// </summary>
public class ArenaOpponentItem : MonoBehaviour
{
    public UILabel lblName;
    public UILabel lblLevel;
    public UILabel lblRank;
    public UILabel lblPower;
    public UISprite sprIcon;
    public UIButton btnFight;

    public void SetData(ArenaOpponent opponent, Action<ArenaOpponent> onFight)
    {
        lblName.text = opponent.name;
        lblLevel.text = opponent.Level.ToString();
        lblRank.text = opponent.Rank.ToString();
        lblPower.text = opponent.Power.ToString();
        sprIcon.spriteName = opponent.Icon;
        UIEventListener.Get(btnFight.gameObject).onClick = go => onFight(opponent);
    }
}
