/*
 * Holds the reward items, unlocks those whose condition is met, and tells how each is unlocked.
 */
using System.Collections.Generic;

public class RewardManager
{
	public List<RewardItem> rewardItems = new List<RewardItem>();
	
	/// <summary>
	/// Unlocks each locked item of the condition type whose name matches; for OverallAccuracy, each
	/// whose value the overall accuracy over all modes has reached.
	/// </summary>
	public void AccountForReward(RewardConditionType type, string name)
	{
		foreach(RewardItem item in rewardItems)
		{
			if(item.isUnlocked || item.conditionType != type)
				continue;
			
			if(type == RewardConditionType.OverallAccuracy)
			{
				if(GameEngineSingleton<PlayerProfile>.Instance.GetOverallAccuracy(null) >= item.conditionValue)
					item.isUnlocked = true;
			}
			else if(item.conditionName == name)
			{
				item.isUnlocked = true;
			}
		}
	}
	
	public string GetUnlockTextForRewardItem(RewardItem item)
	{
		switch(item.conditionType)
		{
			case RewardConditionType.OverallAccuracy:
				return "REACH " + item.conditionValue + "% OVERALL ACCURACY";
			case RewardConditionType.EventFinishedWithBronze:
			case RewardConditionType.LevelFinishedWithBronze:
				return "FINISH " + item.conditionName + " WITH BRONZE";
			case RewardConditionType.EventFinishedWithSilver:
			case RewardConditionType.LevelFinishedWithSilver:
				return "FINISH " + item.conditionName + " WITH SILVER";
			case RewardConditionType.EventFinishedWithGold:
			case RewardConditionType.LevelFinishedWithGold:
				return "FINISH " + item.conditionName + " WITH GOLD";
			default:
				return "FINISH " + item.conditionName;
		}
	}
}
