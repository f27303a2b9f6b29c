/*
 * Keeps a rolling snapshot of the truck and the active cargo pair, and counts hearts lost to
 * traffic collisions. Awake schedules setPastLocation every five seconds. TriggerDetector reports
 * traffic hits to collisionDetected, which whitens hearts and calls CrashMenu. resetLifes then
 * restores the hearts and calls moveToPastLocation to put the truck and cargo back at the last
 * snapshot. Other scripts reach the object through the static instance, which points to whichever
 * LifeManager ran Awake last.
 */
using UnityEngine;
using UnityEngine.UI;

public class LifeManager : MonoBehaviour {


    public static LifeManager instance;
    public GameObject truck;
    public GameObject truckPastLocation;
    public GameObject[] cargo;
    /// <summary>
    /// These two marker objects hold the snapshot pose of the first and second member of the active
    /// cargo pair in their own transforms.
    /// </summary>
    public GameObject cargo0PastLocation;
    public GameObject cargo1PastLocation;
    /// <summary>
    /// Selects the cargo pair: a value k from 0 to 4 uses cargo[2k] and cargo[2k+1]; any other
    /// value snapshots and restores only the truck.
    /// </summary>
    public int pickedCargo;
    /// <summary>
    /// Stays false until the first snapshot, so a restore requested in the first five seconds does
    /// nothing.
    /// </summary>
    private bool locationSaved = false;
    public Image hearth0;
    public Image hearth1;
    public Image hearth2;
    /// <summary>
    /// Counts only collisions after the first one, which is handled through firstPlay instead.
    /// </summary>
    private int lostHearts = 0;
    /// <summary>
    /// Set on the first collision and never cleared in this class, so that branch runs once per
    /// LifeManager.
    /// </summary>
    private bool firstPlay = false;

    private void Awake()
    {
        instance = this;
        lostHearts = 0;
        // The first call comes after 5 seconds and then one every 5 seconds; each call overwrites
        // the previous snapshot.
        InvokeRepeating("setPastLocation", 5, 5);
        // Only the first heart is visible until resetLifes shows all three.
        hearth0.gameObject.SetActive(true);
        hearth1.gameObject.SetActive(false);
        hearth2.gameObject.SetActive(false);
    }

    public void setPastLocation()
    {
        locationSaved = true;

        // Position and rotation are structs, so the markers receive copies and later truck motion
        // does not move them.
        truckPastLocation.transform.position = truck.transform.position;
        truckPastLocation.transform.rotation = truck.transform.rotation;


        // Example: pickedCargo 2 copies cargo[4] into the first marker and cargo[5] into the
        // second; the array must hold at least 2k+2 entries for the chosen k.
        if (pickedCargo == 0)
        {
            cargo0PastLocation.transform.position = cargo[0].transform.position;
            cargo1PastLocation.transform.position = cargo[1].transform.position;

            cargo0PastLocation.transform.rotation = cargo[0].transform.rotation;
            cargo1PastLocation.transform.rotation = cargo[1].transform.rotation;
        }
        else if (pickedCargo == 1)
        {
            cargo0PastLocation.transform.position = cargo[2].transform.position;
            cargo1PastLocation.transform.position = cargo[3].transform.position;

            cargo0PastLocation.transform.rotation = cargo[2].transform.rotation;
            cargo1PastLocation.transform.rotation = cargo[3].transform.rotation;
        }
        else if (pickedCargo == 2)
        {
            cargo0PastLocation.transform.position = cargo[4].transform.position;
            cargo1PastLocation.transform.position = cargo[5].transform.position;

            cargo0PastLocation.transform.rotation = cargo[4].transform.rotation;
            cargo1PastLocation.transform.rotation = cargo[5].transform.rotation;
        }
        else if (pickedCargo == 3)
        {
            cargo0PastLocation.transform.position = cargo[6].transform.position;
            cargo1PastLocation.transform.position = cargo[7].transform.position;

            cargo0PastLocation.transform.rotation = cargo[6].transform.rotation;
            cargo1PastLocation.transform.rotation = cargo[7].transform.rotation;
        }
        else if (pickedCargo == 4)
        {
            cargo0PastLocation.transform.position = cargo[8].transform.position;
            cargo1PastLocation.transform.position = cargo[9].transform.position;

            cargo0PastLocation.transform.rotation = cargo[8].transform.rotation;
            cargo1PastLocation.transform.rotation = cargo[9].transform.rotation;
        }

    }

