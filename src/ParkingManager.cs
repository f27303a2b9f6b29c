/*
 * Runs a three-stage parking sequence: the player drives car1, then car2, then car3 onto their
 * parking spots. Each ParkedCarN call hides that spot, shows GREAT JOB! for 2 seconds, and then
 * hands control and the RCC camera to the next car. After the third car, a checkpoint is stored
 * and GameManager finishes the level. Each stage gives canControl only to the car being parked,
 * and every new prompt is hidden by a 4-second timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ParkingManager : MonoBehaviour
{
    public GameObject car1;
    public GameObject car2;
    public GameObject car3;

    public RCC_Camera camera;
    public GameObject planks1;
    public GameObject planks2;
    public GameObject parkPosition1;
    public GameObject parkPosition2;
    public GameObject parkPosition3;

    public Text infoText;

    private void Awake()
    {
        // The camera follows car1 first, then switches to third person behind it, so the player
        // starts in car1.
        FindObjectOfType<RCC_Camera>().SetPlayerCar(car1);
        camera.cameraMode = RCC_Camera.CameraMode.TPS;
        camera.SetCameraBehindVehicle();

        // Only car1 is drivable at the start; car2 and car3 stay locked until their stage.
        car2.GetComponent<RCC_CarControllerV3>().canControl = false;
        car3.GetComponent<RCC_CarControllerV3>().canControl = false;

        // planks1 and parkPosition1 belong to the first stage; ActivateCar2 swaps them for the
        // second-stage objects.
        planks1.gameObject.SetActive(true);
        planks2.gameObject.SetActive(false);
        parkPosition1.gameObject.SetActive(true);
        parkPosition2.gameObject.SetActive(false);
        parkPosition3.gameObject.SetActive(false);
        infoText.gameObject.SetActive(true);
        infoText.text = "PARK THIS CARS ON TRUCK";
        StartCoroutine(hideStatusText());
    }

    public void ParkedCar1()
    {
        SoundManager.instance.PickupSound();
        // The spot is hidden at once, while the switch to the next stage waits for the 2-second
        // coroutine.
        parkPosition1.gameObject.SetActive(false);

        StartCoroutine(ParkedCarEnum1());
    }

    IEnumerator ParkedCarEnum1()
    {
        infoText.gameObject.SetActive(true);
        infoText.text = "GREAT JOB!";
        yield return new WaitForSeconds(2f);

        ActivateCar2();
    }

    /// <summary>
    /// Stage 2: swaps planks1 for planks2, moves the target to parkPosition2, and passes control
    /// and the camera from car1 to car2.
    /// </summary>
    public void ActivateCar2()
    {
        planks1.gameObject.SetActive(false);
        planks2.gameObject.SetActive(true);
        parkPosition1.gameObject.SetActive(false);
        parkPosition2.gameObject.SetActive(true);
        car1.GetComponent<RCC_CarControllerV3>().canControl = false;
        car2.GetComponent<RCC_CarControllerV3>().canControl = true;

        FindObjectOfType<RCC_Camera>().SetPlayerCar(car2);
        camera.cameraMode = RCC_Camera.CameraMode.TPS;
        camera.SetCameraBehindVehicle();

        infoText.text = "PARK THIS CAR ON TRUCK";
        StartCoroutine(hideStatusText());
    }

    public void ParkedCar2()
    {
        SoundManager.instance.PickupSound();
        parkPosition2.gameObject.SetActive(false);

        StartCoroutine(ParkedCarEnum2());
    }



    IEnumerator ParkedCarEnum2()
    {
        infoText.gameObject.SetActive(true);
        infoText.text = "GREAT JOB!";
        yield return new WaitForSeconds(2f);

        ActivateCar3();
    }

    /// <summary>
    /// Stage 3 leaves the planks as stage 2 set them; only the target, control and camera move on
    /// to car3.
    /// </summary>
    public void ActivateCar3()
    {
        parkPosition2.gameObject.SetActive(false);
        parkPosition3.gameObject.SetActive(true);
        car2.GetComponent<RCC_CarControllerV3>().canControl = false;
        car3.GetComponent<RCC_CarControllerV3>().canControl = true;
        

        FindObjectOfType<RCC_Camera>().SetPlayerCar(car3);
        camera.cameraMode = RCC_Camera.CameraMode.TPS;
        camera.SetCameraBehindVehicle();

        infoText.text = "PARK THIS CAR ON TRUCK";
        StartCoroutine(hideStatusText());
    }

    /// <summary>
    /// Hides the status text 4 seconds after the call; each call starts its own independent timer.
    /// </summary>
    IEnumerator hideStatusText()
    {
        yield return new WaitForSeconds(4f);
        infoText.gameObject.SetActive(false);
    }

    public void ParkedCar3()
    {
        SoundManager.instance.PickupSound();
        parkPosition3.gameObject.SetActive(false);

        StartCoroutine(ParkedCarEnum3());
    }
    /// <summary>
    /// Final stage: after the 2-second praise, the checkpoint is stored before Finish is called.
    /// </summary>
    IEnumerator ParkedCarEnum3()
    {
        infoText.gameObject.SetActive(true);
        infoText.text = "GREAT JOB!";
        yield return new WaitForSeconds(2f);

        GameManager.instance.setCheckpoint1();
        GameManager.instance.Finish();
    }
}
