/*
 * Plays the race scene, scene 2, for a level name: countdown, laps, places and wrong way from
 * checkpoint entries, race-end pay and unlocks, pause, next level, nitro, speed effects, respawn
 * and decorations. Drive turns steps into checkpoint numbers, so the helpers script whole races.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class RaceTests
{
	static void Countdown(string level)
	{
		// Three seconds after OK the countdown is over and engines run, so callers can drive at
		// once.
		Start(2, level);
		Run("click OKButton", "wait 3");
	}

	/// <summary>
	/// Every opponent falls ahead and the player overtakes all four, then place - 1 of them finish
	/// before the player ends the race.
	/// </summary>
	static void Race(string level, int place)
	{
		Countdown(level);
		// Worked for Level3, two laps: each opponent passes checkpoints 1 and 2, the player steps
		// 1 to 9 and passes all four, opponents numbered below place step 3 to 10, then the
		// player's step 10 hits checkpoint 5 to finish.
		int laps = Get<RaceManager>("RaceManager").totalLaps;
		for (int i = 1; i <= 4; i++)
			Drive("Opponent" + i, 1, 2);
		Drive("PlayerCar", 1, 5 * laps - 1);
		for (int i = 1; i < place; i++)
			Drive("Opponent" + i, 3, 5 * laps);
		Drive("PlayerCar", 5 * laps, 5 * laps);
	}

	[Fact]
	public void OkStartsTheCountdownAndEveryEngineRunsAtThree()
	{
		Start(2, "Level3");
		Assert.Contains("sound three", Run("click OKButton"));
		Assert.True(!Shows("DescriptionPanel") && Shows("CountPanel"));
		Assert.Equal(1, Get<CanvasGroup>("GamePlayPanel").alpha);
		Run("wait 2.9");
		Assert.False(Get<RCCCarControllerV2>("Opponent1").engineRunning);
		Run("wait 0.1");
		var opponents = Enumerable.Range(1, 4).Select(i => Get<RCCCarControllerV2>("Opponent" + i)).ToArray();
		Assert.All(opponents, car => Assert.True(car.engineRunning && car.maxEngineRPM == 3500));
		Assert.Equal(new[] { 240f, 260f, 290f, 200f }, opponents.Select(car => car.maxspeed));
		Assert.True(Get<RCCCarControllerV2>("PlayerCar").engineRunning);
	}

	[Fact]
	public void CheckpointsTrackLapsPlaceAndWrongWay()
	{
		Countdown("Level3");
		Assert.Equal("1", Text("LapText"));
		Assert.Equal("5/5", Text("PositionText"));
		Drive("Opponent1", 1, 2);
		// Level with Opponent1 on checkpoint 2, the player stays 5/5; only checkpoint 3 puts them
		// ahead.
		Drive("PlayerCar", 1, 2);
		Assert.Equal("5/5", Text("PositionText"));
		Drive("PlayerCar", 3, 3);
		Assert.Equal("4/5", Text("PositionText"));

		// Going back to checkpoint 2 after 3 counts as wrong way until checkpoint 3 is entered
		// again.
		Drive("PlayerCar", 2, 2);
		Assert.True(Shows("WrongDirectionImage"));
		Drive("PlayerCar", 3, 3);
		Assert.False(Shows("WrongDirectionImage"));

		// The first entry makes the start collider solid, so the second entry prints that it is
		// solid.
		Run("enter PlayerCar startcollider");
		Assert.Contains("startcollider is solid", Run("enter PlayerCar startcollider"));
		Drive("PlayerCar", 4, 5);
		Assert.Equal("2", Text("LapText"));
		// Finishing lap 1 hides the start collider, and checkpoint 1 of lap 2 brings it back as a
		// trigger.
		Assert.False(Shows("startcollider"));
		Drive("PlayerCar", 6, 6);
		Assert.True(Get<BoxCollider>("startcollider").isTrigger && Shows("startcollider"));
		Assert.False(Shows("FinishImage"));
		Run("wait 5");
		Assert.True(Shows("FinishImage"));

		Drive("Opponent2", 1, 9);
		Assert.True(Get<RCCCarControllerV2>("Opponent2").engineRunning);
		// Opponent2's step 10 is its final checkpoint of two laps, and it then stops with full
		// brake.
		Drive("Opponent2", 10, 10);
		var stopped = Get<RCCCarControllerV2>("Opponent2");
		Assert.True(!stopped.engineRunning && stopped.maxspeed == 0 && stopped.brakeInput == 1);
	}

	[Theory]
	[InlineData("Level1", 5, true)]
	[InlineData("Level2", 4, true)]
	[InlineData("Level2", 5, false)]
	[InlineData("Level3", 3, true)]
	[InlineData("Level4", 3, false)]
	[InlineData("Level5", 2, false)]
	[InlineData("Level5", 1, true)]
	public void RaceEndPaysByPlaceAndUnlocksTheLevel(string level, int place, bool pass)
	{
		Race(level, place);
		// Worked: Level3 in 3rd passes with 15000, so cash and total read 15400; a fail pays only
		// the 400 for overtakes, the same in every case since Race passes all four opponents.
		int reward = pass ? Get<RaceManager>("RaceManager").levelClearedReward : 0;
		Assert.Equal(place + "/5", Text("PositionText"));
		Assert.Equal(pass, Shows("LevelCompletedPanel"));
		Assert.Equal(!pass, Shows("LevelFailedPanel"));
		Assert.Equal(reward + string.Empty, Text("MissionRewardText"));
		Assert.Equal("400", Text("overtakesText"));
		Assert.Equal(reward + 400 + string.Empty, Text("totalCashText"));
		Assert.Equal(reward + 400, PlayerPrefs.GetInt("UserEarnedCash"));
		// level.Substring(5) turns "Level3" into "3", so only a pass sets L3 to 1.
		Assert.Equal(pass ? 1 : 0, PlayerPrefs.GetInt("L" + level.Substring(5)));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void PauseFreezesTimeAndShowsAdsUntilResumedRestartedOrHome()
	{
		Start(2, "Level1");
		Run("click OKButton", "wait 1");
		string paused = Run("click PauseButton");
		Assert.Contains("banner ad shown", paused);
		Assert.Contains("large native ad shown", paused);
		// Pause sets time scale and volume to 0, so 5 seconds of waiting leave the countdown
		// unfinished.
		Assert.True(Time.timeScale == 0 && AudioListener.volume == 0);
		Assert.True(Shows("PausePanel") && !Shows("GamePlayPanel"));
		Run("wait 5");
		Assert.False(Get<RCCCarControllerV2>("PlayerCar").engineRunning);

		Run("click ResumeButton");
		Assert.True(Time.timeScale == 1 && AudioListener.volume == 1);
		Assert.True(!Shows("PausePanel") && Shows("GamePlayPanel"));
		Run("wait 2");
		// One second before the pause and two after it make the 3 that the countdown needs.
		Assert.True(Get<RCCCarControllerV2>("PlayerCar").engineRunning);

		Assert.Contains("banner ad shown", Run("key escape"));
		Assert.True(Time.timeScale == 0 && AudioListener.volume == 0 && Shows("PausePanel"));
		Run("key escape");
		Assert.True(Time.timeScale == 1 && !Shows("PausePanel"));

		Run("click PauseButton");
		Assert.Contains("scene 2 Level", Run("click RestartButton"));
		Assert.True(Time.timeScale == 1 && AudioListener.volume == 1 && Shows("DescriptionPanel"));
		Run("key escape");
		Assert.False(Shows("PausePanel"));
		Run("click OKButton", "click PauseButton");
		Assert.Contains("scene 0 MainMenu", Run("click HomeButton"));
		Assert.True(Time.timeScale == 1 && AudioListener.volume == 1);
	}

	[Theory]
	[InlineData("Level1", "Level2", "scene 2 Level")]
	[InlineData("Level5", "Level5", "scene 0 MainMenu")]
	public void NextLevelLoadsTheFollowingLevelUpToTheFifth(string level, string next, string scene)
	{
		Race(level, 1);
		// Level5 is the last: the next-level button keeps Level5 and loads the main menu instead.
		Assert.Contains(scene, Run("click LoadNextLevelButton"));
		Assert.Equal(next, StoreManager.LoadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void NitroPickupsFillTheBarAndHoldingBoostsUntilReleasedOrEmpty()
	{
		Countdown("Level1");
		var car = Get<RCCCarControllerV2>("PlayerCar");
		var bar = Get<Image>("NosBar");
		Run("enter PlayerCar NosPickup");
		Assert.Equal(0.25f, bar.fillAmount);
		// Taking a pickup fills a quarter of the bar and leaves two NosPickup objects in the
		// scene.
		Assert.Equal(2, EngineHost.Objects.Count(o => o.name == "NosPickup"));

		Assert.Contains("sound nitro", Run("hold NosBoostButton", "wait 0.5"));
		Assert.True(car.maxspeed == 300 && car.engineTorque == 4500 && car.gasInput == 1);
		Assert.True(Shows("NosBoost") && bar.fillAmount < 0.25f);
		Run("release NosBoostButton");
		// Release restores top speed 180 and torque 2000, hides NosBoost and disables the
		// LevelManager sound source.
		Assert.True(car.maxspeed == 180 && car.engineTorque == 2000);
		Assert.False(Shows("NosBoost") || Get<AudioSource>("LevelManager").enabled);

		Run("hold NosBoostButton", "wait 3");
		// Held for 3 seconds, the quarter bar drains empty, which ends the boost without a
		// release.
		Assert.Equal(0, bar.fillAmount);
		Assert.True(car.maxspeed == 180 && car.engineTorque == 2000 && !PlayerCarExtraEffects.NosStat);
		Assert.False(Shows("NosBoost"));
	}

	[Fact]
	public void SpeedSwapsTheWheelsAndShowsTheLines()
	{
		Countdown("Level1");
		Run("speed 50");
		Assert.False(Get<MeshRenderer>("Wheel_RL1").enabled || Get<MeshRenderer>("Wheel_RR1").enabled);
		Assert.True(Get<MeshRenderer>("Wheel_RL1F").enabled && Get<TyreRotate>("Wheel_RR1F").enabled);
		Assert.False(Shows("NatureLines"));
		Run("speed 90");
		Assert.True(Shows("NatureLines"));
		// The lines show by 90 and stay on down to 80, going off at 79.
		Run("speed 80");
		Assert.True(Shows("NatureLines"));
		Run("speed 79");
		Assert.False(Shows("NatureLines"));
		Run("speed 49");
		Assert.True(Get<MeshRenderer>("Wheel_RL1").enabled && !Get<MeshRenderer>("Wheel_RR1F").enabled);
		Assert.False(Get<TyreRotate>("Wheel_RL1F").enabled);
	}

	[Fact]
	public void RespawnMovesTheCarToTheNearestSpawnPointWithItsRotation()
	{
		Countdown("Level1");
		Transform car = GameObject.Find("PlayerCar").transform;
		Run("click Respawn");
		Assert.Equal(new Vector3(5, 0, 10), car.position);
		Assert.Equal(90, car.eulerAngles.y);
		car.position = new Vector3(-40, 0, 3);
		// From (-40, 0, 3) the point at (-50, 0, 0) is about 10.4 away against about 45.5 for (5,
		// 0, 10), so the nearer one and its 0 rotation win.
		Run("click Respawn");
		Assert.Equal(new Vector3(-50, 0, 0), car.position);
		Assert.Equal(0, car.eulerAngles.y);
		Get<Playerrespawn>("Respawner").spawnPoints = new[] { Program.Find("SpawnPoint2") };
		// With only SpawnPoint2 listed, the car goes there though the other point is nearer.
		Run("click Respawn");
		Assert.Equal(new Vector3(5, 0, 10), car.position);
	}

	[Fact]
	public void VisualBehavioursLookRotateScrollAndSpin()
	{
		Start(2, "Level1");
		Run("wait 1");
		Assert.Equal(206.57, Get<Transform>("Billboard").eulerAngles.y, 2);
		Assert.Equal(335.91, Get<Transform>("Billboard").eulerAngles.x, 2);
		Assert.Equal(206.57, Get<Transform>("Tree").eulerAngles.y, 2);
		Assert.Equal(0, Get<Transform>("Tree").eulerAngles.x);
		Assert.Equal(90, Get<Transform>("Windmill").eulerAngles.y, 3);
		Assert.Equal(1, Get<Renderer>("River").materials[0].GetTextureOffset("_MainTex").x, 3);
		Run("speed 60", "wait 1");
		Assert.Equal(300, Get<Transform>("Wheel_RL1F").eulerAngles.x, 3);
	}
}
