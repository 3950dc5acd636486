/*
 * Runs the front-end menus. Start loads saved progress from PlayerPrefs into the static
 * GameContants once per run, shows a loading image for three seconds and sets the starting view.
 * Button handlers then lead the player through mode choice, weather choice and level choice to
 * vehicle choice, and finally load the Loading scene (career) or the VehicleSelection scene (free
 * mode). The chosen mode and weather travel through PlayerPrefs keys, while level, vehicle, coins
 * and unlock flags live in GameContants. BackKeyPressed, reached from Escape and the exit button,
 * closes whichever panel is open, checking the panels in a fixed order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenus : MonoBehaviour {



	public GameObject mainMenu;
	public GameObject levelSelectionMenu;
	public GameObject vehicleSelectionMenu;
	public GameObject settingMenu;

	public GameObject commonBG;
	public GameObject loadingImage;

	public GameObject levels;
	public GameObject vehicleLock;

	public Sprite[] vehiclesSprites;
	public string[] vehiclesNames;
	public Sprite[] levelSprites;
	public Sprite[] levelImageSprites;

	public Image vehicleImage;
	public Text vehicleName;
	public Text cointInHandTxt;
	public Text coinsRequiredForBuyVehicle;
	public GameObject SecondEnv;

	public GameObject musicBTN;
	public GameObject soundBTN;

	public GameObject steeringBTN;
	public GameObject accelerationBTN;
	public GameObject rightLeftBTN;
	public Sprite[] soundOfOnSprites,musicOfOnSprites;
	public GameObject WheatherSetting;
	public GameObject freeMode;
	public GameObject careerMode;
	public GameObject EnviornmentSelectionBG;
	public GameObject Removeads;

	public AdsCallingManager AdsManager;

	public GameObject CoinsImageOnOff;
	/// <summary>
	/// Either 0 or 1 and flipped by CoinsPurchase; it tracks whether the coin-purchase image is
	/// showing.
	/// </summary>
	private int Count;

	/// <summary>
	/// Starts true, but Start calls SwitchMenuMode once, so the menu opens with this false (the 3D
	/// view).
	/// </summary>
	bool is2DMenu = true;
	public jsonParsing Json;
	// Use this for initialization
	void Start () {
		// The coroutine runs up to its first yield right away, so the loading image shows at once.
		// Json is assigned on the next line, long before the three-second wait ends and showIcons
		// is called.
		StartCoroutine (LoadingScreen ());
		Json = FindObjectOfType<jsonParsing> ();

		mainMenu.SetActive (true);
		CoinsImageOnOff.gameObject.SetActive (false);

		AdsManager = FindObjectOfType<AdsCallingManager> ();
		// Pref keys are built by concatenating the enum name. For example COINS_IN_HAND gives the
		// key "COINS_IN_HAND", and UNLOCK_VEHICLE with index 3 gives "UNLOCK_VEHICLE3".
		PlayGamesScript.AddScoreToLeaderboard (GPGSIds.leaderboard_topscorer, PlayerPrefs.GetInt (""+GameContants.PlayPrefNames.COINS_IN_HAND));




		// The static flag means saved values are read into GameContants only on the first menu
		// load of a run. Later visits keep whatever the game changed in memory.
		if (!GameContants.isPrefInitialized) {
			GameContants.isPrefInitialized = true;
			GameContants.UnlockedLevel = PlayerPrefs.GetInt (""+GameContants.PlayPrefNames.UNLOCK_LEVEL, 0);
			// The loop starts at 1, so vehicle 0's unlock flag is never read from prefs and keeps
			// its value from GameContants.
			for (int i = 1; i < GameContants.Total_Vehicles; i++) {
				GameContants.UnlockedVehiclesStatus [i] = PlayerPrefs.GetInt (""+GameContants.PlayPrefNames.UNLOCK_VEHICLE + i, 0) == 0 ? false : true;
			}
			Debug.Log ("CL:"+GameContants.UnlockedLevel);
			GameContants.coinsInHand = PlayerPrefs.GetInt (""+GameContants.PlayPrefNames.COINS_IN_HAND, 0);
			PlayerPrefs.Save ();
		}
		cointInHandTxt.text = ""+GameContants.coinsInHand;
		// The level picker opens on the highest unlocked level, and its preview sprite is set to
		// match.
		GameContants.currentLevel = GameContants.UnlockedLevel;
		GameContants.currentVehicle = PlayerPrefs.GetInt ("CurrentVehicle", 0);
		levels.transform.GetChild (1).GetComponent<Image> ().sprite = levelSprites [GameContants.currentLevel];

		SoundManager.Instance.PlayMusic (0);

		transform.GetChild (0).gameObject.SetActive (true);

		SwitchMenuMode ();
	}
	IEnumerator LoadingScreen()
	{
		loadingImage.SetActive (true);
		yield return new WaitForSeconds (3f);
		Json.showIcons ();
		loadingImage.SetActive (false);
	}

	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			BackKeyPressed ();
		}
	}

	public void PlayGame()
	{
		SoundManager.Instance.PlaySound (0);
		mainMenu.SetActive (false);
		// Only the mode panels are shown here; no mode is stored until CarrierMode or FreeMode
		// runs.
		ModeSelection ();
		Json.HideIcons ();
	}
	public void ModeSelection()
	{
		SecondEnv.gameObject.SetActive (true);
		EnviornmentSelectionBG.gameObject.SetActive (true);
		careerMode.SetActive (true);
		freeMode.SetActive (true);
	}
	public void CarrierMode()
	{
		// Mode 0 is read back in WeatherSet to send the player to level selection instead of
		// loading a scene.
		PlayerPrefs.SetInt ("Mode", 0);
		WheatherSetting.gameObject.SetActive (true);
		EnviornmentSelectionBG.gameObject.SetActive (false);
		SecondEnv.gameObject.SetActive (true);
	}
	public void FreeMode()
	{
		SecondEnv.gameObject.SetActive (true);
		EnviornmentSelectionBG.gameObject.SetActive (false);
		PlayerPrefs.SetInt ("Mode", 1);
		WheatherSetting.gameObject.SetActive (true);
	}
	public void NextLevel()
	{
		SoundManager.Instance.PlaySound (0);
		// Wraps forward, so with Total_Levels 10 the index steps from 9 back to 0.
		if (GameContants.currentLevel + 1 < GameContants.Total_Levels)
			GameContants.currentLevel++;
		else
			GameContants.currentLevel = 0;

		showLevel ();
	}
	public void PrevLevel()
	{
		SoundManager.Instance.PlaySound (0);
		// Wraps backward to a fixed 9, not to Total_Levels - 1.
		if (GameContants.currentLevel - 1 < 0)
			GameContants.currentLevel = 9;
		else
			GameContants.currentLevel--;
		
		showLevel ();
		
	}

	public void SelectLevel()
	{
		SoundManager.Instance.PlaySound (0);
		// Locked levels can be browsed but not chosen; the call does nothing for them.
		if (GameContants.currentLevel > GameContants.UnlockedLevel) {
			return;
		}
		// The lock overlay reflects the vehicle remembered in GameContants.currentVehicle when the
		// vehicle panel opens.
		if (!GameContants.UnlockedVehiclesStatus [GameContants.currentVehicle])
			vehicleLock.SetActive (true);
		else
			vehicleLock.SetActive (false);

		vehicleSelectionMenu.SetActive (true);
		levelSelectionMenu.SetActive (false);

	}
	/// <summary>
	/// Child 0 of levels gets the large level image, child 1 the level sprite, and child 2 is the
	/// lock overlay, shown only for levels above UnlockedLevel.
	/// </summary>
	void showLevel()
	{
		SoundManager.Instance.PlaySound (0);
		levels.transform.GetChild (2).gameObject.SetActive (false);
		if (GameContants.currentLevel > GameContants.UnlockedLevel) {
			levels.transform.GetChild (2).gameObject.SetActive (true);
		}
		levels.transform.GetChild (0).GetComponent<Image> ().sprite = levelImageSprites [GameContants.currentLevel];
		levels.transform.GetChild (1).GetComponent<Image>().sprite = levelSprites [GameContants.currentLevel];

	}

	public void SelectVehicle()
	{
		SoundManager.Instance.PlaySound (0);
		// An unlocked vehicle starts play: GamePlay is recorded as the target scene and the
		// Loading scene is opened.
		if (GameContants.UnlockedVehiclesStatus[GameContants.currentVehicle]) {//if vehicle unlocked
			GameContants.currentScene = (int)GameContants.SceneNames.GamePlay;
			SceneManager.LoadScene ((int)GameContants.SceneNames.Loading);
		} else {
			// Commas are stripped before parsing, so a price of "1,500" becomes 1500. With fewer
			// coins than that, the press does nothing.
			int price = int.Parse (GameContants.vehiclePrices [GameContants.currentVehicle].Replace (",", ""));
			if (price <= GameContants.coinsInHand) {
				// The coin total and the unlock flag are saved at once.
				GameContants.coinsInHand -= price;
				PlayerPrefs.SetInt (""+GameContants.PlayPrefNames.COINS_IN_HAND, GameContants.coinsInHand);
				PlayerPrefs.SetInt (""+GameContants.PlayPrefNames.UNLOCK_VEHICLE + GameContants.currentVehicle, 1);
				PlayerPrefs.Save ();
				GameContants.UnlockedVehiclesStatus [GameContants.currentVehicle] = true;
				// A purchase only unlocks the vehicle; the player must press again to start play.
				coinsRequiredForBuyVehicle.text = GameContants.coinsInHand+"";

				vehicleLock.SetActive (false);
				coinsRequiredForBuyVehicle.transform.parent.gameObject.SetActive (false);
			} 
		}
			

	}
	public void MoreGames()
	{
		SoundManager.Instance.PlaySound (0);
		Application.OpenURL (GameContants.MoreGames);
	}
	public void RateUs()
	{
		SoundManager.Instance.PlaySound (0);
		Application.OpenURL ("market://details?id=" + Application.identifier);
	}

	public void ExistGame()
	{
		SoundManager.Instance.PlaySound (0);
		BackKeyPressed ();
	}

	/// <summary>
	/// Order matters because several panels can be active at once. In career mode SecondEnv stays
	/// active under level selection, so levelSelectionMenu is checked before SecondEnv. Pressing
	/// back on the main menu quits.
	/// </summary>
	public void BackKeyPressed()
	{
		SoundManager.Instance.PlaySound (0);
		if (settingMenu.activeSelf) {
			settingMenu.SetActive (false);
		} else if (mainMenu.activeSelf) {
			Application.Quit ();
		} else if (levelSelectionMenu.activeSelf) {
			mainMenu.SetActive (true);
			Json.showIcons ();
			SecondEnv.SetActive (false);
			
			levelSelectionMenu.SetActive (false);
		} else if (vehicleSelectionMenu.activeSelf) {
			levelSelectionMenu.SetActive (true);
			vehicleSelectionMenu.SetActive (false);
		} else if (SecondEnv.activeSelf) {
			mainMenu.SetActive (true);
			Json.showIcons ();
			SecondEnv.SetActive (false);
			EnviornmentSelectionBG.gameObject.SetActive (true);
			WheatherSetting.gameObject.SetActive (false);
		}
	}
	public void MusicOnOffBTN(bool isToggleRequrired)
	{
		SoundManager.Instance.PlaySound (0);
		// The toggle result picks the sprite. Passing false gives -1, and the sprite then comes
		// from the current state (1 on, 0 off).
		int value = isToggleRequrired ? SoundManager.Instance.ToggleMusicVolum () : -1;
		if (value >= 0)
			musicBTN.GetComponent<Image> ().sprite = musicOfOnSprites [value];
		else
			musicBTN.GetComponent<Image> ().sprite = musicOfOnSprites [SoundManager.Instance.isMusicOnOff ()?1:0];

	}
	public void SoundOnOffBTN(bool isToggleRequrired)
	{
		SoundManager.Instance.PlaySound (0);
		// Same scheme as MusicOnOffBTN, using the sound sprites and sound state.
		int value = isToggleRequrired ? SoundManager.Instance.ToggleSoundVolum() : -1;
		if (value >= 0)
			soundBTN.GetComponent<Image> ().sprite = soundOfOnSprites [value];
		else
			soundBTN.GetComponent<Image> ().sprite = soundOfOnSprites [SoundManager.Instance.isSoundOnOff ()?1:0];

	}

	public void ChangeVehicleControls(int controlID)
	{
		SoundManager.Instance.PlaySound (0);
		// Each id turns off the first child Image of its own button and turns on the other two: 0
		// is the steering button, 1 the acceleration button and 2 the left-right button. Any other
		// id is stored but changes nothing else.
		GameContants.vehicleControls = controlID;

		switch (controlID) {
		case 0:
			RCC_Settings.Instance.useSteeringWheelForSteering = true;
			RCC_Settings.instance.useAccelerometerForSteering = false;
			steeringBTN.transform.GetChild (0).GetComponent<Image> ().enabled = false;
			accelerationBTN.transform.GetChild (0).GetComponent<Image> ().enabled = true;
			rightLeftBTN.transform.GetChild (0).GetComponent<Image> ().enabled = true;
			break;
		case 1:
			RCC_Settings.instance.useAccelerometerForSteering = true;
			RCC_Settings.Instance.useSteeringWheelForSteering = false;
			steeringBTN.transform.GetChild (0).GetComponent<Image> ().enabled = true;
			accelerationBTN.transform.GetChild (0).GetComponent<Image> ().enabled = false;
			rightLeftBTN.transform.GetChild (0).GetComponent<Image> ().enabled = true;
			break;
		case 2:
			RCC_Settings.instance.useAccelerometerForSteering = false;
			RCC_Settings.Instance.useSteeringWheelForSteering = false;
			steeringBTN.transform.GetChild (0).GetComponent<Image> ().enabled = true;
			accelerationBTN.transform.GetChild (0).GetComponent<Image> ().enabled = true;
			rightLeftBTN.transform.GetChild (0).GetComponent<Image> ().enabled = false;
			break;
		}
	}

	public void showSettingMenu()
	{
		SoundManager.Instance.PlaySound (0);
		settingMenu.SetActive (true);
	}
	public void closeSettingMenu()
	{
		SoundManager.Instance.PlaySound (0);
		settingMenu.SetActive (false);
	}

	public void SwitchMenuMode()
	{
		SoundManager.Instance.PlaySound (0);
		// Flips the view each call. In 2D the shared background and the main menu Image show and
		// the main camera's Animator stops; in 3D the reverse holds.
		is2DMenu = !is2DMenu;
		commonBG.SetActive (is2DMenu);
		mainMenu.GetComponent<Image> ().enabled = is2DMenu;
		Camera.main.GetComponent<Animator> ().enabled = !is2DMenu;

	}
	public void WeatherSet(int num)
	{
		PlayerPrefs.SetInt ("Weather", num);
		WheatherSetting.gameObject.SetActive (false);
		// An unset Mode reads as 0, so career flow is the default.
		if (PlayerPrefs.GetInt ("Mode") == 0) {
			levelSelectionMenu.gameObject.SetActive (true);
		}
		else {
			SceneManager.LoadScene ("VehicleSelection");	
		}
	}

	public void RemoveAds()
	{
		AdsManager.Purchase_RemoveAds ();
		// The flag is read straight after the purchase call, so the button hides only if RemoveAds
		// is already 1 at that point.
		if (PlayerPrefs.GetInt ("RemoveAds") == 1) {
			Removeads.gameObject.SetActive (false);
		} else {
			Removeads.gameObject.SetActive (true);
		}

	}
	public void CoinsPurchase()
	{
		Debug.Log ("CountValue" + Count);
		if (Count == 0) {
			CoinsImageOnOff.gameObject.SetActive (true);
			Count++;
		} else if (Count == 1) {
			CoinsImageOnOff.gameObject.SetActive (false);
			Count--;
		}
	}
	public void BuyCoins50 ()
	{
		AdsManager.Purchase_50Coins ();
	}
	public void BuyCoins100()
	{
		AdsManager.Purchase_100Coins ();
	}
	public void BuyCoins150()
	{
		AdsManager.Purchase_150Coins ();
	}
	public void BuyCoins200()
	{
		AdsManager.Purchase_200Coins ();
	}
	
	public void BuyCoins250()
	{
		AdsManager.Purchase_250Coins ();
	}
}
