/*
 * Tracks the player's race position against a set of opponents each frame. When RaceEnd is called,
 * it turns that final position into a cleared or failed screen, a cash payout saved in PlayerPrefs
 * and a level-unlock flag. LateUpdate compares the PlayerScript checkpoint and lap counters with
 * each OpponentScript. It moves a shared position counter only when the ahead/behind state for an
 * opponent flips, and counts an overtake on each gain. RaceEnd combines that position with the
 * static StoreManager.LoadedLevel set by the menu to pick the outcome. On Level1 and Level2 a
 * finish image is also shown 30 seconds after the scene starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class RaceManager : MonoBehaviour
{

	public GameObject[] opponentVehicles;
	GameObject playerVehicle;
	public int totalCheckPoints;
	public Text positionText;
	public Text currentLapText;
	public Text totalLapText;
	public int totalLaps = 1;
	int totalOpponents;
	/// <summary>
	/// Indexed in step with opponentVehicles; true means the player is currently counted ahead of
	/// that opponent, so the position changes only when a flag flips.
	/// </summary>
	bool[] aheadOfOpponent = new bool[4]{ true, true, true, true };
	/// <summary>
	/// Shown rank, where 1 is first; it starts at 5 and LateUpdate keeps it between 1 and
	/// totalOpponents + 1.
	/// </summary>
	int position = 5;
	public int levelClearedReward;
	/// <summary>
	/// Counts each place gained in LateUpdate; RaceEnd pays 100 cash per overtake.
	/// </summary>
	int overtakes ;
	int pickups;
	GameObject totalCash;
	GameObject overtakecash;
	GameObject missionrewardtext;
	GameObject UiManager;
	public GameObject finishImage;

	// Use this for initialization
	void Start ()
	{
		UiManager = GameObject.Find ("Manager");
		totalOpponents = opponentVehicles.Length;
		totalLapText.text = "/" + totalLaps;
		playerVehicle = GameObject.Find ("PlayerCar");
		// Only these two levels show the finish image, after a 30-second delay through Invoke.
		if (StoreManager.LoadedLevel == "Level1" || StoreManager.LoadedLevel == "Level2") {

			Invoke ("finishLine", 30);
		}
	}

	void LateUpdate ()
	{
		for (int i = 0; i < opponentVehicles.Length; i++) {
			// The player is ahead of opponent i when on the same lap with a higher checkpoint, or
			// on a higher lap. Example: player on lap 2 at checkpoint 1 against an opponent on lap
			// 1 at checkpoint 9 counts as ahead.
			if ((playerVehicle.GetComponent<PlayerScript> ().playerCheckPoint > opponentVehicles [i].GetComponent<OpponentScript> ().opponentCheckPoint && playerVehicle.GetComponent<PlayerScript> ().playerLap == opponentVehicles [i].GetComponent<OpponentScript> ().opponentLap) || playerVehicle.GetComponent<PlayerScript> ().playerLap > opponentVehicles [i].GetComponent<OpponentScript> ().opponentLap) {
				// Only a change from behind to ahead moves the position, so staying ahead for many
				// frames does not keep lowering it.
				if (!aheadOfOpponent [i]) {
					// With the floor at 1, no overtake is counted while already first.
					if (position > 1) {
						position--;
						overtakes++;
					}
					aheadOfOpponent [i] = true;
				}

			} else if (playerVehicle.GetComponent<PlayerScript> ().playerCheckPoint != opponentVehicles [i].GetComponent<OpponentScript> ().opponentCheckPoint || playerVehicle.GetComponent<PlayerScript> ().playerLap != opponentVehicles [i].GetComponent<OpponentScript> ().opponentLap) {
				if (aheadOfOpponent [i]) {
					// Caps the rank at last place, which is totalOpponents + 1.
					if (position < totalOpponents + 1) {
						position++;
					}
					aheadOfOpponent [i] = false;
				}
			} 
	
		}
		// Example: third place among 4 opponents shows 3/5.
		positionText.text = position + "/" + (totalOpponents + 1);
		

	}

	/// <summary>
	/// Maps the final position and loaded level to an outcome: level N is cleared when finishing at
	/// position 6 − N or better, so Level1 clears at positions 1–5 and Level5 only in first. A
	/// clear pays levelClearedReward plus 100 per overtake; a loss pays only the overtake cash and
	/// sets no flag. Example: reward 500 and 3 overtakes show 300 overtake cash and add 800 to
	/// UserEarnedCash. Positions outside 1–5 match no case.
	/// </summary>
	public void RaceEnd ()
	{
		switch (position) {
		case 1:
			if (StoreManager.LoadedLevel == "Level2" || StoreManager.LoadedLevel == "Level3" || StoreManager.LoadedLevel == "Level4" || StoreManager.LoadedLevel == "Level5" || StoreManager.LoadedLevel == "Level1") {
				// The result texts are looked up only after LevelCleared runs; GameObject.Find
				// returns only active objects, so these lookups need the texts to be active by
				// this point.
				UiManager.GetComponent<UIController> ().LevelCleared ();

				missionrewardtext = GameObject.Find ("MissionRewardText");
				overtakecash = GameObject.Find ("overtakesText");
				totalCash = GameObject.Find ("totalCashText");
				missionrewardtext.GetComponent<Text> ().text = levelClearedReward + "";
				overtakecash.GetComponent<Text> ().text = (overtakes * 100) + "";
				totalCash.GetComponent<Text> ().text = (levelClearedReward + (overtakes * 100)) + "";
				// Adds to the stored running total rather than replacing it; an unset key reads as
				// 0.
				PlayerPrefs.SetInt ("UserEarnedCash", PlayerPrefs.GetInt ("UserEarnedCash") + levelClearedReward + (overtakes * 100));
			}
			// In this case the flag is set outside the cash block; since first place clears every
			// level, each level listed here gets its flag.
			if (StoreManager.LoadedLevel == "Level1")
				PlayerPrefs.SetInt ("L1", 1);
			else if (StoreManager.LoadedLevel == "Level2")
				PlayerPrefs.SetInt ("L2", 1);
			else if (StoreManager.LoadedLevel == "Level3")
				PlayerPrefs.SetInt ("L3", 1);
			else if (StoreManager.LoadedLevel == "Level4")
				PlayerPrefs.SetInt ("L4", 1);
			else if (StoreManager.LoadedLevel == "Level5")
				PlayerPrefs.SetInt ("L5", 1);
			
			break;
		case 2:
			if (StoreManager.LoadedLevel == "Level2" || StoreManager.LoadedLevel == "Level3" || StoreManager.LoadedLevel == "Level1" || StoreManager.LoadedLevel == "Level4") {
				
				UiManager.GetComponent<UIController> ().LevelCleared ();
				missionrewardtext = GameObject.Find ("MissionRewardText");
				overtakecash = GameObject.Find ("overtakesText");
				totalCash = GameObject.Find ("totalCashText");
				missionrewardtext.GetComponent<Text> ().text = levelClearedReward + "";
				overtakecash.GetComponent<Text> ().text = (overtakes * 100) + "";
				totalCash.GetComponent<Text> ().text = (levelClearedReward + (overtakes * 100)) + "";
				PlayerPrefs.SetInt ("UserEarnedCash", PlayerPrefs.GetInt ("UserEarnedCash") + levelClearedReward + (overtakes * 100));

				if (StoreManager.LoadedLevel == "Level1")
					PlayerPrefs.SetInt ("L1", 1);
				else if (StoreManager.LoadedLevel == "Level2")
					PlayerPrefs.SetInt ("L2", 1);
				else if (StoreManager.LoadedLevel == "Level3")
					PlayerPrefs.SetInt ("L3", 1);
				else if (StoreManager.LoadedLevel == "Level4")
					PlayerPrefs.SetInt ("L4", 1);

			} else if (StoreManager.LoadedLevel == "Level5") {
				// Level5 needs first place, so second there is a loss: the mission reward shows 0
				// and only the overtake cash is saved.
				UiManager.GetComponent<UIController> ().Levelfailed ();
				missionrewardtext = GameObject.Find ("MissionRewardText");
				overtakecash = GameObject.Find ("overtakesText");
				totalCash = GameObject.Find ("totalCashText");
				missionrewardtext.GetComponent<Text> ().text = 0 + "";
				overtakecash.GetComponent<Text> ().text = (overtakes * 100) + "";
				totalCash.GetComponent<Text> ().text = (0 + (overtakes * 100)) + "";
				PlayerPrefs.SetInt ("UserEarnedCash", PlayerPrefs.GetInt ("UserEarnedCash") + (overtakes * 100));

			}
			
			break;
		case 3:
			// Levels 4 and 5 need better than third place.
			if (StoreManager.LoadedLevel == "Level4" || StoreManager.LoadedLevel == "Level5") {
				UiManager.GetComponent<UIController> ().Levelfailed ();
				missionrewardtext = GameObject.Find ("MissionRewardText");
				overtakecash = GameObject.Find ("overtakesText");
				totalCash = GameObject.Find ("totalCashText");
				missionrewardtext.GetComponent<Text> ().text = 0 + "";
				overtakecash.GetComponent<Text> ().text = (overtakes * 100) + "";
				totalCash.GetComponent<Text> ().text = (0 + (overtakes * 100)) + "";
				PlayerPrefs.SetInt ("UserEarnedCash", PlayerPrefs.GetInt ("UserEarnedCash") + (overtakes * 100));

			} else if (StoreManager.LoadedLevel == "Level1" || StoreManager.LoadedLevel == "Level2" || StoreManager.LoadedLevel == "Level3") {
				UiManager.GetComponent<UIController> ().LevelCleared ();
				missionrewardtext = GameObject.Find ("MissionRewardText");
				overtakecash = GameObject.Find ("overtakesText");
				totalCash = GameObject.Find ("totalCashText");
				missionrewardtext.GetComponent<Text> ().text = levelClearedReward + "";
				overtakecash.GetComponent<Text> ().text = (overtakes * 100) + "";
				totalCash.GetComponent<Text> ().text = (levelClearedReward + (overtakes * 100)) + "";
				PlayerPrefs.SetInt ("UserEarnedCash", PlayerPrefs.GetInt ("UserEarnedCash") + levelClearedReward + (overtakes * 100));

				if (StoreManager.LoadedLevel == "Level1")
					PlayerPrefs.SetInt ("L1", 1);
				else if (StoreManager.LoadedLevel == "Level2")
					PlayerPrefs.SetInt ("L2", 1);
				else if (StoreManager.LoadedLevel == "Level3")
					PlayerPrefs.SetInt ("L3", 1);


			}
			
			
			break;
		case 4:
			// Fourth place clears only the first two levels.
			if (StoreManager.LoadedLevel == "Level1" || StoreManager.LoadedLevel == "Level2") {
				UiManager.GetComponent<UIController> ().LevelCleared ();

				missionrewardtext = GameObject.Find ("MissionRewardText");
				overtakecash = GameObject.Find ("overtakesText");
				totalCash = GameObject.Find ("totalCashText");
				missionrewardtext.GetComponent<Text> ().text = levelClearedReward + "";
				overtakecash.GetComponent<Text> ().text = (overtakes * 100) + "";
				totalCash.GetComponent<Text> ().text = (levelClearedReward + (overtakes * 100)) + "";
				PlayerPrefs.SetInt ("UserEarnedCash", PlayerPrefs.GetInt ("UserEarnedCash") + levelClearedReward + (overtakes * 100));

				if (StoreManager.LoadedLevel == "Level1")
					PlayerPrefs.SetInt ("L1", 1);
				else if (StoreManager.LoadedLevel == "Level2")
					PlayerPrefs.SetInt ("L2", 1);


			} else if (StoreManager.LoadedLevel == "Level3" || StoreManager.LoadedLevel == "Level4" || StoreManager.LoadedLevel == "Level5") {
				UiManager.GetComponent<UIController> ().Levelfailed ();
				missionrewardtext = GameObject.Find ("MissionRewardText");
				overtakecash = GameObject.Find ("overtakesText");
				totalCash = GameObject.Find ("totalCashText");
				missionrewardtext.GetComponent<Text> ().text = 0 + "";
				overtakecash.GetComponent<Text> ().text = (overtakes * 100) + "";
				totalCash.GetComponent<Text> ().text = (0 + (overtakes * 100)) + "";
				PlayerPrefs.SetInt ("UserEarnedCash", PlayerPrefs.GetInt ("UserEarnedCash") + (overtakes * 100));

			}
			
			break;
		case 5:
			// Last place among five still clears Level1; the inner Level1 check below is always
			// true here.
			if (StoreManager.LoadedLevel == "Level1") {
				UiManager.GetComponent<UIController> ().LevelCleared ();

				missionrewardtext = GameObject.Find ("MissionRewardText");
				overtakecash = GameObject.Find ("overtakesText");
				totalCash = GameObject.Find ("totalCashText");
				missionrewardtext.GetComponent<Text> ().text = levelClearedReward + "";
				overtakecash.GetComponent<Text> ().text = (overtakes * 100) + "";
				totalCash.GetComponent<Text> ().text = (levelClearedReward + (overtakes * 100)) + "";
				PlayerPrefs.SetInt ("UserEarnedCash", PlayerPrefs.GetInt ("UserEarnedCash") + levelClearedReward + (overtakes * 100));

				if (StoreManager.LoadedLevel == "Level1")
					PlayerPrefs.SetInt ("L1", 1);
			} else if (StoreManager.LoadedLevel == "Level2" || StoreManager.LoadedLevel == "Level3" || StoreManager.LoadedLevel == "Level4" || StoreManager.LoadedLevel == "Level5") {
				UiManager.GetComponent<UIController> ().Levelfailed ();
				missionrewardtext = GameObject.Find ("MissionRewardText");
				overtakecash = GameObject.Find ("overtakesText");
				totalCash = GameObject.Find ("totalCashText");
				missionrewardtext.GetComponent<Text> ().text = 0 + "";
				overtakecash.GetComponent<Text> ().text = (overtakes * 100) + "";
				totalCash.GetComponent<Text> ().text = (0 + (overtakes * 100)) + "";
				PlayerPrefs.SetInt ("UserEarnedCash", PlayerPrefs.GetInt ("UserEarnedCash") + (overtakes * 100));

			} 

			
			break;
		}


	}

	/// <summary>
	/// Called by name through Invoke in Start, so its name must match that string.
	/// </summary>
	void finishLine ()
	{
		finishImage.SetActive (true);
		
	}
}
