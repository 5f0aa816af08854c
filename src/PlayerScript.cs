/*
 * Tracks the player's checkpoint and lap, keeps the RaceManager lap text current, shows the finish
 * image and ends the race. It also toggles a wrong-direction warning. Checkpoints are triggers
 * tagged CheckPoint, startingpoint or endingpoint and named with their number. The object named
 * startcollider is made solid when the car enters it. It is armed again as an active trigger at
 * the starting point and disabled at the ending point.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {

    [HideInInspector]
    public int playerCheckPoint;
    [HideInInspector]
    public int playerLap = 1;
    int totalCheckPoints;
    int totalLaps = 1;
    GameObject raceManager;
    GameObject startcollider;
    public GameObject WrongDirectionImage;
    int currentCheckpt = 0;

	// Use this for initialization
	void Start () {
        // This must be found while it is active, because GameObject.Find skips inactive objects.
        startcollider = GameObject.Find("startcollider");

        raceManager = GameObject.Find("RaceManager");
        raceManager.GetComponent<RaceManager>().currentLapText.text = playerLap + string.Empty;

        totalLaps = raceManager.GetComponent<RaceManager>().totalLaps;
        totalCheckPoints = raceManager.GetComponent<RaceManager>().totalCheckPoints;

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "CheckPoint" || other.gameObject.tag == "startingpoint" || other.gameObject.tag == "endingpoint")
        {
            if (other.gameObject.name == "startcollider")
            {
                other.gameObject.GetComponent<BoxCollider>().isTrigger = false;
                return;
            }

            if (other.gameObject.tag == "startingpoint")
            {

                print(other.gameObject.name);
                startcollider.GetComponent<BoxCollider>().isTrigger = true;
                startcollider.SetActive(true);
            }
                if (other.gameObject.tag == "endingpoint")
            {
                startcollider.SetActive(false);
            }
          
            playerCheckPoint = int.Parse(other.gameObject.name);

            // With 3 laps, finishing lap 2 schedules the finish image for five seconds later and
            // shows lap 3. Finishing lap 3 makes playerLap 4, so the text stays at 3 and the race
            // ends.
            if (playerCheckPoint == totalCheckPoints)
            {
                if (playerLap == totalLaps - 1)
                {
                    Invoke("ActivateFinishImage", 5f);
                }
                // Increase lap and make checkpoint 0...
                playerLap++;
                playerCheckPoint = 0;

                if (playerLap <= totalLaps)
                {
                    raceManager.GetComponent<RaceManager>().currentLapText.text = playerLap + string.Empty;
                }
            }

            // playerLap stays above totalLaps from then on, so each later checkpoint calls RaceEnd
            // again.
            if (playerLap > totalLaps)
            {
                // Race is over...
                raceManager.GetComponent<RaceManager>().RaceEnd();

            }

            // A checkpoint number not lower than the last one counts as forward. After the car has
            // passed checkpoint N-1, a forward hit resets the record to 0, so checkpoint 1 of the
            // next lap is not flagged. A lower number, such as 4 after 5, shows the warning and
            // records 4.
            if (currentCheckpt <= int.Parse(other.gameObject.name))
            {
                if (currentCheckpt == totalCheckPoints-1)
                {
                    currentCheckpt = 0;
                }
                else
                {
                    currentCheckpt = int.Parse(other.gameObject.name);
                }
                
                if (WrongDirectionImage.activeInHierarchy == true)
                {
                    WrongDirectionImage.SetActive(false);
                }

            }


            else
            {

                if (WrongDirectionImage.activeInHierarchy == false)
                {
                    WrongDirectionImage.SetActive(true);
                }
                currentCheckpt = int.Parse(other.gameObject.name);
            }

        }
    }

    void ActivateFinishImage()
    {
        raceManager.GetComponent<RaceManager>().finishImage.SetActive(true);
    }
}
