/*
 * Shows a loading step that plays music unless MusicStatus is set to something other than ON.
 * Through Invoke timers, it shows an interstitial ad after two seconds and loads build scene 1
 * after four.
 */
using UnityEngine;

public class AdSceneScript : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetString("MusicStatus") == string.Empty || PlayerPrefs.GetString("MusicStatus") == "ON")
        {
            gameObject.GetComponent<AudioSource>().enabled = true;
        }
        this.Invoke("showad", 2f);
        this.Invoke ("LoadScene", 4f);
    }

    private void showad()
    {
        AdsManager.Instance.ShowInterstitial();
    }

    private void LoadScene()
    {
        Application.LoadLevel (1);
    }

}
