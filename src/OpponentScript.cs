/*
 * Tracks an AI car's lap through checkpoint triggers whose object names are numbers, and stops the
 * car once it has passed its last lap. Start reads totalCheckPoints and totalLaps from the object
 * named RaceManager, so that object must exist and be active when the opponent starts.
 */
using UnityEngine;

public class OpponentScript : MonoBehaviour {

    [HideInInspector]
    public int opponentCheckPoint;
    [HideInInspector]
    public int opponentLap = 1;
    int totalCheckPoints;
    int totalLaps = 1;

    GameObject raceManager;

    void Start()
    {
        raceManager = GameObject.Find("RaceManager");

        // Getting lap and checkpoint counts...
        totalCheckPoints = raceManager.GetComponent<RaceManager>().totalCheckPoints;
        totalLaps = raceManager.GetComponent<RaceManager>().totalLaps;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "CheckPoint" || other.gameObject.tag == "startingpoint" || other.gameObject.tag== "endingpoint")
        {
            // The startcollider object is returned early before parsing, because its name is not a
            // number.
            if (other.gameObject.name == "startcollider")
            {
                return;
            }
            // Every other matching trigger must be named with an integer, or int.Parse throws.
            opponentCheckPoint = int.Parse(other.gameObject.name);

            // With 10 checkpoints and 2 laps, the first hit of checkpoint 10 gives lap 2. The
            // second hit gives lap 3, which is above 2, so the car brakes and its engine stops.
            if (opponentCheckPoint == totalCheckPoints)
            {
                // Increasing lap and making checkpoint 1...
                opponentLap++;
                opponentCheckPoint = 1;
            }

            if (opponentLap > totalLaps)
            {
                // Race is over...

                // Changing physical properties of the opponent cars...
                gameObject.GetComponent<RCCCarControllerV2>().maxspeed = 0f;
                gameObject.GetComponent<RCCCarControllerV2>().brakeInput = 1f;
                gameObject.GetComponent<RCCCarControllerV2>().Braking();
                gameObject.GetComponent<RCCCarControllerV2>().engineRunning = false;

            }
        }
    }
}
