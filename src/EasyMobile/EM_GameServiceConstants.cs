/*
 * Maps game-service names to string constants for two leaderboards and sixteen achievements. Each
 * value is the part of the constant's name after its prefix, with underscores shown as spaces.
 * UIManager passes the literals "Sample Leaderboard" and "RankingLeaderboard" directly instead of
 * these constants, so renaming a value here does not change those calls.
 */
namespace EasyMobile {
	public static class EM_GameServiceConstants {
		public const string Leaderboard_Sample_Leaderboard = "Sample Leaderboard";
		public const string Achievement_rank1 = "rank1";
		public const string Achievement_rank2 = "rank2";
		public const string Achievement_rank3 = "rank3";
		public const string Achievement_rank4 = "rank4";
		public const string Achievement_Sample_Achievement10 = "Sample Achievement10";
		public const string Achievement_Sample_Achievement11 = "Sample Achievement11";
		public const string Leaderboard_RankingLeaderboard = "RankingLeaderboard";
		public const string Achievement_Sample_Achievement1 = "Sample Achievement1";
		public const string Achievement_Sample_Achievement2 = "Sample Achievement2";
		public const string Achievement_Sample_Achievement3 = "Sample Achievement3";
		public const string Achievement_Sample_Achievement4 = "Sample Achievement4";
		public const string Achievement_Sample_Achievement5 = "Sample Achievement5";
		public const string Achievement_Sample_Achievement6 = "Sample Achievement6";
		public const string Achievement_Sample_Achievement7 = "Sample Achievement7";
		public const string Achievement_Sample_Achievement8 = "Sample Achievement8";
		public const string Achievement_Sample_Achievement9 = "Sample Achievement9";
		public const string Achievement_rank5 = "rank5";
	}
}
