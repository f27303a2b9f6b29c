// Stand-in for the Realistic Car Controller asset: its camera, car controller and settings as plain
// state, with no driving physics. Only what the game's scripts call.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public enum CameraMode
    {
        TPS,
        CHARACTER
    }

    public CameraMode cameraMode;

    public GameObject playerCar { get; private set; }

    public void SetPlayerCar(GameObject player) => playerCar = player;

    /// <summary>
    /// Turns the camera to the car's heading.
    /// </summary>
    public void SetCameraBehindVehicle()
    {
        if (playerCar)
        {
            transform.rotation = Quaternion.Euler(0f, playerCar.transform.eulerAngles.y, 0f);
        }
    }
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl = true;
    public bool engineRunning;
    public bool lowBeamHeadLightsOn;

    /// <summary>
    /// km/h, from the car's Rigidbody.
    /// </summary>
    public float speed
    {
        get
        {
            Rigidbody rigid = GetComponent<Rigidbody>();
            return rigid ? rigid.velocity.magnitude * 3.6f : 0f;
        }
    }
}

public class RCC_Settings
{
    public static RCC_Settings instance { get; internal set; } = new RCC_Settings();

    public bool useAccelerometerForSteering;
    public bool useSteeringWheelForSteering;
}
