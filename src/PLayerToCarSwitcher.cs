/*
 * Moves a walking character into and out of one of two RCC vehicles. The vehicle is picked once in
 * Awake from the saved SelectedVehicle value: 5 means the red car, and any other value means the
 * truck. driveTruck hides the character on the vehicle's get-out point, starts that vehicle, and
 * switches the camera and UI to driving. exitFromTruck puts the character back at that point and
 * switches the camera and UI back. Both methods branch on the same selectedVehicle field.
 */
using UnityEngine;

public class PLayerToCarSwitcher : MonoBehaviour
{
    public RCC_CarControllerV3 truckController;
    public RCC_CarControllerV3 redCarController;
    public RCC_Camera rccCamera;
    public Camera cameraSettings;
    public GameObject character;
    public GameObject getOutPositionTruck;
    public GameObject getOutPositionRedCar;
    public GameObject truckWB;

    public GameObject truckUI;
    public GameObject characterUI;
    
    private int selectedVehicle;

	private void Awake()
	{
        selectedVehicle = PlayerPrefs.GetInt("SelectedVehicle");
		// With 5, the truck's truckWB object is hidden and the red car starts switched off.
		// Otherwise only the truck is switched off, and the red car is not touched.
		if (selectedVehicle == 5)
		{
            truckWB.gameObject.SetActive(false);
            RedCarWorking(false);
		} else {
            TruckWorking(false);
		}
	}

	// drive truck
	public void driveTruck()
	{
        rccCamera.cameraMode = RCC_Camera.CameraMode.TPS;
        rccCamera.SetCameraBehindVehicle();
        // Zeroes the camera offset that exitFromTruck sets to (0, 1.25, -0.7) for the on-foot
        // view.
        cameraSettings.transform.localPosition = new Vector3(0f, 0f, 0f);

        if (selectedVehicle == 5)
		{
            character.transform.SetParent(getOutPositionRedCar.transform);
            RedCarWorking(true);
        }
		else
		{
            character.transform.SetParent(getOutPositionTruck.transform);
            TruckWorking(true);
		}
        // Local zero position and identity rotation snap the hidden character onto the get-out
        // point, so it travels with the vehicle.
        character.transform.localPosition = Vector3.zero;
        character.transform.localRotation = Quaternion.identity;
        character.gameObject.SetActive(false);

        characterUI.gameObject.SetActive(false);
        truckUI.gameObject.SetActive(true);
    }

    // get out from truck
    public void exitFromTruck()
    {
		if (ModelSwitcher.instance != null)
		{
			ModelSwitcher.instance.TruckView();
		}
        // Unparenting first stops the character from moving with the vehicle before it is placed.
        character.transform.SetParent(null);

		if (selectedVehicle == 5)
		{
            character.transform.position = getOutPositionRedCar.transform.position;
            character.transform.rotation = getOutPositionRedCar.transform.rotation;
            // Below the speed threshold (8 for the red car, 5 for the truck), control, engine and
            // lights are switched off. At or above it, the vehicle is left running when the player
            // leaves.
            if (redCarController.speed < 8)
            {
                RedCarWorking(false);
            }
        }
		else
		{
            character.transform.position = getOutPositionTruck.transform.position;
            character.transform.rotation = getOutPositionTruck.transform.rotation;
            if (truckController.speed < 5)
            {
                TruckWorking(false);
            }
        }
        

        
        // Keeps only the yaw, so a get-out point tilted by, say, 10° of pitch does not leave the
        // character leaning.
        character.transform.rotation = Quaternion.Euler(0f, character.transform.eulerAngles.y, 0f);

        character.gameObject.SetActive(true);


        rccCamera.cameraMode = RCC_Camera.CameraMode.CHARACTER;
        cameraSettings.transform.localPosition = new Vector3(0f, 1.25f, -0.7f);

        characterUI.gameObject.SetActive(true);
        truckUI.gameObject.SetActive(false);
    }

    /// <summary>
    /// Control, engine and low-beam lights switch together: true when the player enters, false when
    /// the vehicle is parked or not chosen.
    /// </summary>
    public void TruckWorking(bool state)
    {
        truckController.canControl = state;
        truckController.engineRunning = state;
        truckController.lowBeamHeadLightsOn = state;
    }

    public void RedCarWorking(bool state)
    {
        redCarController.canControl = state;
        redCarController.engineRunning = state;
        redCarController.lowBeamHeadLightsOn = state;
    }
}
