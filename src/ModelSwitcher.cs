/*
 * Switches between the outside truck model and a cabin interior by toggling the truck renderer and
 * the cabin object as a pair; Awake starts in truck view.
 */
using UnityEngine;

public class ModelSwitcher : MonoBehaviour 
{
	public static ModelSwitcher instance;

	public Renderer truckRenderer;
	public GameObject cabinObject;

	void Awake () 
	{
		instance = this;

		truckRenderer.enabled = true;
		cabinObject.gameObject.SetActive (false);
	}

	public void TruckView () 
	{
		truckRenderer.enabled = true;
		cabinObject.gameObject.SetActive (false);
	}

	public void CabinView () 
	{
		truckRenderer.enabled = false;
		cabinObject.gameObject.SetActive (true);
	}
}
