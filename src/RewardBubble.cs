/// <summary>
/// Shows one reward: Show copies the text, unlock condition and sprite from rewardItem into the UI,
/// OnFullyVisible plays the attached sound, and OnAnimationDone destroys the bubble 0.1 seconds
/// later.
/// </summary>
public class RewardBubble : UnityEngine.MonoBehaviour 
{
	public UnityEngine.UI.Text 		rewardText;
	public UnityEngine.UI.Text		rewardCondition;
	public UnityEngine.UI.Image 	rewardImage;
	public RewardItem 				rewardItem;
	public UnityEngine.UI.Text 		labelImageText;
	
	public void Show()
	{
		rewardText.text = rewardItem.rewardText;
		rewardCondition.text = GameEngineSingleton<RewardManager>.Instance.GetUnlockTextForRewardItem(rewardItem);
		
		rewardImage.sprite = rewardItem.rewardSprite;
		
		// Hidden first, so an item without image text shows no label; non-empty text is shown in
		// the item's colour.
		labelImageText.gameObject.SetActive(false);
		if(!string.IsNullOrEmpty(rewardItem.rewardImageText))
		{
			labelImageText.text = rewardItem.rewardImageText;
			labelImageText.color = rewardItem.rewardImageTextColor;
			labelImageText.gameObject.SetActive(true);
		}
	}
	
	public void OnFullyVisible()
	{
		GetComponent<UnityEngine.AudioSource>().Play();
	}
	
	public void OnAnimationDone()
	{
		UnityEngine.Object.Destroy(gameObject, 0.1f);
	}
}
