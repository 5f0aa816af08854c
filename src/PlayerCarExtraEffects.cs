/*
 * Adds speed-driven visuals and a nitro boost to the player car on each LateUpdate. Speed is read
 * from the text of the KMH Label object, not from physics. At 50 and above, the plain rear wheels
 * Wheel_RL1 and Wheel_RR1 are swapped for their spinning F versions, and at 90 and above the
 * NatureLines effect turns on. While the public static NosStat flag is true, the NosBar fill
 * drains each frame and the car gets full gas, a higher top speed and more torque. When the bar
 * empties or the flag clears, the values saved in Start are restored. NosPickup triggers refill a
 * quarter of the bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerCarExtraEffects : MonoBehaviour {

    //speed text

    private GameObject RL1;
    private GameObject RR1;
    private GameObject RL1F;
    private GameObject RR1F;

    private int speed;
    private GameObject CurrentSpeed;


    //wall effect

    private GameObject SpeedEffect;


	//nos settings
	private GameObject NosBar;
	private GameObject PlayerCar;
	public static bool NosStat = false;
	private GameObject NosBoost;
	private GameObject MainCamera;
    private AudioClip BoostSound;
    private GameObject levelManager;
	private float maxspeed;
	private float enginetorque;
    public int pickup;



	// Use this for initialization
	void Start () {
		//other settings
		maxspeed = gameObject.GetComponent<RCCCarControllerV2>().maxspeed;
		// The car's own top speed and torque are captured before any boost, so both boost exits
		// can restore them.
		enginetorque = gameObject.GetComponent<RCCCarControllerV2>().engineTorque;
		Invoke ("GetMainCam", 10f);
        levelManager = GameObject.Find("LevelManager");
        // GameObject.Find skips inactive objects, so NosBoost and NatureLines must be active at
        // start; they are hidden right after they are found.
        NosBoost = GameObject.Find ("NosBoost");
		NosBoost.SetActive (false);
		PlayerCar = GameObject.Find ("PlayerCar");
		NosBar = GameObject.Find ("NosBar");
        CurrentSpeed = GameObject.Find("KMH Label");

        SpeedEffect = GameObject.Find ("NatureLines");



        RL1 = GameObject.Find("Wheel_RL1");
        RR1 = GameObject.Find("Wheel_RR1");

        RL1F = GameObject.Find("Wheel_RL1F");
        RR1F = GameObject.Find("Wheel_RR1F");
        print(RR1F);
        print(RL1F);

        SpeedEffect.SetActive (false);
	}
	
	void LateUpdate(){
        // int.Parse throws if the label holds anything but an integer.
        speed = int.Parse(CurrentSpeed.GetComponent<Text>().text);

        if (speed >= 50)
        {

            // The RL1 renderer state records which wheel set is showing, so the swap runs once per
            // crossing rather than every frame.
            if (RL1.GetComponent<MeshRenderer>().enabled == true)
            {
                RL1.GetComponent<MeshRenderer>().enabled = false;
                RR1.GetComponent<MeshRenderer>().enabled = false;

                RR1F.GetComponent<MeshRenderer>().enabled = true;
                RL1F.GetComponent<MeshRenderer>().enabled = true;

                RR1F.GetComponent<TyreRotate>().enabled = true;
                RL1F.GetComponent<TyreRotate>().enabled = true;
            }

            // Between 80 and 89 the effect keeps its current state. Rising to 85 leaves it off,
            // while falling from 95 to 85 leaves it on until the speed drops below 80.
            if (speed >= 90)
            {
                if (!SpeedEffect.activeInHierarchy)
                {
                    SpeedEffect.SetActive(true);
                }
            }
        }

        // Negative readings match neither range, so the wheels are not swapped back for them.
        if (speed >= 0 && speed < 50)
        {
            if (RL1.GetComponent<MeshRenderer>().enabled == false)
            {
                SpeedEffect.SetActive(false);
                RL1.GetComponent<MeshRenderer>().enabled = true;
                RR1.GetComponent<MeshRenderer>().enabled = true;

                RR1F.GetComponent<MeshRenderer>().enabled = false;
                RL1F.GetComponent<MeshRenderer>().enabled = false;


                RR1F.GetComponent<TyreRotate>().enabled = false;
                RL1F.GetComponent<TyreRotate>().enabled = false;



            }
        }

        if (speed < 80)
        {
            if (SpeedEffect.activeInHierarchy)
            {
                SpeedEffect.SetActive(false);
            }
        }

		//nos programming

		if (NosStat == true) {
			// The bar drains 0.003 per frame, so a full bar of 1 lasts about 334 frames, which is
			// shorter in real time at higher frame rates.
			NosBar.GetComponent<Image> ().fillAmount -= 0.003f;
			PlayerCar.GetComponent<RCCCarControllerV2> ().gasInput = 1f;
            // NosBoost being inactive marks the first frame of a boost, so the boost audio, the
            // top speed of 300 and the torque of 4500 are applied once.
            if (NosBoost.activeInHierarchy == false)
            {
                NosBoost.SetActive(true);
                // An empty SoundStatus counts as ON, so sound is on by default.
                if (PlayerPrefs.GetString("SoundStatus") == string.Empty || PlayerPrefs.GetString("SoundStatus") == "ON")
                {
                    levelManager.GetComponent<AudioSource>().enabled = true;
                }
                
                gameObject.GetComponent<RCCCarControllerV2>().maxspeed = 300f;

                gameObject.GetComponent<RCCCarControllerV2>().engineTorque = 4500f;
               
            }
			// Clearing the flag here also lets the block below hide NosBoost and disable the audio
			// in the same frame.
			if (NosBar.GetComponent<Image> ().fillAmount <= 0) {
				NosStat = false;
                if (PlayerPrefs.GetString("SoundStatus") == string.Empty || PlayerPrefs.GetString("SoundStatus") == "ON")
                {
                    levelManager.GetComponent<AudioSource>().Stop();
                    levelManager.GetComponent<AudioSource>().enabled = false;
                }

                
				gameObject.GetComponent<RCCCarControllerV2> ().engineTorque = enginetorque;

				gameObject.GetComponent<RCCCarControllerV2> ().maxspeed = maxspeed;
			}
		}

		// This branch also covers the flag being cleared from outside while boosting, and restores
		// the saved values.
		if (NosStat == false) {
			if (NosBoost.activeInHierarchy == true) {
				NosBoost.SetActive (false);
                if (PlayerPrefs.GetString("SoundStatus") == string.Empty || PlayerPrefs.GetString("SoundStatus") == "ON")
                {
                    levelManager.GetComponent<AudioSource>().enabled = false;
                }
                gameObject.GetComponent<RCCCarControllerV2> ().engineTorque = enginetorque;

				gameObject.GetComponent<RCCCarControllerV2> ().maxspeed = maxspeed;

			}
		}
        

    }

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "NosPickup") {
         
            Object.Destroy (other.gameObject);
            pickup++;

			// Image.fillAmount is clamped to the range 0 to 1, so a pickup at 0.9 fills the bar to
			// 1, not 1.15.
			NosBar.GetComponent<Image> ().fillAmount = NosBar.GetComponent<Image> ().fillAmount + 0.25f;
		}
	}

	void GetMainCam(){
		MainCamera = GameObject.Find ("RCCMainCamera");

	}
}