    public void moveToPastLocation()
    {
        if (locationSaved == true)
        {

            truck.transform.position = truckPastLocation.transform.position;
            truck.transform.rotation = truckPastLocation.transform.rotation;
            // Zeroing linear velocity keeps the truck from carrying its pre-restore speed out of
            // the restored pose.
            truck.GetComponent<Rigidbody>().velocity = Vector3.zero;

            // This uses the same index mapping as setPastLocation; if pickedCargo changed after
            // the last snapshot, the old pair's poses are applied to the new pair.
            if (pickedCargo == 0)
            {
                cargo[0].transform.position = cargo0PastLocation.transform.position;
                cargo[1].transform.position = cargo1PastLocation.transform.position;

                cargo[0].transform.rotation = cargo0PastLocation.transform.rotation;
                cargo[1].transform.rotation = cargo1PastLocation.transform.rotation;

                cargo[0].GetComponent<Rigidbody>().velocity = Vector3.zero;
                cargo[1].GetComponent<Rigidbody>().velocity = Vector3.zero;



            }
            else if (pickedCargo == 1)
            {
                cargo[2].transform.position = cargo0PastLocation.transform.position;
                cargo[3].transform.position = cargo1PastLocation.transform.position;

                cargo[2].transform.rotation = cargo0PastLocation.transform.rotation;
                cargo[3].transform.rotation = cargo1PastLocation.transform.rotation;

                cargo[2].GetComponent<Rigidbody>().velocity = Vector3.zero;
                cargo[3].GetComponent<Rigidbody>().velocity = Vector3.zero;


            }
            else if (pickedCargo == 2)
            {
                cargo[4].transform.position = cargo0PastLocation.transform.position;
                cargo[5].transform.position = cargo1PastLocation.transform.position;

                cargo[4].transform.rotation = cargo0PastLocation.transform.rotation;
                cargo[5].transform.rotation = cargo1PastLocation.transform.rotation;

                cargo[4].GetComponent<Rigidbody>().velocity = Vector3.zero;
                cargo[5].GetComponent<Rigidbody>().velocity = Vector3.zero;


            }
            else if (pickedCargo == 3)
            {
                cargo[6].transform.position = cargo0PastLocation.transform.position;
                cargo[7].transform.position = cargo1PastLocation.transform.position;

                cargo[6].transform.rotation = cargo0PastLocation.transform.rotation;
                cargo[7].transform.rotation = cargo1PastLocation.transform.rotation;

                cargo[6].GetComponent<Rigidbody>().velocity = Vector3.zero;
                cargo[7].GetComponent<Rigidbody>().velocity = Vector3.zero;


            }
            else if (pickedCargo == 4)
            {
                cargo[8].transform.position = cargo0PastLocation.transform.position;
                cargo[9].transform.position = cargo1PastLocation.transform.position;

                cargo[8].transform.rotation = cargo0PastLocation.transform.rotation;
                cargo[9].transform.rotation = cargo1PastLocation.transform.rotation;

                cargo[8].GetComponent<Rigidbody>().velocity = Vector3.zero;
                cargo[9].GetComponent<Rigidbody>().velocity = Vector3.zero;


            }
        }

    }

    //LIFE MANAGER COLLISION

    public void collisionDetected()
    {
        // After the first collision, each hit raises lostHearts: 1 whitens hearth2, 2 whitens
        // hearth1, and 3 whitens hearth0 and calls CrashMenu; a fourth or later hit changes
        // nothing until resetLifes sets the count back to zero.
        if (firstPlay == true)
        {
            lostHearts = lostHearts + 1;

            if (lostHearts == 1)
            {
                // White marks a lost heart; resetLifes paints them red again.
                hearth2.color = Color.white;
            }
            else if (lostHearts == 2)
            {
                hearth1.color = Color.white;
            }
            else if (lostHearts == 3)
            {
                hearth0.color = Color.white;
                InGameCanvasManager.instance.CrashMenu();
            }
        }
        else
        {
            // The first collision costs hearth0 and calls CrashMenu straight away, without
            // counting toward lostHearts.
            firstPlay = true;
            hearth0.color = Color.white;
            InGameCanvasManager.instance.CrashMenu();
        }
    }

    public void resetLifes()
    {
        // Restoring the hearts before moving back means play resumes from the last snapshot with
        // all three hearts red and visible.
        lostHearts = 0;

        hearth0.color = Color.red;
        hearth1.color = Color.red;
        hearth2.color = Color.red;

        hearth0.gameObject.SetActive(true);
        hearth1.gameObject.SetActive(true);
        hearth2.gameObject.SetActive(true);

        moveToPastLocation();
    }
}
