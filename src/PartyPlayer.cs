/// <summary>
/// Keeps one local party player's record in the game storage plist under keys built from index.
/// Every property reads and writes storage directly with no cached copy, so two components with the
/// same index share one record.
/// </summary>
public class PartyPlayer : UnityEngine.MonoBehaviour 
{
	public int index;
	
	public int wonRounds
	{
		get
		{
			// Key example: index 0 gives "Player0WonRounds"; a missing key reads as 0.
			return GameEngineSingleton<GameEngineStorage>.Instance.plist.getInt("Player" + index + "WonRounds", 0);
		}
		set
		{
			GameEngineSingleton<GameEngineStorage>.Instance.plist.setInt("Player" + index + "WonRounds", value);
		}
	}
	
	public int lostRounds
	{
		get
		{
			return GameEngineSingleton<GameEngineStorage>.Instance.plist.getInt("Player" + index + "LostRounds", 0);
		}
		set
		{
			GameEngineSingleton<GameEngineStorage>.Instance.plist.setInt("Player" + index + "LostRounds", value);
		}
	}
	
	public string playerName
	{
		get
		{
			// An unnamed slot reads as "PLAYER " plus index + 1, so index 0 defaults to PLAYER 1.
			return GameEngineSingleton<GameEngineStorage>.Instance.plist.getString("Player" + index + "Name", "PLAYER " + (index + 1));
		}
		set
		{
			GameEngineSingleton<GameEngineStorage>.Instance.plist.setString("Player" + index + "Name", value);
		}
	}
	
	public bool isEnabled
	{
		get
		{
			// Slots read as disabled until enabled is stored.
			return GameEngineSingleton<GameEngineStorage>.Instance.plist.getBool("Player" + index + "Enabled", false);
		}
		set
		{
			GameEngineSingleton<GameEngineStorage>.Instance.plist.setBool("Player" + index + "Enabled", value);
		}
	}

    public int lastRoundPlayed
    {
        get
        {
            return GameEngineSingleton<GameEngineStorage>.Instance.plist.getInt("Player" + index + "LastRound", 0);
        }
        set
        {
            GameEngineSingleton<GameEngineStorage>.Instance.plist.setInt("Player" + index + "LastRound", value);
        }
    }

    public int accuracyRound
    {
        get
        {
            return GameEngineSingleton<GameEngineStorage>.Instance.plist.getInt("Player" + index + "AccuracyRound", 0);
        }
        set
        {
            GameEngineSingleton<GameEngineStorage>.Instance.plist.setInt("Player" + index + "AccuracyRound", value);
        }
    }


    public int accuracyTotal
    {
        get
        {
            return GameEngineSingleton<GameEngineStorage>.Instance.plist.getInt("Player" + index + "AccuracyTotal", 0);
        }
        set
        {
            GameEngineSingleton<GameEngineStorage>.Instance.plist.setInt("Player" + index + "AccuracyTotal", value);
        }
    }

    public int accuracy
    {
        get
        {
            int lastRound = lastRoundPlayed;

            if (lastRound == 0) return 0;

            // Average accuracy per round using integer division: a total of 250 over 3 rounds
            // gives 83. Zero rounds returns 0 instead of dividing.
            return accuracyTotal / lastRound;
        }
    }

    /// <summary>
    /// A plain field that is not stored, so it starts true on each new instance.
    /// </summary>
    public bool toPlay = true;

    /// <summary>
    /// Clears the counters and round state but leaves playerName and isEnabled in storage.
    /// </summary>
    public void Reset()
    {
        lastRoundPlayed = 0;
        accuracyTotal = 0;
        accuracyRound = 0;
        wonRounds = 0;
        lostRounds = 0;
        toPlay = true;
    }
}
