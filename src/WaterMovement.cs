using UnityEngine;

public class WaterMovement : MonoBehaviour
{
    public Renderer rend;
    // Use this for initialization
    void Start()
    {
        rend = GetComponent<Renderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // Each axis swings between 0.47 and 0.53 over about 6.28 s, with x and y a quarter cycle
        // apart.
        float x = Mathf.Cos(Time.time) * 0.03f + 0.5f;
        float y = Mathf.Sin(Time.time) * 0.03f + 0.5f;

        rend.material.mainTextureScale = new Vector2(x, y);
    }
}
