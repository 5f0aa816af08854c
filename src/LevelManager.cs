/*
 * Sets up a race scene from StoreManager's chosen vehicle index and level name, then runs the
 * start countdown. Awake activates the chosen player car, the level's dinos, the objective texts
 * and the RaceManager lap count and reward, and hides the banner and large native ads. Nothing
 * moves until OKButton is called: it hides the description, plays start clip 0, then chains
 * sound2, sound3 and sound4 one second apart through Invoke. StartRace fires at three seconds to
 * tune and start the opponents and start the player car. sound4 also sets Time.timeScale to 1.
 */
using UnityEngine;
using UnityEngine.UI;


public class LevelManager : MonoBehaviour
{

    public GameObject[] opponentVehicles;
    public GameObject[] playerVehicles;

    GameObject currentPlayerVehicle;

    public int totalLaps;
    int totalPlayerVehicles;
    int totalOpponentVehicles;


    public AudioClip[] startSound;
    GameObject manager;

    public GameObject DescriptionPanel;
    public GameObject gameplayPanel;
    public GameObject countpanel;

    public Text descText1;
    public Text lapText1;
    public GameObject raceManager;

    public GameObject[] dinos;

    void Awake()
    {
        // Assign the objects...
        totalPlayerVehicles = playerVehicles.Length;
        // Only the vehicle whose index equals StoreManager.currentItem is activated, and the
        // others are left as they are in the scene. currentItem must be a valid index, because
        // StartRace uses currentPlayerVehicle.
        for (int i = 0; i < totalPlayerVehicles; i++)
        {
            if (i == StoreManager.currentItem)

            {
                playerVehicles[i].SetActive(true);
                currentPlayerVehicle = playerVehicles[i];
                break;
            }
        }

        // Level3 needs at least one entry in dinos, and Level4 and Level5 need at least three.
        if (StoreManager.LoadedLevel == "Level3")
        {
            dinos[0].SetActive(true);

        }
        if (StoreManager.LoadedLevel == "Level4" || StoreManager.LoadedLevel == "Level5")
        {
            dinos[1].SetActive(true);
            dinos[2].SetActive(true);
        }
        // Level1 sets only the texts, so RaceManager keeps its own lap count and reward. An
        // unknown level name changes nothing here.
        switch (StoreManager.LoadedLevel)
        {
            case "Level1":
                descText1.text = "Get Atleast 5th Position";
                lapText1.text = "Lap 1";
                break;
            case "Level2":
                descText1.text = "Get Atleast 4th Position";
                lapText1.text = "Lap 1";
                raceManager.GetComponent<RaceManager>().totalLaps = 1;
                raceManager.GetComponent<RaceManager>().levelClearedReward = 10000;
                break;
            case "Level3":
                descText1.text = "Get Atleast 3rd Position";
                lapText1.text = "Laps 2";
                raceManager.GetComponent<RaceManager>().totalLaps = 2;
                raceManager.GetComponent<RaceManager>().levelClearedReward = 15000;

                break;
            case "Level4":
                descText1.text = "Get Atleast 2nd Position";
                lapText1.text = "Laps 3";
                raceManager.GetComponent<RaceManager>().totalLaps = 3;
                raceManager.GetComponent<RaceManager>().levelClearedReward = 20000;

                break;
            case "Level5":
                descText1.text = "Get Atleast 1st Position";
                lapText1.text = "Laps 4";
                raceManager.GetComponent<RaceManager>().totalLaps = 4;
                raceManager.GetComponent<RaceManager>().levelClearedReward = 30000;

                break;
            default:
                break;
        }

        // The Manager object must carry an AudioSource, and startSound must hold at least four
        // clips for the countdown chain.
        manager = GameObject.Find("Manager");

        totalOpponentVehicles = opponentVehicles.Length;
		AdsManager.Instance.hideBanner ();
		AdsManager.Instance.HideLargeNative ();
    }

