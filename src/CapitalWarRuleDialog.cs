/*
 * Builds the capital war rules page as a column of sections, each a translated title followed by
 * one item per line of its description. The buildings section fills text placeholders with live
 * values: the march time added for attackers and removed for reinforcements, the skill duration,
 * and the cannon damage for the player's realm level. After every child is added, the UITable is
 * told to reposition them in order.
 */
using System;
using proto_structs;
using UnityEngine;

public class CapitalWarRuleDialog : GUIDialog
{
    public GameObject parent;

    public UILabel lbl_main_title;

    public GameObject rule_title_template;

    public CapitalWarRuleItem obj_content_template;

    public void Init()
    {
        Utils.SetActive(rule_title_template.gameObject, false);
        Utils.SetActive(obj_content_template.gameObject, false);
        lbl_main_title.text = DI18n.T("dialog.capital_war.rule.title");
        // Sections appear in call order, because each call appends a new child to parent.
        CreateRuleTitle("dialog.capital_war.rule.period");
        CreateRuleContent(DI18n.T("dialog.capital_war.rule.period_desc"));
        CreateRuleTitle("dialog.capital_war.rule.occupy");
        CreateRuleContent(DI18n.T("dialog.capital_war.rule.occupy_desc"));
        CreateRuleTitle("dialog.capital_war.rule.buildings");
        // Values for the buildings text placeholders, keyed by the names the translated text uses.
        var replace_dic = DI18n.GetCachedReplaceDic();
        replace_dic.Add("capital_skill_effect_attacker",
            TimeFormatter.FormatH2M2S2Trim(App.ProxyMgr.CapitalWarProxy.CapitalSkillMarchTimeAddTime));
        replace_dic.Add("capital_skill_effect_reinforce",
            TimeFormatter.FormatH2M2S2Trim(App.ProxyMgr.CapitalWarProxy.CapitalSkillMarchTimeReduceTime));
        replace_dic.Add("time",
            TimeFormatter.FormatH2M2S2Trim(int.Parse(GDSKit.parameter.GetInstance("capital_war_capital_skill_duration_time").parameter_value)));
        var realmId = App.ProxyMgr.PlayerProxy.player.realmId;
        var rp_realm = App.ProxyMgr.LoginProxy.realmList.Find(r => r.id == realmId);
        // Damage comes from the realm_level table for the realm's power level, and falls back to 0
        // when that level has no entry.
        replace_dic.Add("damage", GDSKit.realm_level.HasInstance(rp_realm.powerLevel) ?
            GDSKit.realm_level.GetInstance(rp_realm.powerLevel).cannon_damage : 0);
        CreateRuleContent(DI18n.T("dialog.capital_war.rule.buildings_desc", replace_dic));
        CreateRuleTitle("dialog.capital_war.rule.score");
        CreateRuleContent(DI18n.T("dialog.capital_war.rule.score_desc"));
        CreateRuleTitle("dialog.capital_war.rule.country_leader");
        CreateRuleContent(DI18n.T("dialog.capital_war.rule.country_leader_desc"));

        // Set once after all titles and lines are added, so the table lays every child out in a
        // single pass.
        parent.GetComponent<UITable>().repositionNow = true;
    }

    /// <summary>
    /// Takes a text key and translates it itself. CreateRuleContent takes text that has already
    /// been translated.
    /// </summary>
    private void CreateRuleTitle(string key)
    {
        GameObject title_go = GameObject.Instantiate(rule_title_template) as GameObject;
        Utils.SetActive(title_go, true);
        Utils.AddChildAndReset(parent, title_go, true, true);
        title_go.GetComponentInChildren<UILabel>().text = DI18n.T(key);
    }

    private void CreateRuleContent(string content)
    {
        // Each line of the text becomes its own item, so a text with three newline-separated lines
        // gives three items.
        string[] desces = content.Split('\n');
        for(int i = 0; i < desces.Length; i++)
        {
            CapitalWarRuleItem item = GameObject.Instantiate(obj_content_template) as CapitalWarRuleItem;
            Utils.SetActive(item.gameObject, true);
            item.SetData(desces[i]);
            Utils.AddChildAndReset(parent, item.gameObject, true, true);
        }
    }
}
