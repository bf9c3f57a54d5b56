/// <summary>
/// The game's state shared between screens.
/// </summary>
public static class MenuPage
{
	public static int lvlscore;
	public static int totalscore;
	public static int currentLevel;
	public static bool fromlvlpage;
	public static float lvlcoins;
	public static int planenumber;
}
