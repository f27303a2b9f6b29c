/*
 * Spins the object about its local z axis at 32 degrees per second.
 */
using UnityEngine;
 
public class Rotator : MonoBehaviour
{
	private void Update()
	{
        transform.Rotate(0, 0, 32 * Time.smoothDeltaTime);

    }
}
