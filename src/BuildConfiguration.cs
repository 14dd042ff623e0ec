/*
 * What the platform built for supports.
 */
public class BuildConfiguration
{
	public bool leaderboardsSupported;
}
