/*
 * Plays the garage scene, scene 1: paging and buying cars with saved cash, level buttons unlocked
 * by saved L keys, a level button loading the race, and the level list's scroll. Each test sets
 * preferences in Start's callback, then clicks and reads what shows.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class GarageTests
{
	[Fact]
	public void PagingShowsThePriceOfUnsoldCarsAndBuyingPaysWhenCashIsEnough()
	{
		// The cash is set inside the callback because Start clears every preference before calling
		// it.
		Start(1, null, () => PlayerPrefs.SetInt("UserEarnedCash", 6000));
		Assert.Equal("6000", Text("CashText"));
		Run("click NextButton");
		Assert.Equal("5000$", Text("PriceText"));
		Assert.Equal(1, Get<CanvasGroup>("PriceImage").alpha);
		Assert.True(Shows("BuyButton") && !Shows("PlayButton") && Shows("Car1") && !Shows("Car0"));
		Assert.Equal(Color.yellow, Get<Image>("Indicator1").color);

		Run("click BuyButton");
		// 6000 minus the 5000 price of car 1 leaves 1000.
		Assert.Equal(1000, PlayerPrefs.GetInt("UserEarnedCash"));
		Assert.Equal("Sold", PlayerPrefs.GetString("items_1"));
		Assert.Equal("1000", Text("CashText"));
		Assert.True(Shows("PlayButton") && !Shows("BuyButton"));

		Run("click NextButton", "click BuyButton");
		// Car 2 costs 15000, so with 1000 the panel opens and the cash is kept.
		Assert.True(Shows("LessCashUIPanel") && !Shows("MainPanel"));
		Assert.Equal(1000, PlayerPrefs.GetInt("UserEarnedCash"));
		Run("click OkButton");
		Assert.True(!Shows("LessCashUIPanel") && Shows("MainPanel"));

		Run("click PreviousButton");
		Assert.Equal(string.Empty, Text("PriceText"));
		Assert.True(Shows("PlayButton") && Shows("Car1") && !Shows("Car2"));

		// The garage reopens on car 2 after escape and the store button, because the static
		// StoreManager.currentItem survives scene loads.
		Run("click NextButton", "key escape", "click StoreButton");
		Assert.Equal("15000$", Text("PriceText"));
		Assert.True(Shows("BuyButton") && !Shows("PlayButton") && Shows("Car2"));
	}

	[Fact]
	public void PassedLevelsUnlockTheirButtonsAndBackStepsOutOfLevelSelection()
	{
		// L1 and L3 unlock buttons 2 and 4: a button opens once the level before it is passed.
		Start(1, null, () => { PlayerPrefs.SetInt("L1", 1); PlayerPrefs.SetInt("L3", 1); });
		Assert.True(Get<Button>("Level2Button").interactable && Get<Button>("Level4Button").interactable);
		Assert.False(Get<Button>("Level3Button").interactable || Get<Button>("Level5Button").interactable);

		Run("click PlayButton");
		Assert.True(Shows("LevelSelectionPanel") && !Shows("CarsParent"));
		// Run prints this line for a button that cannot be clicked.
		Assert.Equal("Level3Button is not interactable", Run("click Level3Button").Trim());
		Run("key escape");
		Assert.True(!Shows("LevelSelectionPanel") && Shows("CarsParent"));
		Run("click PlayButton");
		Assert.Contains("scene 1 Garage", Run("click BackButton"));
		Assert.Contains("scene 0 MainMenu", Run("key escape"));
	}

	[Theory]
	[InlineData(1, "Get Atleast 5th Position", "Lap 1", 1, 5000, "")]
	[InlineData(3, "Get Atleast 3rd Position", "Laps 2", 2, 15000, "LevelDino0")]
	[InlineData(5, "Get Atleast 1st Position", "Laps 4", 4, 30000, "LevelDino1 LevelDino2")]
	public void ALevelButtonLoadsTheRaceWithThatLevelsRulesAndTheChosenCar(int level, string goal, string lapText, int laps, int reward, string dinos)
	{
		Start(1, null, () => { for (int i = 1; i < 5; i++) PlayerPrefs.SetInt("L" + i, 1); });
		// Set after Start, which resets it to 0; it picks the player's car, checked at the end
		// against playerVehicles[1].
		StoreManager.currentItem = 1;
		Assert.Contains("scene 2 Level", Run("click PlayButton", "click Level" + level + "Button"));
		Assert.Equal("Level" + level, StoreManager.LoadedLevel);
		Assert.Equal(goal, Text("DescText"));
		Assert.Equal(lapText, Text("DescLapText"));
		var race = Get<RaceManager>("RaceManager");
		Assert.Equal(laps, race.totalLaps);
		Assert.Equal(reward, race.levelClearedReward);
		Assert.Equal("/" + laps, Text("TotalLapText"));
		for (int i = 0; i < 3; i++)
			Assert.Equal(dinos.Contains("LevelDino" + i), Shows("LevelDino" + i));
		Assert.Same(Get<LevelManager>("LevelManager").playerVehicles[1], GameObject.Find("PlayerCar"));
	}

	[Fact]
	public void TouchScrollMovesTheLevelListWithinItsBounds()
	{
		Start(1);
		Run("click PlayButton", "drag -100");
		var content = Get<RectTransform>("LevelContent");
		// The list is held between -599 and -1: a further drag of -1000 stops at -599, and one of
		// 2000 stops at -1.
		Assert.Equal(-101, content.anchoredPosition.x);
		Run("drag -1000");
		Assert.Equal(-599, content.anchoredPosition.x);
		Run("drag 2000");
		Assert.Equal(-1, content.anchoredPosition.x);
	}
}
