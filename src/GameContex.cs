/// <summary>
/// The state of the level being played.
/// </summary>
public class GameContex {

	public static int timePlayer;
	public static int timePlayerMore;

	public static int numCoinLevel;
	public static int numCoinLevelOld;

	public static bool stopFly_GameFail;
}
