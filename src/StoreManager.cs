/*
 * Runs the car store and level-select menu. It steps through the forSaleItems cars, showing a
 * price and Buy button for unsold ones and Play for owned ones, and deducts prices from the
 * UserEarnedCash total that RaceManager adds to. Ownership is kept per index as the PlayerPrefs
 * string items_N set to Sold, and level buttons are enabled from the L1–L4 flags RaceManager sets.
 * The static currentItem keeps the selected car across scene loads, and the static LoadedLevel
 * tells RaceManager which level's rules to apply after a level button loads scene 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreManager : MonoBehaviour {

	/// <summary>
	/// Static, so the selection survives scene reloads; it indexes forSaleItems, itemsPrice and
	/// ActiveItemIndicator alike.
	/// </summary>
	public static int currentItem=0;
	public GameObject[] forSaleItems;
	public int[] itemsPrice;
	public Image[] ActiveItemIndicator;
	public GameObject buyButton;
	public GameObject playButton;
	public GameObject LessCashUIPanel;
	public Text price;
	public Text totalEarnedCash;
	int totalItems;
	public GameObject CarsParent;
	public GameObject LevelSelectionPanel;
	public GameObject MusicController;
	public GameObject mainPanel;
	AudioSource audio;
	public AudioClip LevelSelectSound;
	/// <summary>
	/// Set by the LevelN buttons and read by RaceManager in Start and RaceEnd; being static, the
	/// value outlives the scene change.
	/// </summary>
	public static string LoadedLevel;
	public Button[] LevelButtons;
	public GameObject PriceImage;

	// Use this for initialization
	void Start () 
	{
		// Item 0 is marked sold on every start, so the first car is always owned.
		PlayerPrefs.SetString("items_"+0,"Sold");
		PriceImage.GetComponent<CanvasGroup> ().alpha = 0;
		// L1 enables LevelButtons[1], L2 enables LevelButtons[2], and so on; index 0 is not
		// changed here.
		if (PlayerPrefs.GetInt ("L1") == 1) {
			LevelButtons[1].interactable=true;
		}
		if (PlayerPrefs.GetInt ("L2") == 1) {
			LevelButtons[2].interactable=true;
		}
		if (PlayerPrefs.GetInt ("L3") == 1) {
			LevelButtons[3].interactable=true;
		}
		if (PlayerPrefs.GetInt ("L4") == 1) {
			LevelButtons[4].interactable=true;
		}
		audio = GetComponent<AudioSource> ();
		// An unset preference reads as an empty string and counts as ON.
		if (PlayerPrefs.GetString ("SoundStatus") == string.Empty || PlayerPrefs.GetString ("SoundStatus") == "ON") {
			
			GetComponent<AudioSource> ().enabled = true;
		}

		if (PlayerPrefs.GetString ("MusicStatus") == string.Empty || PlayerPrefs.GetString ("MusicStatus") == "ON") {
			
			MusicController.GetComponent<AudioSource> ().enabled = true;
		}


		if(ActiveItemIndicator.Length>0) ActiveItemIndicator[currentItem].color=Color.yellow;
		
		totalEarnedCash.text=PlayerPrefs.GetInt("UserEarnedCash")+string.Empty;
		totalItems=forSaleItems.Length;
		forSaleItems[currentItem].SetActive(true);
		// currentItem may be an unsold car from the last visit, which shows its price and Buy.
		if(PlayerPrefs.GetString("items_"+currentItem)!="Sold")
		{PriceImage.GetComponent<CanvasGroup> ().alpha = 1;
			price.text=itemsPrice[currentItem]+"$";
			buyButton.SetActive(true);
			playButton.SetActive(false);
		}else
		{
			buyButton.SetActive(false);
			playButton.SetActive(true);
		}
	}

	void LateUpdate()
	{
		// Escape closes the innermost open panel first; only from the main view does it return to
		// scene 0.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			audio.Play ();
			if (LevelSelectionPanel.activeInHierarchy) {
				CarsParent.SetActive (true);
				LevelSelectionPanel.SetActive (false);
			} else if (LessCashUIPanel.activeInHierarchy) {
				LessCashUIPanel.SetActive (false);
				mainPanel.SetActive(true);
			} else {
				Application.LoadLevel (0);
			}
		} 
	}

	public void NextButton()
	{
		audio.Play ();
		// Stops at the last item with no wraparound; PreviousButton likewise stops at 0.
		if (currentItem < totalItems-1) 
		{
			currentItem++;
			forSaleItems [currentItem].SetActive (true);
			// The previous car is hidden after the new one is shown, leaving one car active at a
			// time.
			forSaleItems [currentItem-1].SetActive (false);
			if(PlayerPrefs.GetString("items_"+currentItem)!="Sold")
			{PriceImage.GetComponent<CanvasGroup> ().alpha = 1;
				price.text=itemsPrice[currentItem]+"$";
				buyButton.SetActive(true);
				playButton.SetActive(false);
			}else
			{
				PriceImage.GetComponent<CanvasGroup> ().alpha = 0;
				price.text=string.Empty;
				buyButton.SetActive(false);
				playButton.SetActive(true);
			}
			if(ActiveItemIndicator.Length>0)
			{
				ActiveItemIndicator[currentItem].color=Color.yellow;
				ActiveItemIndicator[currentItem-1].color=Color.white;
			}
		}
	}

	public void PreviousButton()
	{
		audio.Play ();
		if (currentItem >0) 
		{
			currentItem--;
			print (currentItem);
			forSaleItems [currentItem].SetActive (true);
			forSaleItems [currentItem+1].SetActive (false);
			if(PlayerPrefs.GetString("items_"+currentItem)!="Sold")
			{PriceImage.GetComponent<CanvasGroup> ().alpha = 1;
				price.text=itemsPrice[currentItem]+"$";
				buyButton.SetActive(true);
				playButton.SetActive(false);
			}else
			{PriceImage.GetComponent<CanvasGroup> ().alpha = 0;
				price.text=string.Empty;
				buyButton.SetActive(false);
				playButton.SetActive(true);
			}
			if(ActiveItemIndicator.Length>0)
			{
				ActiveItemIndicator[currentItem].color=Color.yellow;
				ActiveItemIndicator[currentItem+1].color=Color.white;
			}
		}
	}

	public void BuyButton()
	{
		audio.Play ();
		// When the cash covers the price, it is deducted and the item is saved as Sold. Otherwise
		// the low-cash panel replaces the main panel until OkButton or Escape closes it.
		if (PlayerPrefs.GetInt ("UserEarnedCash") >= itemsPrice [currentItem]) {
			price.text=string.Empty;
			PriceImage.GetComponent<CanvasGroup> ().alpha = 0;
			PlayerPrefs.SetInt ("UserEarnedCash", PlayerPrefs.GetInt ("UserEarnedCash") - itemsPrice [currentItem]);
			PlayerPrefs.SetString ("items_" + currentItem, "Sold");
			totalEarnedCash.text = PlayerPrefs.GetInt ("UserEarnedCash") + string.Empty;	
			buyButton.SetActive (false);
			playButton.SetActive (true);
		}else
		{
			LessCashUIPanel.SetActive(true);
			mainPanel.SetActive(false);
		}
	}

	public void OkButton()
	{
		audio.Play ();
		LessCashUIPanel.SetActive (false);
		mainPanel.SetActive (true);
	}
	public void PlayButton()
	{
		audio.Play ();
		CarsParent.SetActive (false);
		LevelSelectionPanel.SetActive (true);
		audio.PlayOneShot (LevelSelectSound);
	}

	public void BackButton ()
	{
		audio.Play ();
		if (LevelSelectionPanel.activeInHierarchy) {
			// Reloading the current scene returns the menu to its scene-start state, while the
			// static currentItem is kept.
			Application.LoadLevel (Application.loadedLevel);
		} else {
			Application.LoadLevel (0);
		}
	}

	public void Level1Button ()
	{
		audio.Play ();
		// All five level buttons load the same scene index 2; only LoadedLevel tells RaceManager
		// which level it is.
		Application.LoadLevel(2);
		LoadedLevel = "Level1";
	}

	public void Level2Button ()
	{
		audio.Play ();
		Application.LoadLevel(2);
		LoadedLevel = "Level2";
	}

	public void Level3Button ()
	{
		audio.Play ();
		Application.LoadLevel(2);
		LoadedLevel = "Level3";
	}

	public void Level4Button ()
	{
		audio.Play ();
		Application.LoadLevel(2);
		LoadedLevel = "Level4";
	}

	public void Level5Button ()
	{
		audio.Play ();
		Application.LoadLevel(2);
		LoadedLevel = "Level5";
	}

}
