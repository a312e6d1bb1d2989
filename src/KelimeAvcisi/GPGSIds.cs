/*
 * Holds string constants that other code refers to by name as identifiers: achievements for
 * stages, star counts, scores and a first word, three mode events, one leaderboard and a package
 * name.
 */
namespace KelimeAvcisi
{
	/// <summary>
	/// Being static with only const members, the class has no state and cannot be instantiated;
	/// each value is inlined into calling code at compile time, so changing one here requires
	/// callers in other assemblies to be rebuilt.
	/// </summary>
	public static class GPGSIds
	{
		public const string achievement_stage_two = "<ACHIEVEMENT_STAGE_TWO_ID>";

		public const string event_endless_mode = "<EVENT_ENDLESS_MODE_ID>";

		public const string achievement_150_star = "<ACHIEVEMENT_150_STAR_ID>";

		public const string achievement_resolute = "<ACHIEVEMENT_RESOLUTE_ID>";

		public const string achievement_stage_five = "<ACHIEVEMENT_STAGE_FIVE_ID>";

		public const string achievement_30_star = "<ACHIEVEMENT_30_STAR_ID>";

		/// <summary>
		/// Unlike every other member, this holds a dotted package name rather than an achievement,
		/// event or leaderboard identifier.
		/// </summary>
		public const string package_name = "com.example.wordgame";

		public const string achievement_90_star = "<ACHIEVEMENT_90_STAR_ID>";

		public const string achievement_1500_score = "<ACHIEVEMENT_1500_SCORE_ID>";

		public const string achievement_3000_score = "<ACHIEVEMENT_3000_SCORE_ID>";

		public const string achievement_stage_four = "<ACHIEVEMENT_STAGE_FOUR_ID>";

		public const string achievement_10000_score = "<ACHIEVEMENT_10000_SCORE_ID>";

		public const string achievement_stage_one = "<ACHIEVEMENT_STAGE_ONE_ID>";

		public const string achievement_stage_three = "<ACHIEVEMENT_STAGE_THREE_ID>";

		public const string achievement_first_word = "<ACHIEVEMENT_FIRST_WORD_ID>";

		public const string achievement_750_score = "<ACHIEVEMENT_750_SCORE_ID>";

		public const string event_level_mode = "<EVENT_LEVEL_MODE_ID>";

		public const string achievement_250_score = "<ACHIEVEMENT_250_SCORE_ID>";

		public const string achievement_120_star = "<ACHIEVEMENT_120_STAR_ID>";

		/// <summary>
		/// This is the class's single leaderboard identifier.
		/// </summary>
		public const string leaderboard_highs = "<LEADERBOARD_HIGHS_ID>";

		public const string event_rival_mode = "<EVENT_RIVAL_MODE_ID>";

		public const string achievement_60_star = "<ACHIEVEMENT_60_STAR_ID>";
	}
}
