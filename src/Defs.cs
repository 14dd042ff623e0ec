/*
 * The game's fixed figures and rules.
 */
public class Defs
{
	// Metres per second to kilometres per hour.
	public const float speedToKmhRatio = 3.6f;
	
	// Landing accuracy in percent to stars: 3 from 90, 2 from 75, 1 from 50.
	public static int PercentToStars(float percent)
	{
		if(percent >= 90) return 3;
		if(percent >= 75) return 2;
		if(percent >= 50) return 1;
		return 0;
	}
}
