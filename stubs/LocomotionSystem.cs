// Stand-in for the Locomotion System's leg animator (not the package): a behaviour that
// AnimalPool switches on and off; it places no feet.
using UnityEngine;

public class LegAnimator : MonoBehaviour
{
}
