/*
 * Moves a traffic vehicle along an SWS spline and halts it behind other vehicles. Start sets the
 * spline speed to 15 and places the vehicle on its path's start waypoint. Entering a trigger
 * tagged Vehicle or VehicleTraffic pauses the spline and the wheel animators. Leaving that
 * trigger, or staying in any other trigger, starts a coroutine that resumes after a random 5 to 15
 * seconds if the vehicle is still unblocked. Staying blocked by VehicleTraffic for 5 seconds moves
 * the vehicle back to its start waypoint and resumes it at once.
 */
using UnityEngine;
using System.Collections;

public class VehicleWithSWS : MonoBehaviour {

	public Transform[] wheels;
	public float vehicleMaxSpeed = 10;

	SWS.splineMove mSplineMove;

	bool isVehicleStopped;
	float stayTime;


	void Start()
	{
		mSplineMove = GetComponent<SWS.splineMove> ();
		mSplineMove.speed = 15;
		transform.position = mSplineMove.pathContainer.GetComponent<SWS.PathManager> ().waypoints [mSplineMove.startPoint].position;
	}
	void WheelsMovements(bool isWheelMove)
	{
		foreach(Transform mWheel in wheels)
		{
			mWheel.GetComponent<Animator> ().enabled = isWheelMove;	
		}
	}

	void OnTriggerEnter(Collider collider)
	{
		if(!isVehicleStopped)
		{
			if(collider.tag == "Vehicle" || collider.tag == "VehicleTraffic")
			{
				isVehicleStopped = true;
				mSplineMove.Pause (0);
				WheelsMovements (false);
				stayTime = 0;
			}
		}
	
	}

	void OnTriggerExit(Collider collider)
	{
		if(isVehicleStopped)
		{
			if(collider.tag == "Vehicle" || collider.tag == "VehicleTraffic" )
			{
				isVehicleStopped = false;
				StartCoroutine (VehicleStartAgain ());
				stayTime = 0;
			}
		}
	}

	void OnTriggerStay(Collider collider)
	{
		// By operator precedence this reads as not stopped, or tagged neither Vehicle nor
		// VehicleTraffic; each such frame starts another resume coroutine.
		if(!isVehicleStopped || collider.tag != "Vehicle" && collider.tag != "VehicleTraffic")
		{
			isVehicleStopped = false;
			StartCoroutine (VehicleStartAgain ());
		}
		else if(isVehicleStopped && collider.tag == "VehicleTraffic")
		{
			// stayTime accumulates frame time and is reset to 0 on each enter and exit.
			stayTime += Time.deltaTime;
			if(stayTime >=5)
			{
				isVehicleStopped = false;
				ResetVehicleAgain ();
			}
		}

	}

	IEnumerator VehicleStartAgain()
	{
		yield return new WaitForSeconds (Random.Range (5f, 15f));

		// This check lets a vehicle that stopped again during the wait stay paused.
		if(!isVehicleStopped)
		{
			mSplineMove.Resume ();
			WheelsMovements (true);
		}
	}

	void ResetVehicleAgain()
	{
		transform.position = mSplineMove.pathContainer.GetComponent<SWS.PathManager> ().waypoints [mSplineMove.startPoint].position;
		mSplineMove.Resume ();
		WheelsMovements (true);
	}
}
