// Stand-in for Realistic Car Controller's on-screen driving buttons: the handbrake.
using UnityEngine;

public class RCC_MobileButtons : MonoBehaviour
{
    public float handbrakeInput;

    public void handBrakePressed()
    {
        handbrakeInput = 1;
    }

    public void handBrakeReleased()
    {
        handbrakeInput = 0;
    }
}
