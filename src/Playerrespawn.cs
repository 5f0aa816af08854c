using UnityEngine;

/// <summary>
/// When Respawn is called, moves the object named PlayerCar to the nearest of the spawnPoints and
/// gives it that point's rotation. Start sets index 0 as the default.
/// </summary>
public class Playerrespawn : MonoBehaviour {
    public GameObject[] spawnPoints;
    private float currentMinDistance;
    private float currentDistance;
    private GameObject currentSpawnPoint;
    private GameObject playerCar;
    private Quaternion rotation;

	// Use this for initialization
	void Start () {
        currentSpawnPoint = spawnPoints[0];
        playerCar = GameObject.Find("PlayerCar");

    }

    public void Respawn()
    {

        // The running minimum is seeded from index 0. An empty array skips the loop, so the car is
        // not moved.
        for (int i = 0; i < spawnPoints.Length; i++)
        {

            if (i == 0)
            {
                currentMinDistance = Vector3.Distance(spawnPoints[0].transform.position, playerCar.transform.position);
                currentSpawnPoint = spawnPoints[0];
            }
            else if (i > 0)
            {
                currentDistance = Vector3.Distance(spawnPoints[i].transform.position, playerCar.transform.position);
                // The strict comparison means that on a tie, the earlier spawn point is kept.
                if (currentDistance < currentMinDistance)
                {
                    currentMinDistance = currentDistance;
                    currentSpawnPoint = spawnPoints[i];
                }
            }

            // The move happens at the last index, which is index 0 when there is one spawn point.
            if (i == spawnPoints.Length - 1)
            {
                playerCar.transform.position = currentSpawnPoint.transform.position;
                // The rotation is rebuilt from the spawn point's Euler angles, which gives the
                // same orientation as the point.
                rotation = Quaternion.Euler(currentSpawnPoint.transform.eulerAngles.x, currentSpawnPoint.transform.eulerAngles.y, currentSpawnPoint.transform.eulerAngles.z);
                playerCar.transform.rotation = rotation;
            }

        }
    }
}
