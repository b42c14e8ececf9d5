/*
 * Builds one position's description card for either a camp position or a kingdom position. It
 * lists one line per granted right, plus the lines of a localized buff text. Labels are cloned
 * from a template on demand, stacked downward at lable_offset spacing and kept in label_list, so a
 * reused card reuses its labels and hides those past the current count. Kingdom positions also
 * switch the card between a normal and a debuff colour palette, which CreateLeaderDescribeWithKey
 * then applies to each line's bullet icon.
 */
using System;
using UnityEngine;
using GDSKit;
using System.Collections.Generic;

public class CampLeaderIntroduceItem : MonoBehaviour {
	public UISprite spr_position_icon;
	public UILabel lbl_position_name;
	public GameObject anchor_start;
	public UISprite spr_position_bg;
	public UISprite spr_bg;

	/// <summary>
	/// Palette for kingdom positions whose positive_negative is 1.
	/// </summary>
	public Color col_official_name;
	public Color col_official_name_bg;
	public Color col_bg;
	public Color col_tag;

	/// <summary>
	/// Palette for every other kingdom position.
	/// </summary>
	public Color col_debuff_official_name;
	public Color col_debuff_official_name_bg;
	public Color col_debuff_bg;
	public Color col_debuff_tag;

	public UILabel lbl_desc_temp;

	private List<UILabel> label_list = new List<UILabel>();
	/// <summary>
	/// Written only in the kingdom branch; read when bullet icons are coloured.
	/// </summary>
	private bool is_debuff_position = false;
	public int lable_offset = 60;

	/// <summary>
	/// When info is given, the camp branch runs; otherwise kingdom_info is read.
	/// </summary>
	public void SetData( camp_leadership info = null, kingdom_leadership kingdom_info = null ) {
		if ( info != null ) {
			spr_position_icon.spriteName = info.leader_icon;
			lbl_position_name.text = DI18n.T( "camp_leader." + info.leader_name + ".name" );
			// cnt counts the lines placed so far and is passed on 1-based, so each right set to 1
			// takes the next slot.
			int cnt = 0;

			if ( info.camp_appoint == 1 ) {
				cnt ++;
				CreateLeaderDescribeWithKey( cnt, "camp_leader_right.camp_appoint.desc", true );
			}

			if ( info.camp_notice == 1 ) {
				cnt ++;
				CreateLeaderDescribeWithKey( cnt, "camp_leader_right.camp_notice.desc", true );
			}

			if ( info.camp_mail == 1 ) {
				cnt ++;
				CreateLeaderDescribeWithKey( cnt, "camp_leader_right.camp_mail.desc", true );
			}

			if ( info.camp_banchat == 1 ) {
				cnt ++;
				CreateLeaderDescribeWithKey( cnt, "camp_leader_right.camp_banchat.desc", true );
			}

			if ( info.camp_fortressmodel == 1 ) {
				cnt ++;
				CreateLeaderDescribeWithKey( cnt, "camp_leader_right.camp_fortressmodel.desc", true );
			}

			if ( info.camp_specialchat == 1 ) {
				cnt ++;
				CreateLeaderDescribeWithKey( cnt, "camp_leader_right.camp_specialchat.desc", true );
			}

			// The skill line is added for every camp position.
			cnt ++;
			CreateLeaderDescribeWithKey( cnt, "camp_leader_right.camp_skill.desc", true );

			// The buff text is found by position name and split on newlines, one label per line;
			// only the first camp buff line gets a bullet icon.
			string buff_desc_key = DI18n.T("camp_leader_right.leader_buff_" + info.leader_name + ".desc");
			string[] buff_desc_list = buff_desc_key.Split( '\n' );
			for ( int i = 0; i < buff_desc_list.Length; i ++ ) {
				cnt ++;
				CreateLeaderDescribeWithKey( cnt, buff_desc_list[i], false, i == 0 );
			}

			// Hides labels left over from an earlier, longer fill, e.g. 8 labels with cnt 5 hides
			// indices 5 to 7.
			if ( cnt < label_list.Count ) {
				for ( int i = 0; i < (label_list.Count - cnt); i ++ ) {
					Utils.SetActive(label_list[cnt + i].gameObject, false);
				}
			}
		} else {
			// 1 marks a normal kingdom position; any other value uses the debuff palette.
			if ( kingdom_info.positive_negative == 1 ) {
				lbl_position_name.color = col_official_name;
				spr_position_bg.color = col_official_name_bg;
				spr_bg.color = col_bg;
				is_debuff_position = false;
			} else {
				lbl_position_name.color = col_debuff_official_name;
				spr_position_bg.color = col_debuff_official_name_bg;
				spr_bg.color = col_debuff_bg;
				is_debuff_position = true;
			}

			spr_position_icon.spriteName = kingdom_info.leader_icon;
			lbl_position_name.text = DI18n.T( "kingdom_leader." + kingdom_info.leader_name + ".name" );

			int cnt = 0;
			if ( kingdom_info.kingdom_appoint == 1 ) {
				cnt ++;
				CreateLeaderDescribeWithKey( cnt, "kingdom_leader_right.kingdom_appoint.desc", true  );
			}

			if ( kingdom_info.kingdom_notice == 1 ) {
				cnt ++;
				CreateLeaderDescribeWithKey( cnt, "kingdom_leader_right.kingdom_notice.desc", true  );
			}
			
			if ( kingdom_info.kingdom_banchat == 1 ) {
				cnt ++;
				CreateLeaderDescribeWithKey( cnt, "kingdom_leader_right.kingdom_banchat.desc", true  );
			}
			
			if ( kingdom_info.kingdom_specialchat == 1 ) {
				cnt ++;
				CreateLeaderDescribeWithKey( cnt, "kingdom_leader_right.kingdom_special.desc", true  );
			}

			string buff_desc_key = DI18n.T("kingdom_leader_right.leader_buff_" + kingdom_info.leader_name + ".desc");
			string[] buff_desc_list = buff_desc_key.Split( '\n' );
			for ( int i = 0; i < buff_desc_list.Length; i ++ ) {
				cnt ++;
				// Kingdom buff lines keep the default need_icon, so each of them gets a bullet.
				CreateLeaderDescribeWithKey( cnt, buff_desc_list[i], false );
			}

			if ( cnt < label_list.Count ) {
				for ( int i = 0; i < (label_list.Count - cnt); i ++ ) {
					Utils.SetActive(label_list[cnt + i].gameObject, false);
				}
			}
		}
	}

