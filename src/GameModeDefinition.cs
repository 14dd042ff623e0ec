/*
 * A mode the game is played in, and whether it is played by a party of players.
 */
public class GameModeDefinition
{
	public GameMode gameMode;
	public bool isPartyMode;
}
