/*
 * Reports each collision with a Cargo-tagged object to LifeManager.
 */
using UnityEngine;

public class CargoCollisionDetector : MonoBehaviour 
{
	void OnCollisionEnter (Collision other) 
	{
		if (other.gameObject.CompareTag ("Cargo"))
		{
			LifeManager.instance.collisionDetected ();
		}
	}
}
