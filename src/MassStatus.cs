/// <summary>
/// Mass states for each role (attacker, member, defender, helper, audience) and stage, with None at
/// 0 and Recall last.
/// </summary>
public enum MassStatus
{
	None = 0,

	Attacker_Wait,
	Attacker_March,
	Attacker_Battle,

	Member_March,
	Member_Wait,
	Member_MassMarch,
	Member_Battle,

	Defender_Wait,
	Defender_March,
	Defender_Battle,

	Helper_Wait,
	Helper_March,
	Helper_Battle,

	Audience_CanJoin,
	Audience_March,
	Audience_Battle,

	Recall
}
