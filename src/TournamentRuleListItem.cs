/*
 * Fills one rule row with the description and score strings as given, followed by the localized
 * score suffix.
 */
using proto_structs;

public class TournamentRuleListItem : UnityEngine.MonoBehaviour {
	private const string I18N_SCORE = "dialog.tournament.score";

	public UILabel lblPrefix;
	public UILabel lblScore;
	public UILabel lblSuffix;

	public void SetData(string prefixStr, string scoreStr) {
		this.lblPrefix.text = prefixStr;
		this.lblScore.text = scoreStr;
		this.lblSuffix.text = DI18n.T(I18N_SCORE);
	}
}
