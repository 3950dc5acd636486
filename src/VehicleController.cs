/*
 * Animates a vehicle's doors and assigns passengers to seat entry paths. Start sizes the
 * occupied-seat flags to the number of children under vehicleEneterencePaths, so it must run
 * before getInSideTheVehiclePath. OpenDoors gives the first half of the doors controller slot 0
 * and the rest slot 1, and CloseDoors uses slots 2 and 3. Both then enable each Animator so the
 * new controller plays.
 */
using UnityEngine;

public class VehicleController : MonoBehaviour {

	public Texture[] vehicleBodyTxtr;
	public Material[] vehicleBodyMtr;
	public RuntimeAnimatorController[] doorOpenCloseAnimatior;
	public GameObject[] doors;

	public Transform vehicleEneterencePaths;
	public Transform passengerDirection;
	bool[] ocupiedSeatList;

	public AudioClip[] clips;
	private AudioSource source;

	void Start()
	{
		ocupiedSeatList = new bool[vehicleEneterencePaths.childCount];
	
		for(int i=0;i<vehicleBodyMtr.Length;i++)
		{

		}

		source = GetComponent<AudioSource> ();
	}

	public void OpenDoors()
	{
		if(doors != null)
		{
			for(int i=0;i<doors.Length;i++)
			{
				// With 5 doors, doors.Length/2 is 2, so doors 0 and 1 take the first slot and
				// doors 2 to 4 take the second.
				if(i < doors.Length/2)
				{
					doors[i].GetComponent<Animator>().runtimeAnimatorController = doorOpenCloseAnimatior[0];
				}
				else
				{
					doors[i].GetComponent<Animator>().runtimeAnimatorController = doorOpenCloseAnimatior[1];
				}
				doors[i].GetComponent<Animator>().enabled = true;

			}
		}
	}

	public void CloseDoors()
	{
		if(doors != null)
		{
			for(int i=0;i<doors.Length;i++)
			{
				if(i < doors.Length/2)
				{
					doors[i].GetComponent<Animator>().runtimeAnimatorController = doorOpenCloseAnimatior[2];
				}
				else
				{
					doors[i].GetComponent<Animator>().runtimeAnimatorController = doorOpenCloseAnimatior[3];
				}
				doors[i].GetComponent<Animator>().enabled = true;

			}
		}
	}

	int randIndex;
	public SWS.PathManager getInSideTheVehiclePath()
	{
		while(true)
		{
			// Tries random seats until it finds a free one and marks it taken, so a caller needs
			// at least one free seat. For example, with 4 seats a roll of 37 gives 37 % 4 = 1.
			randIndex = Random.Range(0,100000)%vehicleEneterencePaths.childCount;

			if(!ocupiedSeatList[randIndex])
			{
				ocupiedSeatList[randIndex] = true;
				break;
			}
		}

		// Each child of vehicleEneterencePaths must carry a PathManager.
		return vehicleEneterencePaths.GetChild(randIndex).GetComponent<SWS.PathManager>();
	}


	public void playSong()
	{
	}

	public void StopSong()
	{
	}

}
