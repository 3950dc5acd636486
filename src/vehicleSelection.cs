/*
 * Runs the vehicle selection screen. Browsing shows one object from VehicleArray at a time along
 * with its price, and shows the play button for unlocked vehicles or the coins button for locked
 * ones. Unlock flags live in GameContants.UnlockedVehiclesStatus and the balance in
 * GameContants.coinsInHand. Purchase deducts the price, saves the balance and the unlock to
 * PlayerPrefs and sets the flag in memory. Start finds the SoundManager that the buttons use for
 * click sounds. The scene change methods show a loading screen before loading the main menu or
 * gameplay.
 */
using UnityEngine;
using UnityEngine.UI;
public class vehicleSelection : MonoBehaviour {

	public int Usercoins;
	public Text UsercoinsText;
	public SoundManager sm;
	/// <summary>
	/// The same flags as GameContants.UnlockedVehiclesStatus, which this screen reads and sets.
	/// </summary>
	public static bool[] unlockVehicleFlag = GameContants.UnlockedVehiclesStatus;
	public GameObject[] VehicleArray;
	public GameObject vehicles;
	public int vehiclenum = 0;
	public GameObject RequireCoinsButton;
	public Text RequiresCoinsText;
	private int UserCurrentVehicle;
	public GameObject playButton;
	int UnlockVehicles = 0;
	public int[] vehiclesPrice;
	public GameObject LoadingScreen;
	public Texture[] textures;
	public int CurrentTexture;
	// Use this for initialization
	void Start () {
		
		// The balance comes from the in-memory GameContants.coinsInHand, not from PlayerPrefs.
		Usercoins = GameContants.coinsInHand;
		// Defaults to 0 when no vehicle has been saved.
		UserCurrentVehicle = PlayerPrefs.GetInt("CurrentVehicle", 0);
		// Starts as the first vehicle whatever the saved "CurrentVehicle" index is. Browsing and
		// ActiveBuss update it later.
		CurrentVehicle = VehicleArray[0].gameObject;
		UsercoinsText.text = Usercoins.ToString ();


		sm = FindObjectOfType<SoundManager> ();
	}
	
	// Update is called once per frame
	void Update () {

			
	}

	public void NextVehicle()
	{
		sm.PlaySound (0);
		// The vehiclenum <= 2 check allows advancing up to index 3. VehicleArray and vehiclesPrice
		// therefore need at least four entries; from index 2, for example, it hides 2 and shows 3.
		if (vehiclenum <= 2) {
			VehicleArray [vehiclenum].gameObject.SetActive (false);
			vehiclenum++;
			VehicleArray [vehiclenum].gameObject.SetActive (true);
			CurrentVehicle = VehicleArray [vehiclenum].gameObject;
			RequiresCoinsText.text = (vehiclesPrice [vehiclenum].ToString ());

			// Only unlocked vehicles become UserCurrentVehicle; a locked one leaves it at the last
			// unlocked choice.
			if (GameContants.UnlockedVehiclesStatus[vehiclenum] == true) {
				UserCurrentVehicle = vehiclenum;
				RequireCoinsButton.gameObject.SetActive (false);
				playButton.gameObject.SetActive (true);
			} else {
				RequireCoinsButton.gameObject.SetActive (true);
				playButton.gameObject.SetActive (false);
			}
		}
	}

	public void PreviousVehicle()
	{
		// Stops at index 0, and unlike NextVehicle it plays no click sound.
		if (vehiclenum > 0) {
			VehicleArray [vehiclenum].gameObject.SetActive (false);
			vehiclenum--;
			VehicleArray [vehiclenum].gameObject.SetActive (true);
			CurrentVehicle = VehicleArray [vehiclenum].gameObject;
			RequiresCoinsText.text = (vehiclesPrice [vehiclenum].ToString ());

			if (GameContants.UnlockedVehiclesStatus[vehiclenum] == true) {
				playButton.gameObject.SetActive (true);
				UserCurrentVehicle = vehiclenum;
				RequireCoinsButton.gameObject.SetActive (false);
			} else {
				playButton.gameObject.SetActive (false);
				RequireCoinsButton.gameObject.SetActive (true);
			}
		
	
		}
	}
	public void BackToMain()
	{
		sm.PlaySound (0);
		vehicles.gameObject.SetActive (false);
		LoadingScreen.gameObject.SetActive (true);
		Application.LoadLevel ("MainMenu");
	}

