/// <summary>
/// Fills the results screen each time it opens, using the jump data on the global player. On a
/// successful landing it shows the flight stats, saves better stars and accuracy for the selected
/// level, accounts for trophies, submits the leaderboard score and animates the progress bar. The
/// progress bar's callback lights the stars one by one with a rising chime. On any other result it
/// hides the stats and names the failure in the header. The action button then goes to the menu
/// after success or reloads the current scene after failure, and in party mode it and the restart
/// button are hidden.
/// </summary>
public class MenuSummary : Menu
{
	public UnityEngine.UI.Button buttonAction;
	public UnityEngine.UI.Button buttonRestart;
	public UnityEngine.UI.Button buttonBack;
	public UnityEngine.UI.Text labelHeader;
	public UnityEngine.UI.Text labelAction;
	public UnityEngine.UI.Image imageFail;
	
	/// <summary>
	/// Taken from Global.player on every open, so it refers to the player of the jump being
	/// summarised.
	/// </summary>
	Player player;
	public UnityEngine.AudioClip audioSmash;
	
	public Progress panelProgress;
	public Stars panelStars;
	
	public UnityEngine.UI.Text labelJumpOffSpeedValue;
	public UnityEngine.UI.Text labelMaximumSpeedValue;
	public UnityEngine.UI.Text labelFlyHeightValue;
	public UnityEngine.UI.Text labelLandingSpeedValue;
	
	public UnityEngine.CanvasGroup canvasGroupsStats;
	
	public UnityEngine.AudioSource audioStar;
	
	/// <summary>
	/// Pitch for the next star chime; starts at 1 on open and rises by 0.1 for each new star.
	/// </summary>
	float starPitch;
	/// <summary>
	/// Highest star count already chimed, so repeated progress values with the same star count stay
	/// silent.
	/// </summary>
	int starsShown;
	
	public override void Start()
	{
		base.Start();
	}
	
