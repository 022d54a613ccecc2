using UnityEngine;

public class OnEnableShowAd : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnDisable()
    {
        Time.timeScale = 1;



    }


    /// <summary>
    /// Freezes time while enabled, and OnDisable restores 1. The 3 s Invoke runs on scaled time, so
    /// it waits until time resumes.
    /// </summary>
    void OnEnable()
    {

        Invoke("loadAd", 3);

        Time.timeScale = 0;
    }


    void loadAd()
    {
        MoPubManager.Load_Interstitial(MoPubManager.interstitial_GO);
    }


}
