/*
 * The jumper: holds the outcome and figures of the jump that the results screen reads, and pauses
 * or resumes the game for the tutorial hints.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
	public LandingResult finalLandingResult;
	public float landingAccuracy;
	public float flyingHeight;
	public float jumpOffSpeed;
	public float highestSpeed;
	public float landingSpeed;
	
	public bool hasCollided;
	public bool hasMissedIntermediate;
	public bool hasOverstepped;
	public bool hasTimeout;
	
	public bool inputLocked;
	public TutorialText activeTutorialText;
	
	void Awake()
	{
		Global.player = this;
	}
	
	public void PausePlayer()
	{
		Time.timeScale = 0;
	}
	
	public void ResumePlayer()
	{
		Time.timeScale = 1;
	}
}
