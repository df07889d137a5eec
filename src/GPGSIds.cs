/// <summary>
/// String constants for the achievement and leaderboard identifiers and the package name. The
/// achievement constants are declared out of order; SocialUtility arranges them by distance, from
/// 20m to 200m, so they match the User.achievements indices.
/// </summary>
public static class GPGSIds {
	public const string achievement_140m = "ACHIEVEMENT_140M_ID";
	public const string achievement_180m = "ACHIEVEMENT_180M_ID";
	public const string achievement_120m = "ACHIEVEMENT_120M_ID";
	public const string leaderboard_distance = "LEADERBOARD_DISTANCE_ID";
	public const string achievement_80m = "ACHIEVEMENT_80M_ID";
	public const string package_name = "com.evlelor.Runner";
	public const string achievement_60m = "ACHIEVEMENT_60M_ID";
	public const string achievement_40m = "ACHIEVEMENT_40M_ID";
	public const string achievement_100m = "ACHIEVEMENT_100M_ID";
	public const string achievement_20m = "ACHIEVEMENT_20M_ID";
	public const string achievement_160m = "ACHIEVEMENT_160M_ID";
	public const string achievement_200m = "ACHIEVEMENT_200M_ID";
}