	public override void OnMenuOpen()
	{
		base.OnMenuOpen();
		
		player = Global.player;
		
		// Reset on every open, so a second summary starts the chime at base pitch and counts stars
		// from zero.
		starPitch = 1;
		starsShown = 0;
		
		if(GameEngineSingleton<PlayerProfile>.Instance.selectedGameModeDefinition != null)
		{
			// The round accuracy is zeroed before the outcome is checked, and only the success
			// branch writes a new value, so a failed jump leaves it at 0.
			if(GameEngineSingleton<PlayerProfile>.Instance.selectedGameModeDefinition.isPartyMode)
			{
				// clear the current party player's round accuracy
				GameEngineSingleton<PlayerProfile>.Instance.partyPlayers[GameEngineSingleton<PlayerProfile>.Instance.partyPlayer.index].accuracyRound = 0;
			}
		}
		
		if(player.finalLandingResult == LandingResult.Success)
		{
			canvasGroupsStats.gameObject.SetActive(true);
			canvasGroupsStats.alpha = 0;
			
			labelFlyHeightValue.text = player.flyingHeight.ToString("0.00") + " M";
			labelJumpOffSpeedValue.text = player.jumpOffSpeed.ToString("0.00") + " KM/H";
			
			// Only the highest and landing speeds go through speedToKmhRatio; jumpOffSpeed and
			// flyingHeight are printed as stored.
			labelMaximumSpeedValue.text = (player.highestSpeed * Defs.speedToKmhRatio).ToString("0.00") + " KM/H";
			labelLandingSpeedValue.text = (player.landingSpeed * Defs.speedToKmhRatio).ToString("0.00") + " KM/H";
			
			imageFail.gameObject.SetActive(false);
			
			panelProgress.gameObject.SetActive(true);
			panelStars.gameObject.SetActive(true);
			
			// Runs before RewardEventStars, so the event star total queried there is read after
			// this jump's level stars are stored.
			UpdateLevelStats();
			RewardEventStars();
			SetSuccessMessage();			
			
			SubmitScore();
			
			labelAction.text = "NEXT";
			// Stars start empty and OnProgressChanged fills them as the bar advances toward the
			// landing accuracy, truncated to an int (87.9 becomes 87).
			starsShown = 0;
			panelStars.SetStars(0);
			panelProgress.SetProgress((int)player.landingAccuracy, 2, OnProgressChanged);
			
			if(GameEngineSingleton<PlayerProfile>.Instance.selectedGameModeDefinition != null)
			{
				if(GameEngineSingleton<PlayerProfile>.Instance.selectedGameModeDefinition.isPartyMode)
				{
					UnityEngine.Debug.Log("accuracy " +  player.landingAccuracy + " for plyer: " + GameEngineSingleton<PlayerProfile>.Instance.partyPlayer.index);
					// The round value is overwritten while the total accumulates across rounds;
					// PartyPlayer.accuracy divides that total by rounds played.
					GameEngineSingleton<PlayerProfile>.Instance.partyPlayers[GameEngineSingleton<PlayerProfile>.Instance.partyPlayer.index].accuracyRound = (int)player.landingAccuracy;
					GameEngineSingleton<PlayerProfile>.Instance.partyPlayers[GameEngineSingleton<PlayerProfile>.Instance.partyPlayer.index].accuracyTotal += (int)player.landingAccuracy;
				}
			}
		}
		else
		{
			canvasGroupsStats.gameObject.SetActive(false);
			
			imageFail.gameObject.SetActive(true);
			
			panelProgress.gameObject.SetActive(false);
			panelStars.gameObject.SetActive(false);
			
			// Checks run in priority order, so a jump that both overstepped and crashed reads
			// OVERSTEP; if no flag matches, the header keeps its previous text.
			if(player.hasOverstepped) labelHeader.text = "OVERSTEP";
			else if(player.hasTimeout) labelHeader.text = "TIMEOUT";
			else if(player.finalLandingResult == LandingResult.Fail) labelHeader.text = "MISSED PLATFORM";
			else if(player.hasCollided) labelHeader.text = "CRASHED";
			else if(player.hasMissedIntermediate) labelHeader.text = "MISSED A PLATFORM";
			
			labelAction.text = "RETRY";
		}
		
		// Party mode hides both the restart and action buttons, leaving the back button.
		if(GameEngineSingleton<PlayerProfile>.Instance.selectedGameModeDefinition != null)
		{
			if(GameEngineSingleton<PlayerProfile>.Instance.selectedGameModeDefinition.isPartyMode)
			{
				buttonRestart.gameObject.SetActive(false);
				buttonAction.gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Progress callback from panelProgress; the star panel is redrawn on every call. Example: if
	/// the rising progress maps to 1, then 2, then 3 stars, the chime plays three times at pitches
	/// 1.0, 1.1 and 1.2.
	/// </summary>
	public void OnProgressChanged(int progress)
	{
		int stars = Defs.PercentToStars(progress);
		
		if(stars > starsShown)
		{
			audioStar.pitch = starPitch;
			audioStar.Play();
			starPitch += 0.1f;
			starsShown = stars;
		}
		
		panelStars.SetStars(stars);
	}
		
	public void OnBackToMenuClicked()
	{
		GameEngineSingleton<GameEngineAudio>.Instance.Click(true);
		
		// The scene change is deferred to LoadMenu, which waits one frame first.
		StartCoroutine(LoadMenu());
	}
	
	public void OnActionClicked()
	{
		GameEngineSingleton<GameEngineAudio>.Instance.Click(true);
		
		// Reads the same outcome OnMenuOpen used to choose NEXT or RETRY, so the button does what
		// its label says.
		if(player.finalLandingResult == LandingResult.Success)
		{
			LevelDefinition nextLevel = GameEngineSingleton<PlayerProfile>.Instance.GetNextLevel(
				GameEngineSingleton<PlayerProfile>.Instance.selectedGameModeDefinition,
				GameEngineSingleton<PlayerProfile>.Instance.selectedEventDefinition,
				GameEngineSingleton<PlayerProfile>.Instance.selectedLevelDefinition);
			
			// When there is no next level, the last played level is left unchanged and only the
			// menu loads.
			if(nextLevel != null)
			{
				GameEngineSingleton<PlayerProfile>.Instance.SetLastPlayedLevel(
					nextLevel,
					GameEngineSingleton<PlayerProfile>.Instance.selectedEventDefinition,
					GameEngineSingleton<PlayerProfile>.Instance.selectedGameModeDefinition);
			}
			
			// Callbacks are unregistered and timeScale reset before leaving, because
			// Time.timeScale is global and carries over into the loaded scene.
			Global.global.hud.UnregisterCallbacks();
			UnityEngine.Time.timeScale = 1;
			UnityEngine.Application.LoadLevel("Menu");
		}
		else
		{
			Global.global.hud.UnregisterCallbacks();
			UnityEngine.Time.timeScale = 1;
			
			// Failure reloads the current scene to retry the same level.
			UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevelName);
		}
	}
	
	public override void OnMenuClosed()
	{
		base.OnMenuClosed();
	}
	
	/// <summary>
	/// Same teardown as the failure path of OnActionClicked, but it reloads the current scene
	/// whatever the outcome.
	/// </summary>
	public void OnRestartClicked()
	{
		GameEngineSingleton<GameEngineAudio>.Instance.Click(true);
		
		UnityEngine.Time.timeScale = 1;
		Global.global.hud.UnregisterCallbacks();
		UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevelName);
	}
	
	System.Collections.IEnumerator LoadMenu()
	{
		// Waits one frame before the teardown and menu load.
		yield return null;
		
		UnityEngine.Time.timeScale = 1;
		Global.global.hud.UnregisterCallbacks();
		UnityEngine.Application.LoadLevel("Menu");
	}
	
	/// <summary>
	/// Runs on every successful landing, not only on improvement, so event trophies are accounted
	/// again each time. Nothing happens without a selected event, and tutorial mode grants nothing.
	/// </summary>
	void RewardEventStars()
	{
		PlayerProfile profile = GameEngineSingleton<PlayerProfile>.Instance;
		
		if(profile.selectedEventDefinition == null) return;
		
		if(profile.selectedGameModeDefinition != null && profile.selectedGameModeDefinition.gameMode != GameMode.Tutorial)
		{
			// Cases are cumulative: three event stars account for bronze, silver, gold and
			// EventFinished, while any other count, such as 0, accounts for none of these.
			switch(profile.GetEventStars(profile.selectedGameModeDefinition, profile.selectedEventDefinition))
			{
				case 1: // WITH 1 STAR, REWARD A BRONZE TROPHY
					GameEngineSingleton<RewardManager>.Instance.AccountForReward(RewardConditionType.EventFinishedWithBronze, profile.selectedEventDefinition.eventName);
					GameEngineSingleton<RewardManager>.Instance.AccountForReward(RewardConditionType.EventFinished, profile.selectedEventDefinition.eventName);
					break;
				case 2: // WITH 2 STAR, REWARD A SILVER TROPHY
					GameEngineSingleton<RewardManager>.Instance.AccountForReward(RewardConditionType.EventFinishedWithBronze, profile.selectedEventDefinition.eventName);
					GameEngineSingleton<RewardManager>.Instance.AccountForReward(RewardConditionType.EventFinishedWithSilver, profile.selectedEventDefinition.eventName);
					GameEngineSingleton<RewardManager>.Instance.AccountForReward(RewardConditionType.EventFinished, profile.selectedEventDefinition.eventName);
					break;
				case 3: // WITH 3 STAR, REWARD A GOLD TROPHY
					GameEngineSingleton<RewardManager>.Instance.AccountForReward(RewardConditionType.EventFinishedWithBronze, profile.selectedEventDefinition.eventName);
					GameEngineSingleton<RewardManager>.Instance.AccountForReward(RewardConditionType.EventFinishedWithSilver, profile.selectedEventDefinition.eventName);
					GameEngineSingleton<RewardManager>.Instance.AccountForReward(RewardConditionType.EventFinishedWithGold, profile.selectedEventDefinition.eventName);
					GameEngineSingleton<RewardManager>.Instance.AccountForReward(RewardConditionType.EventFinished, profile.selectedEventDefinition.eventName);
					break;
			}
			
			// Overall accuracy is accounted for whenever a non-tutorial mode is selected, whatever
			// the star count.
			GameEngineSingleton<RewardManager>.Instance.AccountForReward(RewardConditionType.OverallAccuracy, null);
		}
	}
	
	/// <summary>
	/// With 0 stars no case matches and the header keeps its previous text.
	/// </summary>
	void SetSuccessMessage()
	{
		int landingStars = Defs.PercentToStars(Global.player.landingAccuracy);
		
		switch(landingStars)
		{
			case 3:
			
				// Among three-star landings only an accuracy of exactly 100 reads PERFECT; 99.9
				// reads INSANE.
				if(player.landingAccuracy == 100)
				{
					labelHeader.text = "PERFECT LANDING";
				}
				else
				{
					labelHeader.text = "INSANE LANDING";
				}
				break;
			case 2:
				labelHeader.text = "GOOD LANDING";
				break;
			case 1:
				labelHeader.text = "NARROW LANDING";
				break;
		}
	}
	
	/// <summary>
	/// Saves personal bests for the selected level. Stars and accuracy are compared separately and
	/// written only when higher, so a worse jump never lowers them.
	/// </summary>
	void UpdateLevelStats()
	{
		PlayerProfile profile = GameEngineSingleton<PlayerProfile>.Instance;
		
		int landingStars = Defs.PercentToStars(Global.player.landingAccuracy);
		int profileStars = profile.GetLevelStars(profile.selectedGameModeDefinition, profile.selectedEventDefinition, profile.selectedLevelDefinition);
		
		// UPDATE STARS
		if(landingStars > profileStars)
		{
			profile.SetLevelStars(
				profile.selectedGameModeDefinition, 
				profile.selectedEventDefinition, 
				profile.selectedLevelDefinition, 
				landingStars);
			
			if(profile.selectedGameModeDefinition != null && 
				profile.selectedGameModeDefinition.gameMode != GameMode.Tutorial && profile.selectedLevelDefinition != null)
			{
				// Reached only when stored stars improve outside tutorial mode with a level
				// selected, and each tier also accounts for all lower tiers: going from 1 to 3
				// stars accounts for gold, silver and bronze.
				switch(landingStars)
				{
					case 3: // WITH 3 STAR, REWARD A GOLD TROPHY
						GameEngineSingleton<RewardManager>.Instance.AccountForReward(RewardConditionType.LevelFinishedWithGold, profile.selectedLevelDefinition.levelName);
						GameEngineSingleton<RewardManager>.Instance.AccountForReward(RewardConditionType.LevelFinishedWithSilver, profile.selectedLevelDefinition.levelName);
						GameEngineSingleton<RewardManager>.Instance.AccountForReward(RewardConditionType.LevelFinishedWithBronze, profile.selectedLevelDefinition.levelName);
						break;
					case 2: // WITH 2 STAR, REWARD A SILVER TROPHY
						GameEngineSingleton<RewardManager>.Instance.AccountForReward(RewardConditionType.LevelFinishedWithSilver, profile.selectedLevelDefinition.levelName);
						GameEngineSingleton<RewardManager>.Instance.AccountForReward(RewardConditionType.LevelFinishedWithBronze, profile.selectedLevelDefinition.levelName);
						break;
					case 1://WITH 1 STAR, REWARD A BRONZE TROPHY
						GameEngineSingleton<RewardManager>.Instance.AccountForReward(RewardConditionType.LevelFinishedWithBronze, profile.selectedLevelDefinition.levelName);
						break;
				}
			}
		}
		
		// UPDATE ACCURACY
		int profileAccuracy = profile.GetLevelAccuracy(profile.selectedGameModeDefinition, profile.selectedEventDefinition, profile.selectedLevelDefinition);
		// The comparison uses the float accuracy but stores it truncated, so 87.4 against a stored
		// 87 is saved again as 87.
		if(Global.player.landingAccuracy > profileAccuracy)
		{
			profile.SetLevelAccuracy(
				profile.selectedGameModeDefinition, 
				profile.selectedEventDefinition, 
				profile.selectedLevelDefinition, 
				(int)Global.player.landingAccuracy);
		}
	}
	
	void SubmitScore()
	{
		if(GameEngine.buildConfiguration.leaderboardsSupported)
		{
			// The leaderboard gets the profile's overall accuracy, not this jump's, truncated to
			// an int.
			float overallAccuracy = GameEngineSingleton<PlayerProfile>.Instance.GetOverallAccuracy(null);
			GameEngineSingleton<GameEngineGameCenter>.Instance.SubmitScore((int) overallAccuracy, 0);
		}
	}
}
