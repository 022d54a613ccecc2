/*
 * Makes sure all six objective keys exist in PlayerPrefs and shows the first objective not yet
 * completed. Start writes 0 for any missing key, while the else branches rewrite existing values
 * unchanged. It then logs all six and walks the keys in order. It activates the Obejctives entry
 * at the index of the first key still at 0 and hides the entries before it. When all six are
 * nonzero, no entry is changed.
 */
using UnityEngine;

public class ObjectiveManager : MonoBehaviour
{

    /// <summary>
    /// Entry i is shown for the objective key numbered i+1, so the array needs as many entries as
    /// the furthest branch reached, up to six.
    /// </summary>
    public GameObject[] Obejctives;
    void Start()
    {

        // These writes are not followed by Save, so newly created keys reach disk only when
        // PlayerPrefs are next saved.
        if (!PlayerPrefs.HasKey(Constants.Objective1))
        {
            PlayerPrefs.SetInt(Constants.Objective1, 0);
        }
        else
        {
            PlayerPrefs.SetInt(Constants.Objective1, PlayerPrefs.GetInt(Constants.Objective1));
        }

        if (!PlayerPrefs.HasKey(Constants.Objective2))
        {
            PlayerPrefs.SetInt(Constants.Objective2, 0);
        }
        else
        {
            PlayerPrefs.SetInt(Constants.Objective2, PlayerPrefs.GetInt(Constants.Objective2));
        }

        if (!PlayerPrefs.HasKey(Constants.Objective3))
        {
            PlayerPrefs.SetInt(Constants.Objective3, 0);
        }
        else
        {
            PlayerPrefs.SetInt(Constants.Objective3, PlayerPrefs.GetInt(Constants.Objective3));
        }


        if (!PlayerPrefs.HasKey(Constants.Objective4))
        {
            PlayerPrefs.SetInt(Constants.Objective4, 0);
        }
        else
        {
            PlayerPrefs.SetInt(Constants.Objective4, PlayerPrefs.GetInt(Constants.Objective4));
        }

        if (!PlayerPrefs.HasKey(Constants.Objective5))
        {
            PlayerPrefs.SetInt(Constants.Objective5, 0);
        }
        else
        {
            PlayerPrefs.SetInt(Constants.Objective5, PlayerPrefs.GetInt(Constants.Objective5));
        }


        if (!PlayerPrefs.HasKey(Constants.Objective6))
        {
            PlayerPrefs.SetInt(Constants.Objective6, 0);
        }
        else
        {
            PlayerPrefs.SetInt(Constants.Objective6, PlayerPrefs.GetInt(Constants.Objective6));
        }

        Debug.Log(PlayerPrefs.GetInt(Constants.Objective1));
        Debug.Log(PlayerPrefs.GetInt(Constants.Objective2));
        Debug.Log(PlayerPrefs.GetInt(Constants.Objective3));
        Debug.Log(PlayerPrefs.GetInt(Constants.Objective4));
        Debug.Log(PlayerPrefs.GetInt(Constants.Objective5));
        Debug.Log(PlayerPrefs.GetInt(Constants.Objective6));

        // Example: with Objective1 and Objective2 at 1 and Objective3 at 0, the third branch runs,
        // hiding entries 0 and 1 and showing entry 2.
        if (PlayerPrefs.GetInt(Constants.Objective1, 0) == 0)
        {
            // No branch touches the entries after the current one, so their state comes from the
            // scene.
            Obejctives[0].SetActive(true);
        }
        else if (PlayerPrefs.GetInt(Constants.Objective2, 0) == 0)
        {
            Obejctives[0].SetActive(false);
            Obejctives[1].SetActive(true);
        }
        else if (PlayerPrefs.GetInt(Constants.Objective3, 0) == 0)
        {
            Obejctives[0].SetActive(false);
            Obejctives[1].SetActive(false);
            Obejctives[2].SetActive(true);
        }
        else if (PlayerPrefs.GetInt(Constants.Objective4, 0) == 0)
        {
            Obejctives[0].SetActive(false);
            Obejctives[1].SetActive(false);
            Obejctives[2].SetActive(false);
            Obejctives[3].SetActive(true);
        }
        else if (PlayerPrefs.GetInt(Constants.Objective5, 0) == 0)
        {
            Obejctives[0].SetActive(false);
            Obejctives[1].SetActive(false);
            Obejctives[2].SetActive(false);
            Obejctives[3].SetActive(false);
            Obejctives[4].SetActive(true);
        }
        else if (PlayerPrefs.GetInt(Constants.Objective6, 0) == 0)
        {
            Obejctives[0].SetActive(false);
            Obejctives[1].SetActive(false);
            Obejctives[2].SetActive(false);
            Obejctives[3].SetActive(false);
            Obejctives[4].SetActive(false);
            Obejctives[5].SetActive(true);
        }






    }
    void Update()
    {

    }




}