	public void GoToGameplay()
	{
		sm.PlaySound (0);
		vehicles.gameObject.SetActive (false);
		LoadingScreen.gameObject.SetActive (true);
		// Records the gameplay scene in GameContants before loading it.
		GameContants.currentScene = (int)GameContants.SceneNames.GamePlay;
		Application.LoadLevel ("Gameplay");
	}

	public void Purchase()
	{
		// A price equal to the balance is allowed: 500 coins buy a 500-coin vehicle and leave 0.
		// With too few coins nothing changes and no sound plays.
		if (vehiclesPrice [vehiclenum] <= Usercoins) {
			sm.PlaySound (0);
			playButton.gameObject.SetActive (true);
			UserCurrentVehicle = vehiclenum;
			RequireCoinsButton.gameObject.SetActive (false);
		
			Usercoins = Usercoins - vehiclesPrice [vehiclenum];
			UsercoinsText.text = Usercoins.ToString ();
			GameContants.coinsInHand = Usercoins;
			PlayerPrefs.SetInt (string.Empty + GameContants.PlayPrefNames.COINS_IN_HAND, GameContants.coinsInHand);
			// The unlock key appends the vehicle index to the text of UNLOCK_VEHICLE, so vehicle 2
			// is stored under that text followed by 2.
			PlayerPrefs.SetInt (string.Empty + GameContants.PlayPrefNames.UNLOCK_VEHICLE + vehiclenum, 1);
			PlayerPrefs.Save ();
			GameContants.coinsInHand = Usercoins;
			// Setting the flag in memory lets later browsing show the play button for this vehicle
			// without reloading prefs.
			GameContants.UnlockedVehiclesStatus[vehiclenum] = true;
		} else {
			
		}
	
	}

	public void ActiveBuss(int buss)
	{

		// The chosen index is saved before the unlock check, so even a locked vehicle is stored as
		// CurrentVehicle.
		PlayerPrefs.SetInt ("CurrentVehicle", buss);
		sm.PlaySound (0);
		vehiclenum = buss;
		RequiresCoinsText.text = (vehiclesPrice [buss].ToString ());


		if (GameContants.UnlockedVehiclesStatus[buss] == true) {
			playButton.gameObject.SetActive (true);
			UserCurrentVehicle = buss;
			RequireCoinsButton.gameObject.SetActive (false);
		} else {
			playButton.gameObject.SetActive (false);
			RequireCoinsButton.gameObject.SetActive (true);
		}


		// Shows only the chosen index and hides all others, so buss must be a valid index into
		// both VehicleArray and vehiclesPrice.
		for (int i = 0; i < VehicleArray.Length; i++) {
			if (i == buss) {
				VehicleArray[i].gameObject.SetActive (true);
				CurrentVehicle = VehicleArray [i].gameObject;
			} else {
				VehicleArray[i].gameObject.SetActive (false);
			}
		}
	}

	public GameObject CurrentVehicle;
	public void ChangeCurrentVehicleColour(int colourindex)
	{
		// SetColorInGameplay reads this same Colour key on Awake to pick the gameplay body
		// material.
		PlayerPrefs.SetInt ("Colour", colourindex);
		if (colourindex == 0) {
			
		}


		// The preview takes the first child's MeshRenderer and turns its first material blue
		// whatever colourindex is; only the saved index affects gameplay.
		Material[] Bodymaterials = CurrentVehicle.transform.GetChild (0).gameObject.GetComponent<MeshRenderer> ().materials;
		for (int j = 0; j < Bodymaterials.Length; j++) {
			
		}
		Bodymaterials [0].color = Color.blue;
	}
}
