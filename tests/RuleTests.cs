// The rules that the jobs rest on.
using System.Linq;
using UnityEngine;
using Xunit;
using static Example;

public class RuleTests
{
	[Fact]
	public void PercentToStarsAtItsBounds()
	{
		// Each threshold counts from its lower edge: 50 gives 1 star, 75 gives 2 and 90 gives 3,
		// while 49.9 still gives 0.
		Assert.Equal(new[] { 0, 1, 1, 2, 2, 3, 3 }, new[] { 49.9f, 50, 74.9f, 75, 89.9f, 90, 100 }.Select(Defs.PercentToStars));
	}
	
	[Fact]
	public void FailureHeaderGoesByPriority()
	{
		// The local function applies the given failure causes by index to the same jump and
		// returns the resulting header. Each assertion below drops the cause that won the one
		// before.
		string header(params int[] causes) => Summary(career, player =>
		{
			foreach(int cause in causes)
				failures[cause](player);
		}).labelHeader.text;
		
		Assert.Equal("OVERSTEP", header(0, 1, 2, 3, 4));
		Assert.Equal("TIMEOUT", header(1, 2, 3, 4));
		Assert.Equal("MISSED PLATFORM", header(2, 3, 4));
		Assert.Equal("CRASHED", header(3, 4));
	}
	
	[Fact]
	public void OnlyAHundredIsPerfectEvenWhenTheGameIsPaused()
	{
		// Pausing right after a perfect jump must not stop the header, the chimes or the bar.
		MenuSummary menu = Summary(career, player =>
		{
			Success(player, 100);
			player.PausePlayer();
		});
		Assert.Equal("PERFECT LANDING", menu.labelHeader.text);
		// The bar runs on unscaled time.
		Assert.Equal(3, menu.audioStar.timesPlayed);
		Assert.Equal(1, menu.panelProgress.imageProgress.fillAmount);
		
		// A perfect header needs exactly 100: even 99.9 drops to INSANE.
		Assert.Equal("INSANE LANDING", Summary(career, player => Success(player, 99.9f)).labelHeader.text);
	}
	
	[Fact]
	public void TutorialGrantsNoRewardsButKeepsBests()
	{
		// Tutorial mode still stores the level's stars, yet no reward unlocks.
		Summary(new GameModeDefinition { gameMode = GameMode.Tutorial }, player => Success(player, 95));
		
		Assert.DoesNotContain(GameEngineSingleton<RewardManager>.Instance.rewardItems, item => item.isUnlocked);
		Assert.Equal(3, profile.GetLevelStars(profile.selectedGameModeDefinition, alps, alps.levels[0]));
	}
	
	[Fact]
	public void AWorseJumpNeverLowersTheBests()
	{
		MenuSummary menu = Summary(career, player => Success(player, 95));
		// A 60 % jump is in the 50 to 75 band, so the reopened menu shows one star. The stored
		// best of 3 stars and 95 % stays as it was.
		Success(Global.player, 60);
		menu.OnMenuOpen();
		FrameDriver.Step(150);
		
		Assert.Equal("NARROW LANDING", menu.labelHeader.text);
		Assert.Single(menu.panelStars.stars, star => star.activeSelf);
		Assert.Equal(3, profile.GetLevelStars(career, alps, alps.levels[0]));
		Assert.Equal(95, profile.GetLevelAccuracy(career, alps, alps.levels[0]));
	}
	
	[Fact]
	public void AfterTheLastLevelTheMenuLoadsAndNothingIsStored()
	{
		MenuSummary menu = Summary(career, player =>
		{
			// Picking the second level makes this jump the last level, so the action goes to the
			// menu.
			profile.selectedLevelDefinition = alps.levels[1];
			Success(player, 95);
		});
		// Alps 1 has no stars yet, so the event is not finished.
		Assert.False(GameEngineSingleton<RewardManager>.Instance.rewardItems[4].isUnlocked);
		
		menu.OnActionClicked();
		Assert.Equal("Menu", Application.loadedLevelName);
		// Passing null as the default means a missing LastPlayedLevel/Career key reads as null.
		Assert.Null(plist.getString("LastPlayedLevel/Career", null));
	}
}
