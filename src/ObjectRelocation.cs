/*
 * Places the truck with cargo, the character, checkpoint 1, the parking spot and the finish once
 * in Awake, using the stored MapSection to pick one set of marker transforms. Values 11, 12, 21,
 * 22, 31, 32, 41 and 42 each select the markers whose names end in the same two digits. Any other
 * value, including 0 from a missing key, leaves every object where the scene placed it.
 */
using UnityEngine;

public class ObjectRelocation : MonoBehaviour 
{
	/// <summary>
	/// These are the objects that get moved; the marker fields below are only read.
	/// </summary>
	public Transform truckAndCargo;
	public Transform character;
	public Transform checkpoint1;
	public Transform parking;
	public Transform finish;

	/// <summary>
	/// Truck markers are named by area, then variant, and both their position and rotation are
	/// copied.
	/// </summary>
	public Transform truckPosition1_1;
	public Transform truckPosition1_2;
	public Transform truckPosition2_1;
	public Transform truckPosition2_2;
	public Transform truckPosition3_1;
	public Transform truckPosition3_2;
	public Transform truckPosition4_1;
	public Transform truckPosition4_2;

	/// <summary>
	/// Character markers are copied with rotation, like the truck markers.
	/// </summary>
	public Transform characterPosition1_1;
	public Transform characterPosition1_2;
	public Transform characterPosition2_1;
	public Transform characterPosition2_2;
	public Transform characterPosition3_1;
	public Transform characterPosition3_2;
	public Transform characterPosition4_1;
	public Transform characterPosition4_2;

	/// <summary>
	/// Each area has only one checkpoint marker, which both of its variants share.
	/// </summary>
	public Transform checkpoint1Position1_1;
	public Transform checkpoint1Position2_1;
	public Transform checkpoint1Position3_1;
	public Transform checkpoint1Position4_1;

	/// <summary>
	/// Parking markers are also copied with rotation.
	/// </summary>
	public Transform parkingPosition1_1;
	public Transform parkingPosition1_2;
	public Transform parkingPosition2_1;
	public Transform parkingPosition2_2;
	public Transform parkingPosition3_1;
	public Transform parkingPosition3_2;
	public Transform parkingPosition4_1;
	public Transform parkingPosition4_2;

	/// <summary>
	/// Finish markers supply only a position.
	/// </summary>
	public Transform finishPosition1_1;
	public Transform finishPosition1_2;
	public Transform finishPosition2_1;
	public Transform finishPosition2_2;
	public Transform finishPosition3_1;
	public Transform finishPosition3_2;
	public Transform finishPosition4_1;
	public Transform finishPosition4_2;

	/// <summary>
	/// Read once in Awake, so later changes to the key have no effect in this scene.
	/// </summary>
	int mapSection;

	/// <summary>
	/// Doing this in Awake means scripts that read these transforms in Start see the relocated
	/// positions.
	/// </summary>
	void Awake ()
	{
		mapSection = PlayerPrefs.GetInt ("MapSection");

		// Truck, character and parking take both position and rotation, while checkpoint 1 and
		// finish take only position and keep their scene rotation.
		if (mapSection == 11) 
		{
			truckAndCargo.position = truckPosition1_1.position;
			truckAndCargo.rotation = truckPosition1_1.rotation;
			character.position = characterPosition1_1.position;
			character.rotation = characterPosition1_1.rotation;
			checkpoint1.position = checkpoint1Position1_1.position;
			parking.position = parkingPosition1_1.position;
			parking.rotation = parkingPosition1_1.rotation;
			finish.position = finishPosition1_1.position;
		} 
		else if (mapSection == 12) 
		{
			truckAndCargo.position = truckPosition1_2.position;
			truckAndCargo.rotation = truckPosition1_2.rotation;
			character.position = characterPosition1_2.position;
			character.rotation = characterPosition1_2.rotation;
			// Variant 2 of area 1 reuses the area's single checkpoint marker.
			checkpoint1.position = checkpoint1Position1_1.position;
			parking.position = parkingPosition1_2.position;
			parking.rotation = parkingPosition1_2.rotation;
			finish.position = finishPosition1_2.position;
		} 
		else if (mapSection == 21) 
		{
			truckAndCargo.position = truckPosition2_1.position;
			truckAndCargo.rotation = truckPosition2_1.rotation;
			character.position = characterPosition2_1.position;
			character.rotation = characterPosition2_1.rotation;
			checkpoint1.position = checkpoint1Position2_1.position;
			parking.position = parkingPosition2_1.position;
			parking.rotation = parkingPosition2_1.rotation;
			finish.position = finishPosition2_1.position;
		} 
		else if (mapSection == 22) 
		{
			truckAndCargo.position = truckPosition2_2.position;
			truckAndCargo.rotation = truckPosition2_2.rotation;
			character.position = characterPosition2_2.position;
			character.rotation = characterPosition2_2.rotation;
			checkpoint1.position = checkpoint1Position2_1.position;
			parking.position = parkingPosition2_2.position;
			parking.rotation = parkingPosition2_2.rotation;
			finish.position = finishPosition2_2.position;
		} 
		else if (mapSection == 31) 
		{
			truckAndCargo.position = truckPosition3_1.position;
			truckAndCargo.rotation = truckPosition3_1.rotation;
			character.position = characterPosition3_1.position;
			character.rotation = characterPosition3_1.rotation;
			checkpoint1.position = checkpoint1Position3_1.position;
			parking.position = parkingPosition3_1.position;
			parking.rotation = parkingPosition3_1.rotation;
			finish.position = finishPosition3_1.position;
		} 
		else if (mapSection == 32) 
		{
			// For example, MapSection 32 moves truck, character, parking and finish to their 3_2
			// markers, while checkpoint 1 goes to checkpoint1Position3_1.
			truckAndCargo.position = truckPosition3_2.position;
			truckAndCargo.rotation = truckPosition3_2.rotation;
			character.position = characterPosition3_2.position;
			character.rotation = characterPosition3_2.rotation;
			checkpoint1.position = checkpoint1Position3_1.position;
			parking.position = parkingPosition3_2.position;
			parking.rotation = parkingPosition3_2.rotation;
			finish.position = finishPosition3_2.position;
		} 
		else if (mapSection == 41) 
		{
			truckAndCargo.position = truckPosition4_1.position;
			truckAndCargo.rotation = truckPosition4_1.rotation;
			character.position = characterPosition4_1.position;
			character.rotation = characterPosition4_1.rotation;
			checkpoint1.position = checkpoint1Position4_1.position;
			parking.position = parkingPosition4_1.position;
			parking.rotation = parkingPosition4_1.rotation;
			finish.position = finishPosition4_1.position;
		} 
		else if (mapSection == 42) 
		{
			truckAndCargo.position = truckPosition4_2.position;
			truckAndCargo.rotation = truckPosition4_2.rotation;
			character.position = characterPosition4_2.position;
			character.rotation = characterPosition4_2.rotation;
			// As in every second variant, the checkpoint stays at the area's _1 marker.
			checkpoint1.position = checkpoint1Position4_1.position;
			parking.position = parkingPosition4_2.position;
			parking.rotation = parkingPosition4_2.rotation;
			finish.position = finishPosition4_2.position;
		}
	}
}
