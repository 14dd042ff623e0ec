// One test a job: each runs the example's job and checks what it did and printed on the way.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Example;

// The engine's state is global, as in Unity: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	/// <summary>
	/// Debug.Log writes to Console, so sending Console into a StringWriter lets each test search
	/// the job's printed lines with Assert.Contains. The redirect is not undone when the job
	/// returns.
	/// </summary>
	static string Output(Action job)
	{
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		job();
		return output.ToString();
	}
	
	[Fact]
	public void HelicopterSpawnsWithinItsOffsetsFliesItsWayAndSpinsOrIsRemoved()
	{
		// Entry 0 is the helicopter that flies, entry 1 the one that is removed, and entry 2 the
		// one that stays put.
		Helicopter[] helicopters = Helicopters();
		Helicopter moving = helicopters[0];
		
		// Assert.InRange is inclusive, so the random speed and height may sit exactly on either
		// bound.
		Assert.InRange(moving.speed, 8, 12);
		Assert.InRange(moving.transform.position.y, 95, 105);
		Assert.True(moving.GetComponent<Animator>().stopped);
		// The x position is checked to two decimals against speed times 1.02 along negative x, so
		// a speed of 10 must leave x at -10.2.
		Assert.Equal(-moving.speed * 1.02f, moving.transform.position.x, 2);
		// 10.2 turns leave each rotor 72 degrees round.
		Assert.Equal(0.951f, moving.transformRotorBack.forward.x, 2);
		// The cast uses Object's bool operator, which is false for a destroyed object as well as
		// for null.
		Assert.False((bool)helicopters[1]);
		Assert.False(helicopters[2].GetComponent<Animator>().stopped);
		Assert.Equal(0, helicopters[2].transform.position.x);
	}
	
	[Fact]
	public void BillboardFacesAlongTheMainCamera()
	{
		// The printed vector has length 1, since 0.36 + 0.64 = 1, and Vector3.ToString prints it
		// with two decimals.
		Assert.Contains("billboard forward (0.00, -0.60, 0.80)", Output(() => Billboard()));
	}
	
	[Fact]
	public void PlatformSizesItsBeamPulsesAndOnLandingShowsTimeSwapsFreezesAndFades()
	{
		// Each Contains below needs the printed text character for character, so any change in
		// number formatting breaks it.
		string output = Output(() => Platforms());
		
		// 500 over scale 2 through the trigger box; with a ceiling, 119.5 over 2.
		Assert.Contains("beam scale y: no ceiling 250 ceiling 59.75 shown False", output);
		Assert.Contains("landing alpha 0.96 extent 6 world x 40", output);
		Assert.Contains("activated True touched False", output);
		// Offset: scroll 0.5 by 0.56 s since the level loaded, over 20.
		Assert.Contains("landed: time 3.46 right plane LandingArea scroll (0.000, 0.000) offset (0.014, 0.000)", output);
		Assert.Contains("2 s on: beam y 2 plane alpha 0 text alpha 0 active True", output);
		// This line runs 0.6 s after the previous one, by which time the object has gone inactive.
		Assert.Contains("0.6 s on: active False", output);
	}
	
	[Fact]
	public void SuccessShowsStatsChimesStarsSavesBestsUnlocksRewardsScoresAndGoesOn()
	{
		string output = Output(() => SummarySuccess());
		
		Assert.Contains("INSANE LANDING NEXT stats 12.30 M 85.00 KM/H 100.80 KM/H 54.00 KM/H", output);
		Assert.Contains("stars 3 chimes 3 last pitch 1.2 bar 0.95", output);
		// A best of 95 % gives 3 stars because it is at least 90, the top bound checked in
		// PercentToStars.
		Assert.Contains("Alps 1 best 3 stars 95 %", output);
		// Level gold and bronze, event silver and finished (Alps 2 has 2 stars), overall 90%.
		Assert.Equal(new[] { true, true, true, false, true, true }, GameEngineSingleton<RewardManager>.Instance.rewardItems.Select(item => item.isUnlocked));
		Assert.Contains("leaderboard score 90", output);
		Assert.Contains("action loads Menu last played Alps/Alps 2", output);
	}
	
	[Fact]
	public void FailureRetriesRestartsOrGoesBackALevelLeftCleanly()
	{
		string output = Output(() => SummaryFailures());
		
		// After a failure the header asks for a retry, and neither the stats nor the stars are
		// shown.
		Assert.Contains("MISSED A PLATFORM RETRY stats shown False stars shown False", output);
		Assert.Contains("restart: time scale 1 timeout after leaving False", output);
		// The level name is still Alps 1 on the click itself and becomes Menu only a frame later.
		Assert.Contains("back to menu: at once Alps 1", output);
		Assert.Contains("a frame later Menu", output);
	}
	
	[Fact]
	public void PartyKeepsRoundAndTotalAccuracyAndHidesRestartAndAction()
	{
		// The lambda assigns menu, so the summary can be checked after Output has returned.
		MenuSummary menu = null;
		string output = Output(() => menu = Party());
		
		Assert.Contains("PLAYER 2 round 80 total 150 average 75 restart shown False action shown False", output);
		Assert.Contains("PLAYER 1 enabled False won 0 average 0", output);
		Assert.Contains("after reset: total 0 rounds 0 name PLAYER 2", output);
		Assert.True(menu.buttonBack.gameObject.activeSelf);
		// With no round played the average is 0, not a division by zero.
		profile.partyPlayer.accuracyTotal = 50;
		Assert.Equal(0, profile.partyPlayer.accuracy);
	}
	
	[Fact]
	public void RewardBubbleShowsItsItemPlaysAndGoes()
	{
		string output = Output(() => Bubble());
		
		Assert.Contains("EventFinishedWithGold Alps - FINISH Alps WITH GOLD - image text GOLD shown True sound played 1", output);
		Assert.Contains("bubble there False", output);
		
		// When the second argument is null, the condition text comes from the 80 alone and the
		// label image stays hidden.
		RewardBubble plain = MakeBubble(Reward(RewardConditionType.OverallAccuracy, null, 80));
		plain.Show();
		Assert.Equal("REACH 80% OVERALL ACCURACY", plain.rewardCondition.text);
		Assert.False(plain.labelImageText.gameObject.activeSelf);
	}
	
	[Fact]
	public void TutorialHintWaitsForItsPrerequisiteThenPausesUntilThePlayerActs()
	{
		string output = Output(() => Tutorial());
		
		// Before its prerequisite the hint stays untriggered: input is locked and time runs at
		// scale 1.
		Assert.Contains("Jump triggered False text shown False alpha 1 input locked True time scale 1 configuration shown True", output);
		// Once triggered, the hint freezes time at scale 0, unlocks input and hides the
		// configuration.
		Assert.Contains("Jump triggered True text shown True alpha 1 input locked False time scale 0 configuration shown False", output);
		// After the player acts, time scale returns to 1 and the text fades to half alpha.
		Assert.Contains("Jump triggered True text shown True alpha 0.5 input locked False time scale 1", output);
		Assert.Contains("hint there False active hint cleared True", output);
	}
}
