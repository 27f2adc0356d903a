/// <summary>
/// These IDs must match the ones issued by Google for this game.
/// </summary>
public class GooglePlayConsts
{
	#region Leaderboards
	public const string LB_ID_HIGHSCORE = "YOUR_LEADERBOARD_ID";
	#endregion
	
	public const string AC_ID_AC_01 = ""; // Get resource ID from Google.
}
