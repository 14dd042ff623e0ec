/*
 * The modes the game is played in.
 */
public enum GameMode
{
	Tutorial,
	Career
}
