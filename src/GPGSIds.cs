/*
 * String constants giving Play Games identifiers for achievements at score thresholds from 10 to
 * 10000 and for one high-score leaderboard.
 */
using UnityEngine;

public static class GPGSIds { 
	/// <summary>
	/// The entries are not in numeric order, so refer to each one by its name.
	/// </summary>
	public const string achievement_score_10 = "YOUR_ACHIEVEMENT_SCORE_10_ID"; 

	public const string achievement_score_500 = "YOUR_ACHIEVEMENT_SCORE_500_ID"; 

	public const string achievement_score_2000 = "YOUR_ACHIEVEMENT_SCORE_2000_ID"; 

	public const string achievement_score_250 = "YOUR_ACHIEVEMENT_SCORE_250_ID"; 

	public const string achievement_score_50 = "YOUR_ACHIEVEMENT_SCORE_50_ID"; 

	/// <summary>
	/// The only leaderboard identifier; every other constant here names an achievement.
	/// </summary>
	public const string leaderboard_high_score = "YOUR_LEADERBOARD_HIGH_SCORE_ID"; 
 
	public const string achievement_score_10000 = "YOUR_ACHIEVEMENT_SCORE_10000_ID"; 

	public const string achievement_score_1500 = "YOUR_ACHIEVEMENT_SCORE_1500_ID"; 

	public const string achievement_score_100 = "YOUR_ACHIEVEMENT_SCORE_100_ID"; 

	public const string achievement_score_750 = "YOUR_ACHIEVEMENT_SCORE_750_ID"; 

	public const string achievement_score_1000 = "YOUR_ACHIEVEMENT_SCORE_1000_ID"; 
}
