/*
 * Drives the menu and in-game panels of a Unity scene: it switches panel visibility, pauses by
 * setting Time.timeScale and AudioListener.volume to 0, and calls AdsManager.Instance at menu
 * transitions. Start reads the SoundStatus and MusicStatus PlayerPrefs strings to set button
 * sprites and enable AudioSources. The toggle handlers write the same ON/OFF strings back, so the
 * two must agree on those values. Whether the loaded scene's name equals MainSceneName chooses
 * between main-menu and gameplay behaviour, both in Start and in the Escape handling of
 * LateUpdate. Most public handlers begin by playing the click sound through PlayButtonClick.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIController : MonoBehaviour {

	//Panels

	public GameObject MainMenuPanel;
	public GameObject QuitPanel;
	public GameObject SettingPanel;
	public GameObject PausePanel;
	public GameObject GamePlayPanel;
	public GameObject LevelFailedPanel;
	public GameObject LevelCompletedPanel;
	public GameObject descPanel;
	public string MainSceneName;

	//Button Sound
	AudioSource audio;
	public AudioClip ButtonClickSound;
	
	//Sound and Music Buttons
	public Sprite SoundOnImage;
	public Sprite SoundOffImage;        
	public Sprite MusicOnImage;
	public Sprite MusicOffImage;
	public GameObject SoundButton;
	public GameObject MusicButton;

	//SplashScreen
	public GameObject splashPanel;
	/// <summary>
	/// Looked up by object name in Start. Start and the music toggle switch the AudioSource on this
	/// object.
	/// </summary>
	GameObject MusicController;

	/// <summary>
	/// Outside the main scene, Start enables the AudioSource on elements 0 to 5. The array
	/// therefore needs at least six entries, each carrying an AudioSource.
	/// </summary>
	public GameObject[] dino;



	

	void Start()
	{
		MusicController = GameObject.Find("MusicController");
		audio = GetComponent<AudioSource>();
		
		// An unset or ON preference shows the on sprite and enables the source, and OFF shows the
		// off sprite. Any other stored string leaves the button untouched.
		if (Application.loadedLevelName == MainSceneName) {
						if (PlayerPrefs.GetString ("SoundStatus") == string.Empty || PlayerPrefs.GetString ("SoundStatus") == "ON") {
								SoundButton.GetComponent<Image> ().sprite = SoundOnImage;
								audio.enabled = true;
						} else if (PlayerPrefs.GetString ("SoundStatus") == "OFF") {
								SoundButton.GetComponent<Image> ().sprite = SoundOffImage;
								audio.enabled = false;
						}
						if (PlayerPrefs.GetString ("MusicStatus") == string.Empty || PlayerPrefs.GetString ("MusicStatus") == "ON") {
								MusicButton.GetComponent<Image> ().sprite = MusicOnImage;
								MusicController.GetComponent<AudioSource> ().enabled = true;
						} else if (PlayerPrefs.GetString ("MusicStatus") == "OFF") {
								MusicButton.GetComponent<Image> ().sprite = MusicOffImage;
						}
				}
		
		if (Application.loadedLevelName == MainSceneName) {
						if (MainMenuPanel != null) {
								MainMenuPanel.SetActive (true);
						}
						
						
						if (QuitPanel != null) {
								QuitPanel.SetActive (false);
						}
						if (SettingPanel != null) {
								SettingPanel.SetActive (false);
						}
				}
		// Gameplay scenes have no sound sprites. This block only ever enables sources, so with OFF
		// they keep the enabled state they were given in the scene.
		if(Application.loadedLevelName != MainSceneName)
		{
			if (PlayerPrefs.GetString("SoundStatus") == string.Empty || PlayerPrefs.GetString("SoundStatus") == "ON")
			{
				audio.enabled = true;
				dino[0].GetComponent<AudioSource>().enabled = true;
				dino[1].GetComponent<AudioSource>().enabled = true;
				dino[2].GetComponent<AudioSource>().enabled = true;
				dino[3].GetComponent<AudioSource>().enabled = true;
				dino[4].GetComponent<AudioSource>().enabled = true;
				dino[5].GetComponent<AudioSource>().enabled = true;

			}
			if (PlayerPrefs.GetString("MusicStatus") == string.Empty || PlayerPrefs.GetString("MusicStatus") == "ON") 
			{
				MusicController.GetComponent<AudioSource>().enabled = true;
			}
			
			// Hidden at start, which is the state the pause branch of LateUpdate looks for.
			if (PausePanel != null)
			{
				PausePanel.SetActive(false);
			}
			
			if (LevelFailedPanel != null)
			{
				LevelFailedPanel.SetActive(false);
			}
			
			if (LevelCompletedPanel != null)
			{     
				LevelCompletedPanel.SetActive(false);
			}
		} 
	}

	/// <summary>
	/// Escape acts as a back key. In the main scene it opens the quit panel when nothing else is
	/// open; otherwise it closes whichever of settings or quit is showing and returns to the main
	/// menu. In gameplay it pauses when no pause, result or description panel is active, and
	/// resumes when the pause panel is. These branches read QuitPanel and descPanel without null
	/// checks, so both must be assigned in their scenes.
	/// </summary>
	void LateUpdate () {
				if (Input.GetKeyDown (KeyCode.Escape)) {

						if (Application.loadedLevelName == MainSceneName) {
								// Example: settings is assigned and closed and quit is closed, so
								// the quit panel opens and QuitAD runs. Pressing Escape again with
								// quit open reaches the last branch, which closes it.
								if (SettingPanel != null && !SettingPanel.activeInHierarchy && !QuitPanel.activeInHierarchy) {
										QuitPanel.SetActive (true);
										MainMenuPanel.SetActive (false);
										AdsManager.Instance.QuitAD();
								} else if (SettingPanel == null && !QuitPanel.activeInHierarchy) {
										QuitPanel.SetActive (true);
										MainMenuPanel.SetActive (false);
										AdsManager.Instance.QuitAD();
								} else if (SettingPanel == null && QuitPanel.activeInHierarchy) {
										QuitPanel.SetActive (false);
										MainMenuPanel.SetActive (true);
										AdsManager.Instance.HideLargeNative();
								} 
								else if (SettingPanel != null && SettingPanel.activeInHierarchy) {
										SettingPanel.SetActive (false);
										MainMenuPanel.SetActive (true);
										AdsManager.Instance.HideLargeNative();
								}
								else if(SettingPanel != null &&!SettingPanel.activeInHierarchy && QuitPanel.activeInHierarchy)
								{
									QuitPanel.SetActive(false);
									MainMenuPanel.SetActive(true);
									AdsManager.Instance.hideBanner();
									AdsManager.Instance.HideLargeNative();
								}
						}

						if (Application.loadedLevelName != MainSceneName) {
			
								// With all three panels assigned, pausing requires that none of
								// them, nor descPanel, is active. The next branch covers scenes
								// that have no completed panel.
								if (LevelFailedPanel != null && LevelCompletedPanel != null && PausePanel != null && !LevelFailedPanel.activeInHierarchy && !LevelCompletedPanel.activeInHierarchy && !PausePanel.activeInHierarchy && !descPanel.activeInHierarchy) {
										// timeScale 0 stops time-scaled updates and physics.
										// Volume 0 mutes the global listener until resume, restart
										// or home sets it back to 1.
										Time.timeScale = 0;
										GamePlayPanel.SetActive (false);
										PausePanel.SetActive (true);
				                            AdsManager.Instance.PauseAD();			          
				                    AudioListener.volume = 0;

								} else if (LevelFailedPanel != null && LevelCompletedPanel == null && PausePanel != null && !LevelFailedPanel.activeInHierarchy && !PausePanel.activeInHierarchy && !descPanel.activeInHierarchy) {
										Time.timeScale = 0;
										GamePlayPanel.SetActive (false);
										PausePanel.SetActive (true);	
										AudioListener.volume = 0;
					 							 AdsManager.Instance.PauseAD();			          
								}

								else if (PausePanel != null && PausePanel.activeInHierarchy) {
										Time.timeScale = 1;
										GamePlayPanel.SetActive (true);
										PausePanel.SetActive (false);
										AdsManager.Instance.hideBanner();
										AdsManager.Instance.HideLargeNative();
										AudioListener.volume = 1;
								
								}

						}
				}
		
				
		}
	
		/// <summary>
		/// StoreButton and LoadGameLevel load fixed build indices 1 and 3, so the scene order in
		/// the build settings must match.
		/// </summary>
		public void StoreButton()
	{
		PlayButtonClick();
		Application.LoadLevel(1);
	
	}
	/// <summary>
	/// Hides the main menu and shows SettingPanel, requesting the same ad that opening the quit
	/// panel does.
	/// </summary>
	public void MissionSelectionButton()
	{
		 PlayButtonClick();
		 MainMenuPanel.SetActive(false);
		 SettingPanel.SetActive(true);
		AdsManager.Instance.QuitAD();
		
	}

	public void YesButton()
	{
		PlayButtonClick();
		Application.Quit();
	}
	
	public void NoButton()
	{
		PlayButtonClick();
		QuitPanel.SetActive(false);
		MainMenuPanel.SetActive(true);
		AdsManager.Instance.HideLargeNative();
	}


	/// <summary>
	/// Freezes time and mutes audio before swapping to the failure panel. The restart and home
	/// handlers restore both values.
	/// </summary>
	public void Levelfailed()
	{
				Time.timeScale = 0;
				AudioListener.volume = 0;
				GamePlayPanel.SetActive (false);
				LevelFailedPanel.SetActive (true);
		AdsManager.Instance.LevelFailAd();
	}

	public void LevelCleared()
	{
				Time.timeScale = 0;
				AudioListener.volume = 0;
				GamePlayPanel.SetActive (false);
				LevelCompletedPanel.SetActive (true);
				 AdsManager.Instance.LevelCompleteAD();
		
	}


	#region Game Levels

	public void LoadGameLevel()
	{
		PlayButtonClick();
		Application.LoadLevel(3);
	}

	#endregion

	/// <summary>
	/// timeScale and volume are reset here because both are global and would otherwise carry into
	/// the reloaded scene. Application.loadedLevel is the current scene's build index.
	/// </summary>
	public void RestartButton()
	{
		PlayButtonClick();
		AudioListener.volume = 1;
		Time.timeScale = 1;
		Application.LoadLevel( Application.loadedLevel );
		AdsManager.Instance.hideBanner();
		AdsManager.Instance.HideLargeNative();
				

	}
	
	public void ResumeButton()
	{      
		PlayButtonClick();		
		Time.timeScale = 1;
		PausePanel.SetActive(false);
		GamePlayPanel.SetActive(true);
		AudioListener.volume = 1;
		AdsManager.Instance.hideBanner();
		AdsManager.Instance.HideLargeNative();
	}
	
	/// <summary>
	/// Loads the main scene by name. Time and volume are restored first for the same reason as in
	/// RestartButton.
	/// </summary>
	public void HomeButton()
	{
		PlayButtonClick();
		AudioListener.volume = 1;
		Time.timeScale = 1;
		Application.LoadLevel(MainSceneName);
		AdsManager.Instance.hideBanner();
		AdsManager.Instance.HideLargeNative();

		
	}

	public void LoadNextLevelButton()
	{
		PlayButtonClick();
		Time.timeScale = 1;
		AudioListener.volume = 1;
	    // Every level reuses build index 2, and the scene reads StoreManager.LoadedLevel to choose
	    // content. After Level5 it goes back to the main scene; unknown values load nothing, but time
	    // and volume are already restored.
	    switch (StoreManager.LoadedLevel) {
		    // Example: LoadedLevel "Level3" becomes "Level4", and build index 2 is loaded again.
		    case "Level1":
			    StoreManager.LoadedLevel = "Level2";
			    Application.LoadLevel(2);
			    break;

		    case "Level2":
			    StoreManager.LoadedLevel = "Level3";
			    Application.LoadLevel(2);
			    break;

		    case "Level3":
			    StoreManager.LoadedLevel = "Level4";
			    Application.LoadLevel(2);
			    break;

		    case "Level4":
			    StoreManager.LoadedLevel = "Level5";
			    Application.LoadLevel(2);
			    break;

		    case "Level5":
			    Application.LoadLevel(MainSceneName);
			    break;
	    }
	}
	
	
	/// <summary>
	/// Same pause sequence as Escape in LateUpdate, with the click sound added.
	/// </summary>
	public void PauseButton()
	{
		PlayButtonClick();
		Time.timeScale = 0;	
		GamePlayPanel.SetActive(false);
		PausePanel.SetActive(true);
		AudioListener.volume = 0;
		AdsManager.Instance.PauseAD();

	}
	
	/// <summary>
	/// Plays through this object's AudioSource, which Start and the sound toggle enable or disable.
	/// A disabled source does not play, so the click is silent while sound is OFF.
	/// </summary>
	void PlayButtonClick()
	{
		audio.PlayOneShot(ButtonClickSound);
	} 
	
	/// <summary>
	/// Toggles SoundStatus between ON and OFF, treating an unset value as ON. The click plays after
	/// the source is switched, so turning sound off is silent and turning it on is heard.
	/// </summary>
	public void SoundControlerButton()
	{
		if (PlayerPrefs.GetString ("SoundStatus") == string.Empty || PlayerPrefs.GetString ("SoundStatus") == "ON") 
		{
			SoundButton.GetComponent<Image>().sprite = SoundOffImage;
			PlayerPrefs.SetString("SoundStatus","OFF");
			audio.enabled = false;
			PlayButtonClick();
			
		}
		else if(PlayerPrefs.GetString ("SoundStatus") == "OFF")
		{
			SoundButton.GetComponent<Image>().sprite = SoundOnImage;
			PlayerPrefs.SetString ("SoundStatus","ON");
			audio.enabled = true;
			PlayButtonClick();
			
			
		}
	}
	
	/// <summary>
	/// Same toggle for MusicStatus, switching the AudioSource on the MusicController object.
	/// </summary>
	public void MusicControlerButton()
	{
		if (PlayerPrefs.GetString ("MusicStatus") == string.Empty || PlayerPrefs.GetString ("MusicStatus") == "ON")
		{
			MusicButton.GetComponent<Image>().sprite = MusicOffImage;
			PlayerPrefs.SetString("MusicStatus","OFF");
			MusicController.GetComponent<AudioSource>().enabled = false;
			PlayButtonClick();
		}
		else if(PlayerPrefs.GetString ("MusicStatus") == "OFF")
		{
			MusicButton.GetComponent<Image>().sprite = MusicOnImage;
			PlayerPrefs.SetString("MusicStatus","ON");
			MusicController.GetComponent<AudioSource>().enabled = true;
			PlayButtonClick();
		}
	} 	
	
	/// <summary>
	/// Down sets the static PlayerCarExtraEffects.NosStat to true and up clears it, so it stays
	/// true while the button is held.
	/// </summary>
	public void NosBosstButtonDown()
	{
		PlayerCarExtraEffects.NosStat = true;
	}	
	public void NosBoostButtonUp()
	{
		PlayerCarExtraEffects.NosStat = false;
	}
	/// <summary>
	/// Moves the quality level one step down and logs the resulting level index; Increase moves it
	/// one step up.
	/// </summary>
	public void Decrease(){
		
		QualitySettings.DecreaseLevel();
		print(QualitySettings.GetQualityLevel());
	}
	
	public void Increase(){
		
		QualitySettings.IncreaseLevel();
		print(QualitySettings.GetQualityLevel());
	}
	
	public void ShareButton()
	{
		PlayButtonClick();
		SocialNetworks.ShareURL("Dino World Car Racing","https://play.google.com/store/apps/details?id=com.dino.world.car.racing");
	}

	public void MoreButton()
	{
		PlayButtonClick();
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}

	/// <summary>
	/// Returns from SettingPanel to the main menu, the panel reverse of MissionSelectionButton.
	/// </summary>
	public void CloseButton()
	{
		PlayButtonClick();
		SettingPanel.SetActive(false);
		MainMenuPanel.SetActive(true);
	}


}
