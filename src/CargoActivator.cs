/*
 * Reads the stored SelectedVehicle index once at start and shares it with LifeManager. It then
 * switches on the matching pair of cargo objects and logs one analytics screen for that choice.
 * Index 5 instead hides the main truck, activates the race car and hands it to the RCC camera. A
 * missing key reads as 0, so the first cargo pair is used; values below 0 or above 5 activate
 * nothing and log nothing.
 */
using UnityEngine;

public class CargoActivator : MonoBehaviour 
{
	public GameObject Cargo0;
	public GameObject Cargo0Static;
	public GameObject Cargo1;
	public GameObject Cargo1Static;
	public GameObject Cargo2;
	public GameObject Cargo2Static;
	public GameObject Cargo3;
	public GameObject Cargo3Static;
	public GameObject Cargo4;
	public GameObject Cargo4Static;

	public GameObject maintruck;
	public GameObject raceCar;
	/// <summary>
	/// The default of 1 is overwritten in Start before any use.
	/// </summary>
	int pickedCargo = 1;

	void Start () 
	{
		pickedCargo = PlayerPrefs.GetInt ("SelectedVehicle");
		LifeManager.instance.pickedCargo = pickedCargo;

		if (pickedCargo == 0) 
		{
			Cargo0.gameObject.SetActive (true);
			Cargo0Static.gameObject.SetActive (true);
			GoogleAnalyticsV4.instance.LogScreen ("Cargo1");
		} 
		else if (pickedCargo == 1) 
		{
			Cargo1.gameObject.SetActive (true);
			Cargo1Static.gameObject.SetActive (true);
			GoogleAnalyticsV4.instance.LogScreen ("Cargo2");
		} 
		else if (pickedCargo == 2) 
		{
			Cargo2.gameObject.SetActive (true);
			Cargo2Static.gameObject.SetActive (true);
			GoogleAnalyticsV4.instance.LogScreen ("Cargo3");
		} 
		else if (pickedCargo == 3) 
		{
			Cargo3.gameObject.SetActive (true);
			Cargo3Static.gameObject.SetActive (true);
			GoogleAnalyticsV4.instance.LogScreen ("Cargo4");
		} 
		else if (pickedCargo == 4) 
		{
			Cargo4.gameObject.SetActive (true);
			Cargo4Static.gameObject.SetActive (true);
			GoogleAnalyticsV4.instance.LogScreen ("Cargo5");
		} 
		else if (pickedCargo == 5) 
		{
			maintruck.gameObject.SetActive (false);
			raceCar.gameObject.SetActive (true);
			FindObjectOfType<RCC_Camera>().SetPlayerCar(raceCar);
			GoogleAnalyticsV4.instance.LogScreen ("Cargo5Drive");
		}
	}
}
