/*
 * The player's progress: the selection being played, the party, and each level's best stars and
 * accuracy, kept in the storage plist under keys built from mode, event and level names.
 */
public class PlayerProfile
{
	public GameModeDefinition selectedGameModeDefinition;
	public EventDefinition selectedEventDefinition;
	public LevelDefinition selectedLevelDefinition;
	
	public PartyPlayer[] partyPlayers;
	public PartyPlayer partyPlayer;
	
	PropertyList plist
	{
		get { return GameEngineSingleton<GameEngineStorage>.Instance.plist; }
	}
	
	static string LevelKey(string what, GameModeDefinition mode, EventDefinition eventDefinition, LevelDefinition level)
	{
		// Key example: "Accuracy/Career/Alps/Alps 1".
		return what + "/" + mode.gameMode + "/" + eventDefinition.eventName + "/" + level.levelName;
	}
	
	public int GetLevelStars(GameModeDefinition mode, EventDefinition eventDefinition, LevelDefinition level)
	{
		return plist.getInt(LevelKey("Stars", mode, eventDefinition, level), 0);
	}
	
	public void SetLevelStars(GameModeDefinition mode, EventDefinition eventDefinition, LevelDefinition level, int stars)
	{
		plist.setInt(LevelKey("Stars", mode, eventDefinition, level), stars);
	}
	
	public int GetLevelAccuracy(GameModeDefinition mode, EventDefinition eventDefinition, LevelDefinition level)
	{
		return plist.getInt(LevelKey("Accuracy", mode, eventDefinition, level), 0);
	}
	
	public void SetLevelAccuracy(GameModeDefinition mode, EventDefinition eventDefinition, LevelDefinition level, int accuracy)
	{
		plist.setInt(LevelKey("Accuracy", mode, eventDefinition, level), accuracy);
	}
	
	/// <summary>
	/// The lowest stars over the event's levels, so 0 while any level has none.
	/// </summary>
	public int GetEventStars(GameModeDefinition mode, EventDefinition eventDefinition)
	{
		int stars = 3;
		foreach(LevelDefinition level in eventDefinition.levels)
			stars = System.Math.Min(stars, GetLevelStars(mode, eventDefinition, level));
		return stars;
	}
	
	/// <summary>
	/// The level after the given one in the event, or null after the last.
	/// </summary>
	public LevelDefinition GetNextLevel(GameModeDefinition mode, EventDefinition eventDefinition, LevelDefinition level)
	{
		int next = System.Array.IndexOf(eventDefinition.levels, level) + 1;
		return next < eventDefinition.levels.Length ? eventDefinition.levels[next] : null;
	}
	
	public void SetLastPlayedLevel(LevelDefinition level, EventDefinition eventDefinition, GameModeDefinition mode)
	{
		plist.setString("LastPlayedLevel/" + mode.gameMode, eventDefinition.eventName + "/" + level.levelName);
	}
	
	/// <summary>
	/// The average of the best accuracies stored for the levels played in the mode, or in all modes
	/// when mode is null; 0 before any is stored.
	/// </summary>
	public float GetOverallAccuracy(GameModeDefinition mode)
	{
		string prefix = mode == null ? "Accuracy/" : "Accuracy/" + mode.gameMode + "/";
		int sum = 0;
		int count = 0;
		
		foreach(string key in plist.values.Keys)
		{
			if(key.StartsWith(prefix))
			{
				sum += plist.getInt(key, 0);
				count++;
			}
		}
		
		return count == 0 ? 0 : (float)sum / count;
	}
}
