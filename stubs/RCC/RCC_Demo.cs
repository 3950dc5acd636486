// Stand-in for Realistic Car Controller's demo switcher, which RadarCameraFollow only names.
using UnityEngine;

public class RCC_Demo : MonoBehaviour
{
}
