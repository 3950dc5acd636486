/*
 * Runs one parking stop. Vehicle colliders entering the trigger are counted, and once at least
 * four are inside, a stay timer runs. Reaching timeRequiredForParkingStay removes the lot's box
 * colliders, hides its children and starts boarding, where waiting passengers walk into the bus
 * along its path while riders walk out in reverse. IncreaseUpCounter and IncreaseDownCounter close
 * the door once both groups are done. CloseDoor then adds a passenger to the HUD count and either
 * pays 100 coins and enables the next lot, or ends the level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ParkingController : MonoBehaviour {

	public float timeRequiredForParkingStay = 5;
	public GameObject nextParkingLot;

	public GameObject[] passengersUp;
	public GameObject[] passengersDown;

	/// <summary>
	/// Counts Vehicle colliders now inside the trigger, so one vehicle can count several times.
	/// </summary>
	int triggerCounter = 0;
	public int upCounter = 0, downCounter = 0;

	bool isVehicleStayInParking = false;
	float currentStayTime = 0;

	HUD mHUD;

	// Use this for initialization
	void Start () {
		mHUD = GameObject.FindGameObjectWithTag ("HUD").GetComponent<HUD> ();
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Vehicle") {
			triggerCounter++;
			// Child 2 hides as soon as any Vehicle collider enters.
			transform.GetChild (2).gameObject.SetActive (false);
			// Four contacts are needed to start timing, and the timer restarts from 0 each time
			// the count climbs back to four.
			if (triggerCounter >= 4) {
				currentStayTime = 0;
				isVehicleStayInParking = true;
			}	
		}
	}
	void OnTriggerExit(Collider other)
	{
		if (other.tag == "Vehicle") {
			triggerCounter--;
			if (triggerCounter < 4) {
				isVehicleStayInParking = false;
				if (mHUD != null) {
					// Dropping below four clears the HUD fill, using 5 as the total rather than
					// timeRequiredForParkingStay.
					mHUD.FilledParkingSprite (0, 5f);
				} else {
					mHUD = GameObject.FindGameObjectWithTag ("HUD").GetComponent<HUD> ();
					mHUD.FilledParkingSprite (0, 5f);
				}
			}	
		}
	}
	void OnTriggerStay(Collider other)
	{
		if (isVehicleStayInParking && other.tag == "Vehicle") {
			// Each Vehicle contact calls this every frame, so each adds its share of the frame.
			currentStayTime += Time.deltaTime / triggerCounter;
			if(mHUD != null)
			{
				mHUD.FilledParkingSprite (currentStayTime,timeRequiredForParkingStay);
			}
			else
			{
				mHUD = GameObject.FindGameObjectWithTag ("HUD").GetComponent<HUD> ();
				mHUD.FilledParkingSprite (currentStayTime,timeRequiredForParkingStay);
			}
			// Stopping the timer and destroying the box colliders make this fire once; no more
			// trigger events arrive afterwards.
			if (currentStayTime >= timeRequiredForParkingStay) {
				isVehicleStayInParking = false;
				mHUD.showDoorOpenBTN ();
				BoxCollider[] b = GetComponents<BoxCollider> ();
				for (int i = 0; i < b.Length; i++) {
					Destroy (b [i]);
				}
				foreach (Transform child in transform) {
					child.gameObject.SetActive (false);
				}
				StartPassengerWalkingIntoTheVehicle (other.transform);
			}

		}
	}

	public void StartPassengerWalkingIntoTheVehicle(Transform bus)
	{
		// The touching collider's grandparent must hold the VehicleController; otherwise nothing
		// happens.
		if (bus.parent.parent.GetComponent<VehicleController> ()) {
			VehicleController vehicle = bus.parent.parent.GetComponent<VehicleController> ();
			if ((passengersUp != null && passengersUp.Length > 0) || (passengersDown != null && passengersDown.Length > 0)) {
				bus.parent.parent.GetComponent<Rigidbody>().isKinematic = true;
				// Both coroutines start together, so boarding and leaving overlap.
				StartCoroutine (StartPassengerGoingInsideTheVehicle (vehicle, bus));
				StartCoroutine (StartPassengerGoingOutsideTheVehicle (vehicle, bus));
			} else {
				// With no passengers the stop finishes at once.
				if (nextParkingLot != null) {
					nextParkingLot.SetActive (true);
					CloseDoor ();
				} else {
					mHUD.showLevelCompleteDialogWithDelay (5f);
				}
			}
		}
	}

	IEnumerator StartPassengerGoingInsideTheVehicle(VehicleController vehicle, Transform bus)
	{
		yield return new WaitForSeconds (0.0001f);
		if (passengersUp != null && passengersUp.Length > 0) {
			vehicle.GetComponent<Rigidbody>().isKinematic = true;
			for (int i = 0; i < passengersUp.Length; i++) {
				passengersUp [i].GetComponent<Animator> ().SetBool ("isIdle", false);
				passengersUp [i].GetComponent<Animator> ().SetTrigger ("MoveState");
				passengersUp [i].GetComponent<Animator> ().SetBool ("isWalking", true);
			}
			for(int i=0; i< passengersUp.Length; i++) {
				// Parenting to the bus lets boarding passengers ride with it once their path ends.
				passengersUp [i].transform.parent = bus;
				passengersUp[i].GetComponent<SWS.splineMove> ().SetPath (vehicle.getInSideTheVehiclePath ());
				passengersUp [i].GetComponent<CapsuleCollider> ().enabled = false;
				passengersUp[i].GetComponent<SWS.splineMove> ().enabled = true;
				passengersUp[i].GetComponent<Animator> ().SetBool ("isWalking", true);
				passengersUp[i].GetComponent<Animator> ().SetTrigger ("MoveState");
				passengersUp[i].GetComponent<Animator> ().SetBool ("isIdle", false);
				// Each passenger starts 0 to 2.5 seconds after the previous one.
				yield return new WaitForSeconds(Random.Range(0,2.5f));
			}
		}
	}
	IEnumerator StartPassengerGoingOutsideTheVehicle(VehicleController vehicle, Transform bus)
	{
		yield return new WaitForSeconds (0.0001f);

		if(passengersDown != null && passengersDown.Length > 0) {
			vehicle.GetComponent<Rigidbody>().isKinematic = true;
			for(int i=0; i < passengersDown.Length; i++) {
				// Leaving riders take the vehicle's parent as their parent, so they stay behind
				// when the bus drives on.
				passengersDown [i].transform.parent = vehicle.transform.parent;
				passengersDown[i].GetComponent<SWS.splineMove> ().reverse = true;
				passengersDown[i].GetComponent<SWS.splineMove> ().StartMove ();
				passengersDown[i].GetComponent<Animator> ().SetBool ("isWalking", true);
				passengersDown[i].GetComponent<Animator> ().SetTrigger ("MoveState");
				passengersDown[i].GetComponent<Animator> ().SetBool ("isSitting", false);
				yield return new WaitForSeconds(Random.Range(0,2.5f));
			}
		}
	}

	public void IncreaseUpCounter()
	{
		upCounter++;
		// The door closes only when both groups are complete. For example, with 3 boarding and 2
		// leaving, the third up call closes it only if 2 down calls came first; otherwise the
		// second down call does. A null group counts as complete.
		if (upCounter == passengersUp.Length ) {
			foreach (GameObject passenger in passengersUp) {
				passenger.transform.localEulerAngles = Vector3.zero;
			}
			if (passengersDown != null) {
				if (passengersDown.Length == downCounter) {
					CloseDoor ();
				}
			} else {
				CloseDoor ();
			}
		}
	}
	public void IncreaseDownCounter()
	{
		downCounter++;
		if (downCounter == passengersDown.Length ) {
			if (passengersUp != null) {
				if (passengersUp.Length == upCounter) {
					CloseDoor ();
				}
			} else {
				CloseDoor ();
			}
		}
	}

	void CloseDoor()
	{
		mHUD.showDoorCloseBTN ();
		// The HUD text is parsed as the running count, so it must hold digits.
		int num = int.Parse (mHUD.ReachNumberOfPassengersText.text);
		num++;
		mHUD.ReachNumberOfPassengersText.text = num.ToString ();
		if (nextParkingLot != null) {
			nextParkingLot.SetActive (true);
			GameContants.coinsInHand += 100;
			PlayerPrefs.SetInt (""+GameContants.PlayPrefNames.COINS_IN_HAND, GameContants.coinsInHand);
			PlayerPrefs.Save ();
			mHUD.currentCoinsInHands.text = GameContants.coinsInHand.ToString ();
			// Hiding this lot after enabling the next one passes the stop forward.
			gameObject.SetActive (false);
		} else {
			mHUD.showLevelCompleteDialogWithDelay (5f);
		}


	}
}
