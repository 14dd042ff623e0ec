/*
 * Random choices for the game.
 */
public class GameEngineMath
{
	// True with the given chance in percent: 0 never, 100 always.
	public static bool GetRandomBool(int percent)
	{
		return UnityEngine.Random.Range(0f, 100f) < percent;
	}
}
