/*
 * A progress bar in percent. It runs on unscaled time, since the results screen may open while the
 * game is paused, and reports each whole value it reaches.
 */
using UnityEngine;

public class Progress : MonoBehaviour
{
	public UnityEngine.UI.Image imageProgress;
	
	public void SetProgress(int target, float duration, System.Action<int> onProgress)
	{
		StartCoroutine(Animate(target, duration, onProgress));
	}
	
	System.Collections.IEnumerator Animate(int target, float duration, System.Action<int> onProgress)
	{
		float elapsed = 0;
		int reached = 0;
		
		while(reached < target)
		{
			yield return null;
			
			elapsed += Time.unscaledDeltaTime;
			int value = (int)(target * System.Math.Min(elapsed / duration, 1));
			imageProgress.fillAmount = value / 100f;
			
			// Values passed within one frame are reported in turn, the target last.
			while(reached < value)
				onProgress(++reached);
		}
	}
}
