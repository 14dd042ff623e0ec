/*
 * The in-game overlay: its time indicator running out marks the player with a timeout until the
 * callbacks are unregistered on leaving the level.
 */
using UnityEngine;

public class HUD : MonoBehaviour
{
	public TimeIndicator timeIndicator;
	public GameObject configurationControls;
	
	void Start()
	{
		timeIndicator.onTimeUp += OnTimeUp;
	}
	
	void OnTimeUp()
	{
		Global.player.hasTimeout = true;
	}
	
	public void ShowConfigurationControls(bool show)
	{
		configurationControls.SetActive(show);
	}
	
	public void UnregisterCallbacks()
	{
		timeIndicator.onTimeUp -= OnTimeUp;
	}
}
