using UnityEngine;

public class BeforeGamePlayAds : MonoBehaviour
{
    public static BeforeGamePlayAds Instance;
    // Start is called before the first frame update
    void Start()
    {
        // Assigned in Start, so code that runs before this Start finds Instance null. A later
        // instance replaces it.
        Instance = this;
        BeforeGamePlayBannerShow();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void BeforeGamePlayBannerShow()
    {
        	Debug.Log("Before GamePlay Banner Is Showing");
    }

    public void ExitBtnAd()
    {
        	Debug.Log("Exit Ad Is Showing");
    }

    public void PlayBtnAd()
    {
        	Debug.Log("Play Ad Is Showing");
    }


}
