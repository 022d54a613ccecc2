/*
 * Starts a five-second level-fail countdown when something named "PoliceCar" or tagged "Player"
 * stays in this trigger, provided Constants.isPoliceCar is set and the level is not complete. When
 * the countdown ends, it rechecks those shared flags and either stands down or fails the level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;



public class PoliceFunctionality : MonoBehaviour
{

    /// <summary>
    /// Set when a countdown starts. OnTriggerStay fires every physics step, so without it each step
    /// would start another coroutine.
    /// </summary>
    bool OneShotCheck;


    

    void OnTriggerStay(Collider C)
    {
        
       
        
            if ((C.gameObject.name == "PoliceCar" || C.gameObject.tag == "Player"))
            {
                if (!Constants.isLevelCompleted && Constants.isPoliceCar && OneShotCheck == false)
                {
                    Debug.Log("Collider:" + C.name);
                    OneShotCheck = true;
                    StartCoroutine(LevelFailAfterDelay(5f));

                }
            }
        

       
        
    }

    private IEnumerator LevelFailAfterDelay(float wait)
    {
        
        yield return new WaitForSeconds(wait);

        // Reaching the objective or the finish within the delay calls the catch off.
        if (Constants.isLevelCompleted || !Constants.isPoliceCar)
        {
            // Re-arms the trigger so a later contact can start a fresh countdown.
            OneShotCheck = false;
            yield break;
        }

        Constants.isLevelFailed = true;
        // The fail pop-up shows now; time freezes 2 seconds later.
        UIHelper.Instance.levelFailFunction(2f);

    }

   

}
