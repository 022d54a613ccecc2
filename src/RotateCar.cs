using UnityEngine;

public class RotateCar : MonoBehaviour
{
    public Vector3 speed;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Rotates by speed degrees every frame, not per second. At 60 fps, a y of 1 gives 60°/s.
        transform.Rotate(speed);
    }
}
