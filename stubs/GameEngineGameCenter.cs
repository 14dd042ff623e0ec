// Stand-in for the leaderboard service, which is not reached from here: it keeps the scores
// submitted to it so that a caller can read them back.
using System.Collections.Generic;

public class GameEngineGameCenter
{
	public List<(int score, int board)> submittedScores = new List<(int score, int board)>();

	public void SubmitScore(int score, int board)
	{
		submittedScores.Add((score, board));
	}
}
