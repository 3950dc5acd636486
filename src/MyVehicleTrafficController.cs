/*
 * Keeps a pool of traffic vehicles, the children of this object, near the player's vehicle. A
 * coroutine moves any child beyond distanceBWFootPathTrafficAndVehicle to a random diagonal
 * quadrant 10 to distance-1 units away on x and z, resets its NavMeshAgent, and waits 0.15 seconds
 * after each move. After each pass it waits DelayForFootPathTraffic seconds and starts itself
 * again. Placed children head for, and face, their first child's position. LateUpdate drifts every
 * child slightly each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MyVehicleTrafficController : MonoBehaviour {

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
	
// Update is called once per frame
	void Update () {
	}

	IEnumerator ManageFootPathTraffic()
	{
		foreach (Transform traffic in transform) {
			if (Vector3.Distance (traffic.position, currentVehicle.position) > distanceBWFootPathTrafficAndVehicle) {
				traffic.gameObject.SetActive (false);
				traffic.GetComponent<UnityEngine.AI.NavMeshAgent> ().enabled = false;
				// The value mod 4 picks which diagonal quadrant around the vehicle gets the new
				// position, for example 2 for (-x, +z).
				switch (Random.Range(0,100000) % 4) {
				case 0:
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
				// A child with y at or below 0 is left with no destination and no turn.
				if (traffic.position.y > 0) {
					traffic.GetComponent<UnityEngine.AI.NavMeshAgent> ().SetDestination (traffic.GetChild (0).position);
					// Turning toward the first child after setting the destination lines the
					// vehicle up with its path target.
					traffic.LookAt (traffic.GetChild(0));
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
			child.Translate (Vector3.one/2 * Time.deltaTime);
		}
	}

	
}
