/*
 * A reward the player can unlock: what it shows, the condition that unlocks it, and whether it is
 * unlocked, kept in the storage plist under a key built from the condition.
 */
public class RewardItem
{
	public string rewardText;
	public UnityEngine.Sprite rewardSprite;
	public string rewardImageText;
	public UnityEngine.Color rewardImageTextColor;
	
	public RewardConditionType conditionType;
	public string conditionName;
	public int conditionValue;
	
	public bool isUnlocked
	{
		get
		{
			// Key example: "RewardEventFinishedAlps0Unlocked".
			return GameEngineSingleton<GameEngineStorage>.Instance.plist.getBool("Reward" + conditionType + conditionName + conditionValue + "Unlocked", false);
		}
		set
		{
			GameEngineSingleton<GameEngineStorage>.Instance.plist.setBool("Reward" + conditionType + conditionName + conditionValue + "Unlocked", value);
		}
	}
}
