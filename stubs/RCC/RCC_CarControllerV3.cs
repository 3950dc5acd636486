// Stand-in for Realistic Car Controller's car controller: the bus's driving, enabled once the
// engine is started. There is no physics here, so it drives nothing; the start's "drive" command
// moves the bus.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
}
