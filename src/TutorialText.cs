/// <summary>
/// A tutorial hint whose TextMeshPro children stay hidden until Trigger shows them. Trigger fires
/// on entering its box or when the cinematic opening ends, depending on its flags. When shown, the
/// hint can hide the configuration controls, unlock input and pause the player, and it registers
/// itself as the player's active hint. PlayerInput then ends the hint.
/// </summary>
public class TutorialText : UnityEngine.MonoBehaviour 
{
	public bool activeOnWake;
	public bool triggerOnCinematicOpeningDone;
	public bool triggerOnBox;
	
	public bool unlockInputOnTrigger;
	public bool lockInputOnTrigger;
	public bool lockInputOnEnd;
	
	public bool pausePlayer;
	public bool resumePlayer;
	
	public bool hideConfiguration = false;
	public bool showConfiguration = false;
	
	[UnityEngine.HideInInspector]
	public bool triggered;
	
	public TutorialText[] preTriggered;
	
	UnityEngine.MeshRenderer meshRenderer;
	
	public void Awake()
	{
		if(!activeOnWake)
		{
			foreach(UnityEngine.Transform childTransform in this.transform)
			{
				if(childTransform.GetComponent<TMPro.TextMeshPro>())
					childTransform.gameObject.SetActive(false);
			}
		}
	}
	
	public void Trigger()
	{
		// Fires once. If any hint in preTriggered has not fired yet, it returns without marking
		// itself, so a later attempt can still succeed.
		if(triggered)
			return;
		
		if(preTriggered != null)
		{
			foreach(TutorialText preTriggeredText in preTriggered)
			{
				if(!preTriggeredText.triggered)
					return;
			}
		}
		
		triggered = true;
		
		
		foreach(UnityEngine.Transform childTransform in this.transform)
		{
			if(childTransform.GetComponent<TMPro.TextMeshPro>())
				childTransform.gameObject.SetActive(true);
		}
		
		if(hideConfiguration)
		{
			Global.global.hud.ShowConfigurationControls(false);
		}
		
		if(unlockInputOnTrigger)
		{
			Global.player.inputLocked = false;
		}
		
		if(pausePlayer)
		{
			Global.player.PausePlayer();
		}
		
		Global.player.activeTutorialText = this;
	}
	
	public void PlayerInput()
	{
		if(lockInputOnEnd)
		{
			Global.player.inputLocked = true;
		}
		
		if(resumePlayer)
		{
			Global.player.ResumePlayer();
		}
		
		// The object is destroyed after one second, and each TextMeshProFadeOut child gets delta
		// -1 meanwhile.
		UnityEngine.Object.Destroy(gameObject, 1);
		
		foreach(UnityEngine.Transform childTransform in this.transform)
		{
			if(childTransform.GetComponent<TextMeshProFadeOut>())
			{
				childTransform.GetComponent<TextMeshProFadeOut>().delta = -1;
			}
		}
		
		Global.player.activeTutorialText = null;
	}
	
	public void OnTriggerEnter(UnityEngine.Collider collider)
	{
		// Any collider entering the box counts.
		if(triggerOnBox)
		{
			Trigger();
		}
	}
	
	public void OnCinematicOpenDone()
	{
		if(triggerOnCinematicOpeningDone)
		{
			Trigger();
		}
	}
}
