/*
 * Lists how tournament points are earned. GenerateList turns each TournamentRules entry into one
 * or more text rows by looking up the rule's config record by id, and the ListView shows them as
 * TournamentRuleListItem rows. Descriptions and score strings are kept in two parallel lists whose
 * indexes must stay paired, and the header description comes from the first rule only. Rows are
 * created when the list asks for them and destroyed when it returns them, with no pooling.
 */
using System;
using System.Collections.Generic;
using proto_structs;
using GDSKit;

public class TournamentRuleDialog : GUIDialog {
	public const string I18N_CONFIRM = "button.confirm";

	public UILabel lblDesc;
	public UILabel lblConfirm;
	public ListView lsvRules;
	public TournamentRuleListItem pfbListItem;

	/// <summary>
	/// descList[i] is the label for row i and scoreList[i] is its score text. Every branch in
	/// GenerateList adds to both in the same order, so the counts stay equal.
	/// </summary>
	private List<string> descList = new List<string>();
	private List<string> scoreList = new List<string>();

	/// <summary>
	/// GenerateList runs before the handlers are set, so an unsupported rule type throws out of
	/// SetData and the list is never wired or reloaded.
	/// </summary>
	public void SetData(List<TournamentRules> rules){
		this.lblConfirm.text = DI18n.T(I18N_CONFIRM);
		this.GenerateList(rules);
		this.lsvRules.getItemCountHandler = () => {
			return descList.Count;
		};
		// Every rule row has a fixed height of 53.
		this.lsvRules.getItemHeightHandler = (idx) => {
			return 53;
		};
		this.lsvRules.getItemHandler = (idx) => {
			// Each row is freshly instantiated and bound here; updateItemDataHandler is empty, so
			// data is only set at creation.
			var item = Instantiate(this.pfbListItem);
			item.SetData(this.descList[idx], this.scoreList[idx]);
			return item.gameObject;
		};
		this.lsvRules.returnItemHandler = (obj, idx) => {
			// Returned rows are destroyed at once instead of pooled.
			DestroyImmediate(obj);
		};
		this.lsvRules.updateItemDataHandler = (obj, idx) => {

		};
		this.lsvRules.ResetPosition();
		this.lsvRules.ReloadData();
	}