    /// <summary>
    /// In Level2 to Level5, opponents 0, 1 and 2 get rising top speeds, for example 260, 290 and
    /// 320 in Level4. Every opponent in those levels gets maxEngineRPM 3500. Opponents past index 2
    /// keep their own top speed, and Level1 only starts engines.
    /// </summary>
    void StartRace()
    {
        for (int i = 0; i < totalOpponentVehicles; i++)
        {
            opponentVehicles[i].GetComponent<RCCCarControllerV2>().engineRunning = true;
            if (StoreManager.LoadedLevel == "Level2")
            {
                if (i == 0)
                {
                    opponentVehicles[i].GetComponent<RCCCarControllerV2>().maxspeed = 220f;

                }
                opponentVehicles[i].GetComponent<RCCCarControllerV2>().maxEngineRPM = 3500f;

                if (i == 1)
                {
                    opponentVehicles[i].GetComponent<RCCCarControllerV2>().maxspeed = 230f;
                }
                opponentVehicles[i].GetComponent<RCCCarControllerV2>().maxEngineRPM = 3500f;

                if (i == 2)
                {
                    opponentVehicles[i].GetComponent<RCCCarControllerV2>().maxspeed = 250f;
                }
                opponentVehicles[i].GetComponent<RCCCarControllerV2>().maxEngineRPM = 3500f;
                
            }
            else if (StoreManager.LoadedLevel == "Level3")
            {
                if (i == 0)
                {
                    opponentVehicles[i].GetComponent<RCCCarControllerV2>().maxspeed = 240f;

                }
                opponentVehicles[i].GetComponent<RCCCarControllerV2>().maxEngineRPM = 3500f;

                if (i == 1)
                {
                    opponentVehicles[i].GetComponent<RCCCarControllerV2>().maxspeed = 260f;
                }
                opponentVehicles[i].GetComponent<RCCCarControllerV2>().maxEngineRPM = 3500f;

                if (i == 2)
                {
                    opponentVehicles[i].GetComponent<RCCCarControllerV2>().maxspeed = 290f;
                }
                opponentVehicles[i].GetComponent<RCCCarControllerV2>().maxEngineRPM = 3500f;

            }
            else if (StoreManager.LoadedLevel == "Level4")
            {
                if (i == 0)
                {
                    opponentVehicles[i].GetComponent<RCCCarControllerV2>().maxspeed = 260f;

                }
                opponentVehicles[i].GetComponent<RCCCarControllerV2>().maxEngineRPM = 3500f;

                if (i == 1)
                {
                    opponentVehicles[i].GetComponent<RCCCarControllerV2>().maxspeed = 290f;
                }
                opponentVehicles[i].GetComponent<RCCCarControllerV2>().maxEngineRPM = 3500f;

                if (i == 2)
                {
                    opponentVehicles[i].GetComponent<RCCCarControllerV2>().maxspeed = 320f;
                }
                opponentVehicles[i].GetComponent<RCCCarControllerV2>().maxEngineRPM = 3500f;

            }
            else if (StoreManager.LoadedLevel == "Level5")
            {
                if (i == 0)
                {
                    opponentVehicles[i].GetComponent<RCCCarControllerV2>().maxspeed = 330f;

                }
                opponentVehicles[i].GetComponent<RCCCarControllerV2>().maxEngineRPM = 3500f;

                if (i == 1)
                {
                    opponentVehicles[i].GetComponent<RCCCarControllerV2>().maxspeed = 360f;
                }
                opponentVehicles[i].GetComponent<RCCCarControllerV2>().maxEngineRPM = 3500f;

                if (i == 2)
                {
                    opponentVehicles[i].GetComponent<RCCCarControllerV2>().maxspeed = 380f;
                }
                opponentVehicles[i].GetComponent<RCCCarControllerV2>().maxEngineRPM = 3500f;

            }

        }

        // The player car starts in the same call, at the same moment as the opponents.
        currentPlayerVehicle.GetComponent<RCCCarControllerV2>().engineRunning = true;

    }

    void sound2()
    {
        // Plays one second after clip 0, and then schedules clip 2 a second later.
        manager.GetComponent<AudioSource>().PlayOneShot(startSound[1], 2F);
        Invoke("sound3", 1F);
    }

    void sound3()
    {
        manager.GetComponent<AudioSource>().PlayOneShot(startSound[2], 2F);
        Invoke("sound4", 1F);
    }

    void sound4()
    {
        manager.GetComponent<AudioSource>().PlayOneShot(startSound[3], 3F);
        // Clip 3 plays at three seconds, the same time StartRace fires. The time scale is set to 1
        // here.
        Time.timeScale = 1F;
    }

    void HideDesc()
    {
        DescriptionPanel.SetActive(false);
        // The gameplay panel is shown by its CanvasGroup alpha rather than by activating it.
        gameplayPanel.GetComponent<CanvasGroup>().alpha = 1f;
        countpanel.SetActive(true);
        manualStart();

    }

    /// <summary>
    /// Starts both timers from the same moment, so StartRace runs at three seconds no matter how
    /// the sound chain proceeds.
    /// </summary>
    void manualStart()
    {
        manager.GetComponent<AudioSource>().PlayOneShot(startSound[0], 2F);
        Invoke("sound2", 1F);
        Invoke("StartRace", 3f);
    }

    /// <summary>
    /// This public method is the entry into the countdown; HideDesc and manualStart are called only
    /// through it.
    /// </summary>
    public void OKButton()
    {
        HideDesc();
    }
}