	/// <summary>
	/// is_key decides whether the text is a localization key or literal text; the label's first
	/// child must carry the UISprite used as the bullet.
	/// </summary>
	private void CreateLeaderDescribeWithKey( int cnt, string key, bool is_key = true, bool need_icon = true ) {
		UILabel cur_label = GetLabel( cnt );

		Utils.SetActive( cur_label.gameObject, true );
		// Line n sits at y = -(n-1)*lable_offset under anchor_start.
		cur_label.transform.localPosition = new Vector3( 0, -( cnt - 1) * lable_offset, 0 );

		if ( is_key ) {
			cur_label.text = DI18n.T( key );
		} else {
			cur_label.text = key;
		}

		UISprite icon = cur_label.transform.GetChild( 0 ).GetComponent<UISprite>();
		if ( need_icon == false ) {
			Utils.SetActive( icon.gameObject, false );
		} else {
			Utils.SetActive( icon.gameObject, true );
			if ( is_debuff_position ) {
				icon.color = col_debuff_tag;
			} else {
				icon.color = col_tag;
			}
		}
	}

	private UILabel GetLabel( int create_count ) {
		// Reuses the label at create_count-1 when it exists; otherwise it clones one, which needs
		// counts to come in increasing order so the new label lands at that index.
		if ( create_count <= label_list.Count ) {
			return label_list[create_count - 1];
		}

		UILabel cur_label = UnityEngine.Object.Instantiate(lbl_desc_temp) as UILabel;
		Utils.AddChildAndReset( anchor_start, cur_label.gameObject, true, true );
		label_list.Add( cur_label );
		return cur_label;
	}
}
