/*
 * Holds string identifiers for achievements and leaderboards as compile-time constants, so callers
 * reference a name instead of repeating the literal. There are two leaderboard constants and
 * sixteen achievement constants. Being const, each value is copied into the code that uses it when
 * that code is compiled, so callers in other assemblies keep an old value until they are rebuilt.
 */
using UnityEngine;

public static class EM_GPGSIds
{
	public const string achievement_starter = "YOUR_ACHIEVEMENT_ID_STARTER";
	public const string achievement_champion = "YOUR_ACHIEVEMENT_ID_CHAMPION";
	public const string leaderboard_my_score = "YOUR_LEADERBOARD_ID_MY_SCORE";
	public const string achievement_bigger = "YOUR_ACHIEVEMENT_ID_BIGGER";
	public const string achievement_world_master = "YOUR_ACHIEVEMENT_ID_WORLD_MASTER";
	public const string leaderboard_rank_leaderboard = "YOUR_LEADERBOARD_ID_RANK";
	public const string achievement_world_expert = "YOUR_ACHIEVEMENT_ID_WORLD_EXPERT";
	public const string achievement_expert = "YOUR_ACHIEVEMENT_ID_EXPERT";
	public const string achievement_majician = "YOUR_ACHIEVEMENT_ID_MAJICIAN";
	/// <summary>
	/// The five rank achievements share one naming pattern, numbered 1 to 5.
	/// </summary>
	public const string achievement_rank_1 = "YOUR_ACHIEVEMENT_ID_RANK_1";
	public const string achievement_rank_2 = "YOUR_ACHIEVEMENT_ID_RANK_2";
	public const string achievement_rank_3 = "YOUR_ACHIEVEMENT_ID_RANK_3";
	public const string achievement_rank_4 = "YOUR_ACHIEVEMENT_ID_RANK_4";
	public const string achievement_rank_5 = "YOUR_ACHIEVEMENT_ID_RANK_5";
	public const string achievement_master = "YOUR_ACHIEVEMENT_ID_MASTER";
	public const string achievement_intermediate = "YOUR_ACHIEVEMENT_ID_INTERMEDIATE";
	public const string achievement_world_champion = "YOUR_ACHIEVEMENT_ID_WORLD_CHAMPION";
	public const string achievement_universal_expert = "YOUR_ACHIEVEMENT_ID_UNIVERSAL_EXPERT";
}
