/// <summary>
/// Keys of the saved prefs.
/// </summary>
public static class GameEnums
{
	public const string Totalscore = "Totalscore";
	public const string TotalUnlockedLevs = "TotalUnlockedLevs";
	public const string Totalflights = "Totalflights";
}