	/// <summary>
	/// Clears both lists first so a second SetData call rebuilds them rather than appending. Each
	/// known type adds a fixed number of rows: gathering 3, general exp 1, enhance 1, flag placing
	/// 2, glory 1, killing 14, training 7, alliance territory 4. For rules [gathering, killing] the
	/// list has 17 rows and the header uses the gathering text.
	/// </summary>
	private void GenerateList(List<TournamentRules> rules){
		this.descList.Clear();
		this.scoreList.Clear();

		// Set by the first rule whose type matches, so lblDesc shows only that rule's description;
		// with an empty rules list lblDesc is left unchanged.
		bool isDefault = false;
		foreach(var rule in rules){
			// Three rows: food, wood and silver, each with a + prefixed score.
			if(rule.type == TournamentRuleType.TOURNAMENT_RULE_TYPE_GATHERING){
				var vo = tournament_rule_gather.GetInstance(rule.id);
				this.descList.Add(DI18n.T("tournament_rule_gather.food.score"));
				this.scoreList.Add("+" + vo.score_food);

				this.descList.Add(DI18n.T("tournament_rule_gather.wood.score"));
				this.scoreList.Add("+" + vo.score_wood);

				this.descList.Add(DI18n.T("tournament_rule_gather.silver.score"));
				this.scoreList.Add("+" + vo.score_silver);
				if(!isDefault){
					this.lblDesc.text =  DI18n.T("tournament_rule.gather.desc");
					isDefault = true;
				}
			} else if(rule.type == TournamentRuleType.TOURNAMENT_RULE_TYPE_GENERAL_EXP){
				var vo = tournament_rule_general_exp.GetInstance(rule.id);
				this.descList.Add(DI18n.T("tournament_rule_general_exp.exp.score"));
				this.scoreList.Add("+" + vo.score_factor);
				if(!isDefault){
					this.lblDesc.text =  DI18n.T("tournament_rule.general_exp.desc");
					isDefault = true;
				}
			} else if(rule.type == TournamentRuleType.TOURNAMENT_RULE_TYPE_GENERAL_ENHANCE){
				var vo = tournament_rule_general_enhance.GetInstance(rule.id);
				this.descList.Add(DI18n.T("tournament_rule_general_enhance.enhance.score"));
				this.scoreList.Add("+" + vo.score_factor);
				if(!isDefault){
					this.lblDesc.text =  DI18n.T("tournament_rule.general_enhance.desc");
					isDefault = true;
				}
			} else if(rule.type == TournamentRuleType.TOURNAMENT_RULE_TYPE_PLACED_FLAG){
				var vo = tournament_rule_flagplacing.GetInstance(rule.id);
				this.descList.Add(DI18n.T("tournament_rule.alliance_flag_placing.score.1"));
				this.scoreList.Add("+" + vo.domestic_score_factor);
				this.descList.Add(DI18n.T("tournament_rule.alliance_flag_placing.score.2"));
				this.scoreList.Add("+" + vo.foreign_score_factor);
				if(!isDefault){
					this.lblDesc.text =  DI18n.T("tournament_rule.alliance_flag_placing.desc");
					isDefault = true;
				}
				
			} else if(rule.type == TournamentRuleType.TOURNAMENT_RULE_TYPE_GLORY){
				var vo = tournament_rule_glory.GetInstance(rule.id);
				this.descList.Add(DI18n.T("tournament_rule.glory.score"));
				this.scoreList.Add("+" + vo.glory_score.ToString());
				if(!isDefault){
					this.lblDesc.text =  DI18n.T("tournament_rule.glory.desc");
					isDefault = true;
				}
				
			} else if(rule.type == TournamentRuleType.TOURNAMENT_RULE_TYPE_KILLING){
				var vo = tournament_rule_kill_troop.GetInstance(rule.id);
				this.descList.Add(DI18n.T("tournament_rule.kill_troop_1_domestic.score"));
				this.scoreList.Add("+" + vo.kill_troop_1_domestic.ToString());
				this.descList.Add(DI18n.T("tournament_rule.kill_troop_2_domestic.score"));
				this.scoreList.Add("+" + vo.kill_troop_2_domestic.ToString());
				this.descList.Add(DI18n.T("tournament_rule.kill_troop_3_domestic.score"));
				this.scoreList.Add("+" + vo.kill_troop_3_domestic.ToString());
				this.descList.Add(DI18n.T("tournament_rule.kill_troop_4_domestic.score"));
				this.scoreList.Add("+" + vo.kill_troop_4_domestic.ToString());
				this.descList.Add(DI18n.T("tournament_rule.kill_troop_5_domestic.score"));
				this.scoreList.Add("+" + vo.kill_troop_5_domestic.ToString());
				this.descList.Add(DI18n.T("tournament_rule.kill_troop_6_domestic.score"));
				this.scoreList.Add("+" + vo.kill_troop_6_domestic.ToString());
				this.descList.Add(DI18n.T("tournament_rule.kill_troop_7_domestic.score"));
				this.scoreList.Add("+" + vo.kill_troop_7_domestic.ToString());

				this.descList.Add(DI18n.T("tournament_rule.kill_troop_1_foreign.score"));
				this.scoreList.Add("+" + vo.kill_troop_1_foreign.ToString());
				this.descList.Add(DI18n.T("tournament_rule.kill_troop_2_foreign.score"));
				this.scoreList.Add("+" + vo.kill_troop_2_foreign.ToString());
				this.descList.Add(DI18n.T("tournament_rule.kill_troop_3_foreign.score"));
				this.scoreList.Add("+" + vo.kill_troop_3_foreign.ToString());
				this.descList.Add(DI18n.T("tournament_rule.kill_troop_4_foreign.score"));
				this.scoreList.Add("+" + vo.kill_troop_4_foreign.ToString());
				this.descList.Add(DI18n.T("tournament_rule.kill_troop_5_foreign.score"));
				this.scoreList.Add("+" + vo.kill_troop_5_foreign.ToString());
				this.descList.Add(DI18n.T("tournament_rule.kill_troop_6_foreign.score"));
				this.scoreList.Add("+" + vo.kill_troop_6_foreign.ToString());
				this.descList.Add(DI18n.T("tournament_rule.kill_troop_7_foreign.score"));
				this.scoreList.Add("+" + vo.kill_troop_7_foreign.ToString());
				if(!isDefault){
					this.lblDesc.text =  DI18n.T("tournament_rule.kill_troop.desc");
					isDefault = true;
				}
				
			} else if(rule.type == TournamentRuleType.TOURNAMENT_RULE_TYPE_TRAINING){
				var vo = tournament_rule_train_troop.GetInstance(rule.id);
				this.descList.Add(DI18n.T("tournament_rule.train_troop_1.score"));
				this.scoreList.Add("+" + vo.train_troop_1.ToString());
				this.descList.Add(DI18n.T("tournament_rule.train_troop_2.score"));
				this.scoreList.Add("+" + vo.train_troop_2.ToString());
				this.descList.Add(DI18n.T("tournament_rule.train_troop_3.score"));
				this.scoreList.Add("+" + vo.train_troop_3.ToString());
				this.descList.Add(DI18n.T("tournament_rule.train_troop_4.score"));
				this.scoreList.Add("+" + vo.train_troop_4.ToString());
				this.descList.Add(DI18n.T("tournament_rule.train_troop_5.score"));
				this.scoreList.Add("+" + vo.train_troop_5.ToString());
				this.descList.Add(DI18n.T("tournament_rule.train_troop_6.score"));
				this.scoreList.Add("+" + vo.train_troop_6.ToString());
				this.descList.Add(DI18n.T("tournament_rule.train_troop_7.score"));
				this.scoreList.Add("+" + vo.train_troop_7.ToString());
				if(!isDefault){
					this.lblDesc.text =  DI18n.T("tournament_rule.train_troop.desc");
					isDefault = true;
				}
			} else if(rule.type == TournamentRuleType.TOURNAMENT_RULE_TYPE_ALLIANCE_TERRITORY_DAMAMGE_COUNT){
				var vo = tournament_rule_alliance_flag.GetInstance(rule.id);
				this.descList.Add(DI18n.T("tournament_rule_alliance_flag.domestic_attack_alliance_flag_score.score"));
				this.scoreList.Add("+" + vo.domestic_attack_alliance_flag_score.ToString());
				this.descList.Add(DI18n.T("tournament_rule_alliance_flag.foreign_attack_alliance_flag_score.score"));
				this.scoreList.Add("+" + vo.foreign_attack_alliance_flag_score.ToString());
				this.descList.Add(DI18n.T("tournament_rule_alliance_flag.domestic_alliance_flag_score.score"));
				this.scoreList.Add("+" + vo.domestic_alliance_flag_score.ToString());
				this.descList.Add(DI18n.T("tournament_rule_alliance_flag.foreign_alliance_flag_score.score"));
				this.scoreList.Add("+" + vo.foreign_alliance_flag_score.ToString());
				if(!isDefault){
					this.lblDesc.text =  DI18n.T("tournament_rule.alliance_flag.desc");
					isDefault = true;
				}
				
			} else{
				throw new NotImplementedException();
			}
		}
	}
}
