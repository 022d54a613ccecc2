using UnityEngine;

public class InGamePlayAds : MonoBehaviour
{
    public static InGamePlayAds Instance;
    // Start is called before the first frame update
    void Start()
    {
        // Assigned in Start, not Awake, so earlier callers see null. If several objects exist,
        // whichever starts last owns Instance.
        Instance = this;
        InGamePlayHideBannerAd();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void GamePlayEndAd()
    {
        	Debug.Log("GamePlay End Ad Is Showing");
    }

    public void RestartAd()
    {
        	Debug.Log("Restart Ad is Showing");
    }

    public void HomeAd()
    {
        	Debug.Log("Home Ad is Showing");
    }

    public void InGamePlayHideBannerAd()
    {
        	Debug.Log("In Gameplay banner is hidden");
    }
}
