/*
 * Runs a trigger zone where the player starts and stops a gym session, and on first entry
 * completes the sixth objective. Entering with a Player-tagged collider shows the start button
 * while no session runs, and leaving hides both buttons. GymButtonPressed moves the player to the
 * start point, hides the listed objects and sets the Animator's isRunning flag.
 * GymDoneButtonPressed reverses the buttons, objects and flag but leaves the player where it is.
 */
using UnityEngine;

public class GymPoint : MonoBehaviour
{
    public GameObject GymStartButton, GymDoneButton;
    public bool gymStarted;
    public GameObject[] objectsToOnOff;
    public GameObject gymPointToStart;
    public GameObject PlayerObj, gymPoint, MiniMapItemOff, MissionComplete;

    /// <summary>
    /// Set after the first completion so later entries skip the PlayerPrefs check; it is not saved,
    /// so a reloaded scene relies on the stored key instead.
    /// </summary>
    public bool oneTime;

    void Start()
    {

    }

    void Update()
    {

    }

    void OnTriggerEnter(Collider C)
    {

        Debug.Log(C.name);

        if (C.gameObject.tag == "Player")
        {
            if (oneTime == false)
            {
                // If Objective6 is already 1 from an earlier run, the popup, mesh hiding and
                // minimap change are all skipped.
                if (PlayerPrefs.GetInt(Constants.Objective6) != 1)
                {
                    PlayerPrefs.SetInt(Constants.Objective6, 1);
                    MissionComplete.SetActive(true);
                    PlayerPrefs.Save();
                    GetComponent<MeshRenderer>().enabled = false;
                    oneTime = true;
                    MiniMapItemOff.GetComponent<bl_MiniMapItem>().enabled = false;
                }
            }
            if (gymStarted == false)
            {
                GymStartButton.SetActive(true);
                GymDoneButton.SetActive(false);
            }
        }
    }

    void OnTriggerExit(Collider C)
    {

        if (C.gameObject.tag == "Player")
        {
            GymStartButton.SetActive(false);
            GymDoneButton.SetActive(false);
        }
    }

    public void GymButtonPressed()
    {
        gymStarted = true;
        GymDoneButton.SetActive(true);
        GymStartButton.SetActive(false);

        PlayerObj.transform.position = gymPointToStart.transform.position;
        PlayerObj.transform.localRotation = gymPointToStart.transform.localRotation;

        for (int i = 0; i < objectsToOnOff.Length; i++)
        {
            objectsToOnOff[i].SetActive(false);
        }
        PlayerObj.GetComponent<Animator>().SetBool("isRunning", true);
    }

    public void GymDoneButtonPressed()
    {
        gymStarted = false;
        GymDoneButton.SetActive(false);
        GymStartButton.SetActive(true);
        for (int i = 0; i < objectsToOnOff.Length; i++)
        {
            objectsToOnOff[i].SetActive(true);
        }
        PlayerObj.GetComponent<Animator>().SetBool("isRunning", false);

    }

}
