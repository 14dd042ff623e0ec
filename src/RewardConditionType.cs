/*
 * What unlocks a reward item.
 */
public enum RewardConditionType
{
	EventFinished,
	EventFinishedWithBronze,
	EventFinishedWithSilver,
	EventFinishedWithGold,
	LevelFinishedWithBronze,
	LevelFinishedWithSilver,
	LevelFinishedWithGold,
	OverallAccuracy
}
