/*
 * Counts the time left down with scaled time and calls what was registered when it reaches zero.
 */
using UnityEngine;

public class TimeIndicator : MonoBehaviour
{
	public float timeLeft;
	public System.Action onTimeUp;
	
	void Update()
	{
		if(timeLeft <= 0)
			return;
		
		timeLeft -= Time.deltaTime;
		
		if(timeLeft <= 0)
		{
			timeLeft = 0;
			if(onTimeUp != null)
				onTimeUp();
		}
	}
}
