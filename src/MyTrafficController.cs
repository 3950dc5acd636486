/*
 * Keeps a pool of pedestrians, the children of this object, near the player's vehicle. A coroutine
 * checks each child: one farther away than distanceBWFootPathTrafficAndVehicle is moved to a
 * random spot 10 to distance-1 units off on both x and z, in one of four diagonal quadrants, and
 * its NavMeshAgent is reset. Between relocations it waits 0.15 seconds. After each pass it waits
 * DelayForFootPathTraffic seconds and starts itself again. LateUpdate also nudges every child
 * along its local axes each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MyTrafficController : MonoBehaviour {
	public Transform currentVehicle;

	public float DelayForFootPathTraffic = 5;
	public float distanceBWFootPathTrafficAndVehicle = 20;
	// Use this for initialization
	Vector3 trafficDumyPath = Vector3.zero;
	WaitForSeconds tempDelay = new WaitForSeconds (0.15f);
	WaitForSeconds footPathDelay;
	void Start () {
		StartCoroutine (ManageFootPathTraffic());
		footPathDelay = new WaitForSeconds (DelayForFootPathTraffic);		
	}
	Vector3 facingAngles;
	IEnumerator ManageFootPathTraffic()
	{
		// The yaw is read once per pass: the vehicle's local yaw plus 75 degrees, given to every
		// placed child in that pass.
		facingAngles = new Vector3 (0, currentVehicle.localEulerAngles.y+75, 0);
		foreach (Transform traffic in transform) {
			if (Vector3.Distance (traffic.position, currentVehicle.position) > distanceBWFootPathTrafficAndVehicle) {
				traffic.gameObject.SetActive (false);
				traffic.GetComponent<UnityEngine.AI.NavMeshAgent> ().enabled = false;
				// A value from 0 to 99999 mod 4 picks the quadrant, for example 0 for (+x, +z) and
				// 1 for (-x, -z).
				switch (Random.Range(0,100000) % 4) {
				case 0:
					// Both bounds are floats here, so the offset is any value from 10 up to
					// distance-1, which is 10 to 19 with the default of 20.
					traffic.position = new Vector3 (currentVehicle.position.x + Random.Range (10, distanceBWFootPathTrafficAndVehicle - 1), -100, currentVehicle.position.z + Random.Range (10, distanceBWFootPathTrafficAndVehicle - 1));
					break;
				case 1:
					traffic.position = new Vector3 (currentVehicle.position.x - Random.Range (10, distanceBWFootPathTrafficAndVehicle - 1), -100, currentVehicle.position.z - Random.Range (10, distanceBWFootPathTrafficAndVehicle - 1));
					break;
				case 2:
					traffic.position = new Vector3 (currentVehicle.position.x - Random.Range (10, distanceBWFootPathTrafficAndVehicle - 1), -100, currentVehicle.position.z + Random.Range (10, distanceBWFootPathTrafficAndVehicle - 1));
					break;
				case 3:
					traffic.position = new Vector3 (currentVehicle.position.x + Random.Range (10, distanceBWFootPathTrafficAndVehicle - 1), -100, currentVehicle.position.z - Random.Range (10, distanceBWFootPathTrafficAndVehicle - 1));
					
					break;
				}
				traffic.GetComponent<UnityEngine.AI.NavMeshAgent> ().enabled = true;
				traffic.gameObject.SetActive (true);
				// Only a child whose y ends up above 0 after it is re-enabled gets the facing
				// angle and a destination at its first child's position.
				if (traffic.position.y > 0) {
					traffic.localEulerAngles = facingAngles;
					traffic.GetComponent<UnityEngine.AI.NavMeshAgent> ().SetDestination (traffic.GetChild (0).position);
				}
				yield return tempDelay;
			}
		}
		yield return footPathDelay;
		StartCoroutine (ManageFootPathTraffic());
	}


	void LateUpdate()
	{
		foreach (Transform child in transform) {
			// Translate works in the child's own space by default, so each child drifts 0.5 units
			// per second along each of its local axes.
			child.Translate (Vector3.one/2 * Time.deltaTime);
		}
	}
}
