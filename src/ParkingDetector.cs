/*
 * Trigger zone that reports cars tagged Egg1 to Egg3 to ParkingManager as parked, and reports a
 * Cargo collision to GameManager as a crash.
 */
using UnityEngine;

public class ParkingDetector : MonoBehaviour
{
    public ParkingManager parkingManager;
    /// <summary>
    /// Repeated entries are not filtered, so each entry calls the matching ParkedCar method again.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Egg1"))
        {
            parkingManager.ParkedCar1();
        }
        if (other.gameObject.CompareTag("Egg2"))
        {
            parkingManager.ParkedCar2();
        }
        if (other.gameObject.CompareTag("Egg3"))
        {
            parkingManager.ParkedCar3();
        }
    }


    private void OnCollisionEnter(Collision collision)
    {

        if (collision.gameObject.CompareTag("Cargo"))
        {
            GameManager.instance.Crash();
        }

    }

}
