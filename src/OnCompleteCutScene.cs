/*
 * Seventeen seconds of scaled time after Start, this saves 1 under the key named by
 * ObjectiveCompletedPlayerPrefSet. It then activates ObjectsToOn and deactivates ObjectsToOff.
 */
using UnityEngine;

public class OnCompleteCutScene : MonoBehaviour
{
    public GameObject[] ObjectsToOn;
    public GameObject[] ObjectsToOff;

    public string ObjectiveCompletedPlayerPrefSet;


    // Use this for initialization
    void Start()
    {
        Invoke("SetActiveFalse", 17);
    }

    // Update is called once per frame
    void Update()
    {

    }







    void SetActiveFalse()
    {
        PlayerPrefs.SetInt(ObjectiveCompletedPlayerPrefSet, 1);
        PlayerPrefs.Save();

        for (int i = 0; i < ObjectsToOn.Length; i++)
        {
            ObjectsToOn[i].SetActive(true);

        }
        for (int i = 0; i < ObjectsToOff.Length; i++)
        {
            ObjectsToOff[i].SetActive(false);

        }

    }
}
