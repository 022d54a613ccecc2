using UnityEngine;

public class ObjectSetActiveFalse : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void DeactiveDelay()
    {
        // Invoke uses scaled time, so the 3 s wait stalls while the game is paused.
        Invoke("DeactiveObj", 3);
    }

    public void DeactiveObj()
    {
        gameObject.SetActive(false);


    }
}
