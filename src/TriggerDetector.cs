/*
 * Routes this object's trigger contacts by tag to GameManager and EasterEggManager, and its solid
 * collisions with traffic cars to LifeManager. Each handler is reached through its class's static
 * instance, so those objects must already be in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class TriggerDetector : MonoBehaviour {

	
    private void OnTriggerEnter(Collider other)
    {
        // These are separate ifs rather than else-ifs, but an object carries one tag, so at most
        // one branch fires per contact.
        if (other.gameObject.CompareTag("Parking"))
        {
            GameManager.instance.Finish();
        }

        if (other.gameObject.CompareTag("Crash"))
        {
            
            GameManager.instance.Crash();

        }

        if (other.gameObject.CompareTag("Checkpoint1"))
        {
            GameManager.instance.setCheckpoint1();
        }

        //EggS
        if (other.gameObject.CompareTag("Egg1"))
        {
            EasterEggManager.instance.PickupEgg1();
        }

        if (other.gameObject.CompareTag("Egg2"))
        {
            EasterEggManager.instance.PickupEgg2();
        }

        if (other.gameObject.CompareTag("Egg3"))
        {
            EasterEggManager.instance.PickupEgg3();
        }

        if (other.gameObject.CompareTag("Egg4"))
        {
            EasterEggManager.instance.PickupEgg4();
        }

        if (other.gameObject.CompareTag("Egg5"))
        {
            EasterEggManager.instance.PickupEgg5();
        }


    }

    void OnCollisionEnter(Collision collision)
    {

        // Each new contact with a TrafficCar costs one heart through collisionDetected.
        if (collision.gameObject.CompareTag("TrafficCar"))
        {
            LifeManager.instance.collisionDetected();
        }
    }

}
