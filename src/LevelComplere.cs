/*
 * Finishes the level when the player enters this trigger: a one-shot flag ignores later entries,
 * the completed flag is set at once, and the UI level-complete routine runs after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelComplere : MonoBehaviour
{

    bool OneShotCheck;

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
        if (C.gameObject.tag == "Player" && OneShotCheck == false)
        {

            OneShotCheck = true;

            StartCoroutine(LevelCompleteAfterDelay(1));
            Constants.isLevelCompleted = true;

        }
    }

    IEnumerator LevelCompleteAfterDelay(float wait)
    {
        yield return new WaitForSeconds(wait);

        UIHelper.Instance.levelCompleteFunction(1);
    }

}
