/*
 * When a Player-tagged collider enters, this shows the fade image and clears the police-car flag
 * that the nav-agent script checks before steering. It also stops the siren, turns on the next
 * objective and cutscene, and turns off each listed object.
 */
using UnityEngine;

public class ObjectivePoint : MonoBehaviour
{
    public GameObject NextObjective, CutSceneToOn, FadeImage;
    public GameObject[] ObjectsToOff;
    public AudioSource siren;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider C)
    {
        if (C.gameObject.tag == "Player")
        {
            FadeImage.SetActive(true);
            Constants.isPoliceCar = false;
            siren.Stop();
            NextObjective.SetActive(true);
            CutSceneToOn.SetActive(true);
            for (int i = 0; i < ObjectsToOff.Length; i++)
            {
                ObjectsToOff[i].SetActive(false);
            }
        }
    }



}
