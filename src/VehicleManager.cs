/*
 * Runs the vehicle selection screen. Escape or Back returns to the main menu, Select goes to level
 * selection, and the chosen index is kept in the static Constants.VehicleNumber. NextVehicle and
 * PreviousVehicle step that index with wraparound and call CarSetUp, which hides every vehicle and
 * shows the chosen one at the initial marker. Start resets the index to 0 without calling
 * CarSetUp, so the scene's own active vehicles show until the first step.
 */
using UnityEngine;

public class VehicleManager : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip BtnClick;


    public GameObject[] Vehicles;

    public Transform VehicleInitialPosition;




    void Start()
    {

        Debug.Log(Constants.VehicleNumber);
        Constants.VehicleNumber = 0;
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ButtonClickSound();
            Debug.Log("Escape Key Pressed");

            Application.LoadLevel("MainMenu");
        }

    }

    public void Back()
    {
        ButtonClickSound();
        Application.LoadLevel("MainMenu");
    }

    public void Select()
    {
        ButtonClickSound();
        Application.LoadLevel("LevelSelection");

    }

    public void SelectCar(int selectedCar)
    {
        // Stores the index without a range check and without calling CarSetUp, so the displayed
        // car does not change.
        Constants.VehicleNumber = selectedCar;

        Debug.Log(Constants.VehicleNumber);

        ButtonClickSound();


    }



    public void ButtonClickSound()
    {
        // audioSource is tested through Unity's bool conversion, which also treats a destroyed
        // component as missing.
        if (audioSource && BtnClick != null)
        {
            audioSource.PlayOneShot(BtnClick);
        }
        else
        {
            Debug.Log("No Button Click Sound Found");
        }
    }


    public void NextVehicle()
    {
        ButtonClickSound();
        Constants.VehicleNumber += 1;

        // Example with 4 vehicles: index 3 steps to 4, which is not below 4, so it wraps to 0.
        if (Constants.VehicleNumber >= Vehicles.Length)
        {
            Constants.VehicleNumber = 0;
        }

        CarSetUp();

        Debug.Log(Constants.VehicleNumber);

    }

    public void PreviousVehicle()
    {
        ButtonClickSound();
        Constants.VehicleNumber -= 1;

        // Example with 4 vehicles: index 0 steps to -1 and wraps to 3.
        if (Constants.VehicleNumber < 0)
        {
            Constants.VehicleNumber = Vehicles.Length - 1;
        }
        CarSetUp();
        Debug.Log(Constants.VehicleNumber);

    }



    public void CarSetUp()
    {
        for (int i = 0; i < Vehicles.Length; i++)
        {
            Vehicles[i].SetActive(false);

        }

        Vehicles[Constants.VehicleNumber].transform.position = VehicleInitialPosition.position;
        // eulerAngles copies the marker's world rotation, unlike the local rotation used by the
        // spawn scripts.
        Vehicles[Constants.VehicleNumber].transform.eulerAngles = VehicleInitialPosition.eulerAngles;
        Vehicles[Constants.VehicleNumber].SetActive(true);
    }

}
