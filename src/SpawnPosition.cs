/*
 * Places this object at a spawn point chosen by the current level number. SpawnPoint maps
 * LevelNumber 1 to 10 onto Spawner[0] to Spawner[9], copying world position and local rotation.
 * Any other value, including 0 or anything above 10, falls back to Spawner[0]. Start calls it
 * once, so a later change to LevelNumber has no effect unless SpawnPoint is called again.
 */
using UnityEngine;

public class SpawnPosition : MonoBehaviour
{
    /// <summary>
    /// Ordered by level: index n-1 holds the spawn for level n, so all ten cases need ten entries.
    /// </summary>
    public GameObject[] Spawner;

    // Use this for initialization
    void Start()
    {
        SpawnPoint();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SpawnPoint()
    {
        // Each case differs only in the index it reads, which is always LevelNumber minus one.
        switch (Constants.LevelNumber)

        {
            case 1:

                this.gameObject.transform.position = Spawner[0].transform.position;
                // Position is copied in world space but rotation as localRotation, so they match
                // the spawner's world pose only when both objects share the same parent rotation,
                // for example both at the scene root.
                this.gameObject.transform.localRotation = Spawner[0].transform.localRotation;

                break;

            case 2:

                this.gameObject.transform.position = Spawner[1].transform.position;
                this.gameObject.transform.localRotation = Spawner[1].transform.localRotation;

                break;

            case 3:

                this.gameObject.transform.position = Spawner[2].transform.position;
                this.gameObject.transform.localRotation = Spawner[2].transform.localRotation;

                break;

            case 4:

                this.gameObject.transform.position = Spawner[3].transform.position;
                this.gameObject.transform.localRotation = Spawner[3].transform.localRotation;

                break;
            case 5:

                this.gameObject.transform.position = Spawner[4].transform.position;
                this.gameObject.transform.localRotation = Spawner[4].transform.localRotation;

                break;

            case 6:

                this.gameObject.transform.position = Spawner[5].transform.position;
                this.gameObject.transform.localRotation = Spawner[5].transform.localRotation;

                break;

            case 7:

                this.gameObject.transform.position = Spawner[6].transform.position;
                this.gameObject.transform.localRotation = Spawner[6].transform.localRotation;

                break;
            case 8:

                this.gameObject.transform.position = Spawner[7].transform.position;
                this.gameObject.transform.localRotation = Spawner[7].transform.localRotation;

                break;
            case 9:

                this.gameObject.transform.position = Spawner[8].transform.position;
                this.gameObject.transform.localRotation = Spawner[8].transform.localRotation;

                break;

            case 10:

                this.gameObject.transform.position = Spawner[9].transform.position;
                this.gameObject.transform.localRotation = Spawner[9].transform.localRotation;

                break;




            // Example: LevelNumber 0 or 11 matches no case and lands here, reusing the level 1
            // spawn.
            default:

                this.gameObject.transform.position = Spawner[0].transform.position;
                this.gameObject.transform.localRotation = Spawner[0].transform.localRotation;

                break;


        }
    }
}
