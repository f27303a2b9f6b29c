/*
 * Enumerates the controller kinds, and whether steps trigger on collision or on traveled distance.
 */
using UnityEngine;

namespace Footsteps
{
public enum ControllerType
{
	RIGIDBODY,
	CHARACTER_CONTROLLER
}

public enum TriggeredBy
{
	COLLISION_DETECTION,
	TRAVELED_DISTANCE
}
}
