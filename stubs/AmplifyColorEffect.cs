// Stand-in for the Amplify Color colour-grading effect: a renderer effect, here a plain behaviour
// that can be switched on and off.
using UnityEngine;

public class AmplifyColorEffect : MonoBehaviour
{
}
