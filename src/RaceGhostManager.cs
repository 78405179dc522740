/// <summary>
/// The level the next race is run on; null for a prize tournament race.
/// </summary>
public class RaceGhostManager
{
	public static LevelInfo currentLevelInfo;
}
