/*
 * Shows short-lived feedback popups. Each of the three public functions vibrates the device,
 * instantiates its prefab under PrefabInstantiationObj, destroys the copy after nine seconds and
 * plays the matching clip once. The static instance is set by the first PopUps to run Start and
 * stays null before then.
 */
using UnityEngine;

public class PopUps : MonoBehaviour
{
    static public PopUps instance;

    public AudioSource audioSource;

    public AudioClip SuccessClip, CrashedClip, TimesUpClip;

    public GameObject Success, Crashed, TimesUp, FloorWasLava, PrefabInstantiationObj;

    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void CrashedFunction()
    {
        Handheld.Vibrate();
        GameObject go;

        go = Instantiate(Crashed);
        // With worldPositionStays false, the copy keeps its prefab-local position, rotation and
        // scale relative to PrefabInstantiationObj.
        go.transform.SetParent(PrefabInstantiationObj.transform, false);
        Destroy(go, 9);

        audioSource.PlayOneShot(CrashedClip);
    }

    public void SuccessFunction()
    {
        Handheld.Vibrate();
        GameObject go;

        go = Instantiate(Success);
        go.transform.SetParent(PrefabInstantiationObj.transform, false);
        Destroy(go, 9);

        audioSource.PlayOneShot(SuccessClip);
    }

    public void TimesUpFunction()
    {
        Handheld.Vibrate();
        GameObject go;

        go = Instantiate(TimesUp);
        go.transform.SetParent(PrefabInstantiationObj.transform, false);
        Destroy(go, 9);

        audioSource.PlayOneShot(TimesUpClip);

    }
}
