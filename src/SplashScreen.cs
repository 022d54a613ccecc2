/*
 * Plays the splash sound after 0.2 seconds, creates the banner and starts loading the menu
 * interstitial a second later, then loads MainMenu three seconds after that.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SplashScreen : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        StartCoroutine(GoingToMainMenu());
    }


    IEnumerator GoingToMainMenu()
    {
        yield return new WaitForSeconds(0.2f);

        GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(1f);

        MoPubManager.CreateBanner();
        MoPubManager.Load_Interstitial(MoPubManager.interstitial_MM);


        yield return new WaitForSeconds(3f);
        UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");

    }

}
