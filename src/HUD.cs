/*
 * Runs the in-level HUD: the countdown timer, the dialog panels, the music and sound toggles, the
 * steering scheme, the door and engine buttons, and moving on to the next level. Most state is
 * shared through the static GameContants fields (currentGameState, currentLevel, UnlockedLevel,
 * currentScene) and PlayerPrefs. Every show…WithDelay method sets the state to Paused first, which
 * stops the timer in Update. It then starts a coroutine that, after the delay, turns on
 * dialogPanel and calls the matching show method. That method hides the other dialogs and shows
 * its own. Restart and next level both go through the Loading scene, which then loads whatever
 * GameContants.currentScene holds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System;
                                              

public class HUD : MonoBehaviour {	
	public enum Dialogs {Objective,Paused, Failed, Complete, RateUs};
	
	/// <summary>
	/// Can be left empty in the scene; Start then fills it two seconds later from levelLoader's
	/// chosen vehicle.
	/// </summary>
	public RCC_CarControllerV3 currentVehicle;
	public Dialogs currentDialog;
	public GameObject dialogPanel;
	public GameObject levelCompleteDialog;
	public GameObject levelFailedDialog;
	public GameObject levelPausedDialog;
	public GameObject levelObjectiveDialog;
	public GameObject rateUSDialog;
	public Text objectiveTxt;
	public Text rateUsTxt;
	public Text TimerText;
	public GameObject pauseBTN;
	public GameObject startEngineBTN;

	public GameObject doorOpenBTN;
	public GameObject doorCloseBTN;
    public GameObject vehicleControlsPanel;
	public GameObject parkingCam;

	public GameObject musicBTN;
	public GameObject music2BTN;
	public GameObject soundBTn;
	public GameObject sound2BTN;
	public GameObject steeringBTN;
	public GameObject accelerationBTN;
	public GameObject rightLeftBTN;
	public Image parkingSprite;
	public Sprite[] musicOfOnSprites;
	public Sprite[] soundOfOnSprites;
	public Text TotalNumberOfPassengersText;
	public Text ReachNumberOfPassengersText;
	public Text currentCoinsInHands;
	private bool WaitingFlag=true;
	public int currentlevelindex;
    public GameObject Rain;
    public GameObject Fogg;
    public LevelLoader levelLoader;


    public GameObject CloseAnim;
    public GameObject AnimButton;
    public GameObject joyStick;

    /// <summary>
    /// Seconds left in the level; Start overwrites this with the level's entry in
    /// GameContants.LevelTimeArray.
    /// </summary>
    float currentTimeRemaning=2;

   public Material nightSkybox;
    public Material dayLightSkybox;
    Color lightt;

    public GameObject BussLightButton;

    public AdsCallingManager AdsManager;

    public GameObject MapOnOff;
    //Ads CallingScript
    static int AdsCount = 0;       

    void Start () 
	{
        Application.targetFrameRate = 300;
       
        RenderSettings.fog = false;

        // Turns the map on two seconds after the level starts.
        Invoke("Map",2f);
        AdsManager = FindObjectOfType<AdsCallingManager>();

            if (currentVehicle == null)
        {
          // LevelLoader picks the vehicle in its Awake, so two seconds later its currentVehicle is
          // ready to read.
          Invoke("wait",2f);
        }

		SoundManager.Instance.PlayMusic (1);

		// Passing false to the two toggles below only syncs the button sprites with the stored
		// state. Each of these three calls also plays sound 0.
		ChangeVehicleControls(GameContants.vehicleControls);
		MusicOnOffBTN(false);
		SoundOnOffBTN(false);

		currentTimeRemaning = GameContants.LevelTimeArray [GameContants.currentLevel];
		int numberOfCoins = PlayerPrefs.GetInt (""+GameContants.PlayPrefNames.COINS_IN_HAND,GameContants.coinsInHand);
		currentCoinsInHands.text = numberOfCoins.ToString();

		TotalNumberOfPassengersText.text = "/"+GameContants.numberOfPassengers[GameContants.currentLevel].ToString();
		ReachNumberOfPassengersText.text = 0+"";
		GameContants.currentGameState = GameContants.GameStates.Started;

        // Weather 0 matches this block and none of the else-if chain below. Weather 1 turns fog on
        // with gray ambient light. Weather 2 turns on rain. Weather 3 only swaps in the night
        // skybox. Any other value leaves fog off and the skybox as set in the scene.
        if (PlayerPrefs.GetInt("Weather") == 0)
        {
            RenderSettings.skybox = dayLightSkybox;

            RenderSettings.ambientLight = Color.white;

            BussLightButton.gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Weather") == 1)
        {
            RenderSettings.fog = true;
            RenderSettings.skybox = dayLightSkybox;
            RenderSettings.ambientLight = Color.gray;
            
        }
        else if (PlayerPrefs.GetInt("Weather") == 2)
        {
            Rain.gameObject.SetActive(true);
           RenderSettings.skybox = dayLightSkybox;
            RenderSettings.ambientLight = Color.white;
            BussLightButton.gameObject.SetActive(false);

        }
        else if (PlayerPrefs.GetInt("Weather") == 3)
        {
            RenderSettings.skybox = nightSkybox;
        }
    }

    void wait()
    {
        currentVehicle = levelLoader.currentVehicle.GetComponent<RCC_CarControllerV3>();
    }
    void Map()
    {
        MapOnOff.gameObject.SetActive(true);
        
        MapOnOff.GetComponent<MapCanvasController>().enabled = true;

    }
    void Update () 
		{
		// The timer only counts down while the game is Started, so any open dialog freezes it.
		if (GameContants.currentGameState == GameContants.GameStates.Started) 
		{
			// Mode 1 has no time limit, and its timer text is never updated.
			if(PlayerPrefs.GetInt("Mode") != 1){

			currentTimeRemaning -= Time.deltaTime;
			if (currentTimeRemaning <= 0.0f) 
			{
				// That call sets the state to Paused, so later frames skip this block and the
				// failed dialog is queued only once.
				showLevelFailedDialogWithDelay(0.5f);
				return;
			}
			// Minutes are whole minutes and seconds keep one decimal without zero padding: 125.37
			// seconds shows as 2:5.4.
			String mintues =((int)(currentTimeRemaning/60)).ToString() ;
			String seconds = (currentTimeRemaning%60).ToString("f1");
			TimerText.text = mintues+":"+seconds+"";
			}
		}
	}

	//show Objective DIALOG
	public void showLevelObjectiveDialogWithDelay(float delay)
	{
		GameContants.currentGameState = GameContants.GameStates.Paused;
		StartCoroutine (showDialogWithDelay (delay, Dialogs.Objective));
	}




	//show pause DIALOG
	public void showLevelPausedDialogWithDelay(float delay)
	{
		GameContants.currentGameState = GameContants.GameStates.Paused;
		StartCoroutine (showDialogWithDelay (delay, Dialogs.Paused));
	}
	//show failed DIALOG
	public void showLevelFailedDialogWithDelay(float delay)
	{
		GameContants.currentGameState = GameContants.GameStates.Paused;
        StartCoroutine (showDialogWithDelay (delay, Dialogs.Failed));		
	}
	//show complete DIALOG
	public void showLevelCompleteDialogWithDelay(float delay)
	{
		GameContants.currentGameState = GameContants.GameStates.Paused;

        StartCoroutine (showDialogWithDelay (delay, Dialogs.Complete));		
	}

    //show RateUs DIALOG
    public void showLevelRateUsDialogWithDelay(float delay)
    {
        GameContants.currentGameState = GameContants.GameStates.Paused;
        StartCoroutine(showDialogWithDelay(delay, Dialogs.RateUs));
    }

    IEnumerator showDialogWithDelay(float delay, Dialogs ID)
	{ 
		// The state was already set to Paused by the caller, so gameplay stops during this wait,
		// before the dialog appears.
		yield return new WaitForSeconds (delay);

		dialogPanel.SetActive (true);
		
		switch (ID) 
		{
		case Dialogs.Objective:
			showLevelObjectiveDialog();
			break;
		case Dialogs.Paused:
			showLevelPausedDialog();
			break;	
		case Dialogs.Failed:
			showLevelFailedDialog();
			break;
		case Dialogs.Complete:
			showLevelCompleteDialog();
			break;
            case Dialogs.RateUs:
                showLevelRateUsDialog();
                break;
            default:
			break;
		} 
	}

	//show show Objective DIALOG
		

		public void showLevelObjectiveDialog(){
		levelFailedDialog.SetActive (false);
		levelCompleteDialog.SetActive (false);
		levelPausedDialog.SetActive (false);
        rateUSDialog.SetActive(false);

        // Text is looked up by GameContants.currentLevel, so that index must be valid for
        // objectivesText.
        objectiveTxt.text = GameContants.objectivesText[GameContants.currentLevel];
		levelObjectiveDialog.SetActive (true);
	}

	//show show pause DIALOG
	public void showLevelPausedDialog(){
        showAds();
		levelFailedDialog.SetActive (false);
		levelCompleteDialog.SetActive (false);
	    levelObjectiveDialog.SetActive (false);
        rateUSDialog.SetActive(false);
       
        levelPausedDialog.SetActive (true);
	}

	//show show failed DIALOG
	public void showLevelFailedDialog(){
        showAds();
        levelPausedDialog.SetActive (false);
		levelCompleteDialog.SetActive (false);
		levelObjectiveDialog.SetActive (false);
        rateUSDialog.SetActive(false);

        levelFailedDialog.SetActive (true);
	}


	//show show complete DIALOG
	public void showLevelCompleteDialog(){

        showAds();

        levelPausedDialog.SetActive (false);
		levelFailedDialog.SetActive (false);
        levelObjectiveDialog.SetActive (false);
        rateUSDialog.SetActive(false);

        // Unlocks one more level only when the player beats the highest unlocked level. With
        // currentLevel 3 and UnlockedLevel 3, UnlockedLevel becomes 4 and is saved. Replaying
        // level 2 changes nothing. Level 9 never raises it.
        if (GameContants.currentLevel >= GameContants.UnlockedLevel && GameContants.currentLevel < 9) {
			GameContants.UnlockedLevel ++;
			PlayerPrefs.SetInt (""+GameContants.PlayPrefNames.UNLOCK_LEVEL, GameContants.UnlockedLevel);
			PlayerPrefs.Save();
		}

        levelCompleteDialog.SetActive (true);
        // On level 0 the rate-us dialog opens as well, on top of the complete dialog.
        if (GameContants.currentLevel == 0)
        {
            showLevelRateUsDialog();
        }
	}
    public void showLevelRateUsDialog()
    {
        rateUsTxt.text = GameContants.rateUsText;

     rateUSDialog.SetActive(true);
      
       
    }

    /// <summary>
    /// Hides all five dialogs and the backing panel and sets the state back to Started, so the
    /// timer in Update runs again.
    /// </summary>
    public void gameResumed(){
		SoundManager.Instance.PlaySound (0);
		GameContants.currentGameState = GameContants.GameStates.Started;
		levelPausedDialog.SetActive (false);
		levelFailedDialog.SetActive (false);
		levelObjectiveDialog.SetActive (false);
        rateUSDialog.SetActive(false);

        levelCompleteDialog.SetActive (false);
        dialogPanel.SetActive (false);
	}

	public void gameRestart(){
		SoundManager.Instance.PlaySound (0);

        showAds();
		// Goes through the Loading scene, which loads GameContants.currentScene again.
		SceneManager.LoadScene ((int)GameContants.SceneNames.Loading);
	}
	public void showHomeScreen(){
		SoundManager.Instance.PlaySound (0);
		GameContants.currentScene = (int)GameContants.SceneNames.MainMenu;
        Application.LoadLevel ("MainMenu");
	}

	public void showNextLevel(){
		SoundManager.Instance.PlaySound (0);

		// Below level 9 this moves to the next level. At level 9 it sends the Loading scene to the
		// main menu instead.
		if (GameContants.currentLevel < 9) {
			GameContants.currentLevel ++;
		} else {
			GameContants.currentScene = (int)GameContants.SceneNames.MainMenu;
			
		}
       
		SceneManager.LoadScene ((int)GameContants.SceneNames.Loading);
	}

	public void CloseCurrentDialog(GameObject currentDialog){
		SoundManager.Instance.PlaySound (0);
		currentDialog.SetActive (false);
	}
	public void RateUs(GameObject currentDialog) {
		SoundManager.Instance.PlaySound (0);
		CloseCurrentDialog(currentDialog);
		// Opens an Android market link built from this app's Application.identifier.
		Application.OpenURL("market://details?id=" + Application.identifier);
	}



	/// <summary>
	/// Shows parking progress as a fraction of the image: val 3 of maxVal 5 fills 0.6. A val of
	/// zero or less hides the image.
	/// </summary>
	public void FilledParkingSprite(float val, float maxVal){
		if (val > 0) {
			parkingSprite.gameObject.SetActive(true);
			parkingSprite.fillAmount = (val / maxVal);
		} else {
			parkingSprite.gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Stops the vehicle for boarding: a kinematic rigidbody stops physics from moving it, the
	/// handbrake is pressed on the RCC_MobileButtons on this object, the doors open, the driving
	/// controls are hidden and the vehicle's first child is turned on. DoorCloseButton undoes these
	/// steps.
	/// </summary>
	public void showDoorOpenBTN(){
		SoundManager.Instance.PlaySound (3);
		parkingSprite.gameObject.SetActive(false);
        currentVehicle.GetComponent<Rigidbody>().isKinematic = true;
        GetComponent<RCC_MobileButtons>().handBrakePressed ();
		currentVehicle.GetComponent<VehicleController>().OpenDoors();
        vehicleControlsPanel.SetActive(false);
		currentVehicle.transform.GetChild (0).gameObject.SetActive (true);
	
	}

	public void showDoorCloseBTN(){
		// Started by name, so StopCoroutine with the same string can cancel it during its wait.
		// Each call starts its own seven-second timer.
		StartCoroutine ("DoorCloseButton");
	}

    IEnumerator DoorCloseButton()
    {
        yield return new WaitForSeconds(7.0f);
        SoundManager.Instance.PlaySound (4);
		GetComponent<RCC_MobileButtons>().handBrakeReleased ();
		currentVehicle.transform.GetChild (0).gameObject.SetActive (false);
		currentVehicle.GetComponent<VehicleController>().CloseDoors();
		vehicleControlsPanel.SetActive(true);
        currentVehicle.GetComponent<Rigidbody>().isKinematic = false;
    }

    public void StartVehicleEngine(){
		SoundManager.Instance.PlaySound (0);
		// Enabling the car controller component is what lets the vehicle be driven.
		currentVehicle.enabled = true;
		pauseBTN.SetActive (true);
		startEngineBTN.SetActive (false);
		vehicleControlsPanel.SetActive (true);
	}

	public void MusicOnOffBTN(bool isToggleRequrired){
		SoundManager.Instance.PlaySound (0);
		// With a toggle, ToggleMusicVolum's result picks the sprite index directly. Without one,
		// -1 means the sprite is read from isMusicOnOff, with index 1 for on and 0 for off.
		int onOff = isToggleRequrired? SoundManager.Instance.ToggleMusicVolum() : -1;
		if (onOff >= 0) {
			musicBTN.GetComponent<Image> ().sprite = musicOfOnSprites [onOff];
			music2BTN.GetComponent<Image> ().sprite = musicOfOnSprites [onOff];
		} else if (onOff == -1) {
			musicBTN.GetComponent<Image> ().sprite = musicOfOnSprites [SoundManager.Instance.isMusicOnOff ()?1:0];
			music2BTN.GetComponent<Image> ().sprite = musicOfOnSprites [SoundManager.Instance.isMusicOnOff ()?1:0];
		} else {
			musicBTN.GetComponent<Image> ().sprite = musicOfOnSprites [onOff];
			music2BTN.GetComponent<Image> ().sprite = musicOfOnSprites [onOff];
		}
	}
	public void SoundOnOffBTN(bool isToggleRequrired){
		SoundManager.Instance.PlaySound (0);
		int onOff = isToggleRequrired? SoundManager.Instance.ToggleSoundVolum() : -1;
		if (onOff >= 0) {
			soundBTn.GetComponent<Image>().sprite = soundOfOnSprites [onOff];
			sound2BTN.GetComponent<Image>().sprite = soundOfOnSprites [onOff];
		} else if (onOff == -1) {
			soundBTn.GetComponent<Image> ().sprite = soundOfOnSprites [SoundManager.Instance.isSoundOnOff ()?1:0];
			sound2BTN.GetComponent<Image> ().sprite = soundOfOnSprites [SoundManager.Instance.isSoundOnOff ()?1:0];
		} else {
			soundBTn.GetComponent<Image>().sprite = soundOfOnSprites [onOff];
			sound2BTN.GetComponent<Image>().sprite = soundOfOnSprites [onOff];
		}
	}
	/// <summary>
	/// The chosen scheme is stored in GameContants.vehicleControls even when it is out of range;
	/// only 0, 1 and 2 change the settings. For each scheme, the child-0 image on the button for
	/// that scheme is hidden and the other two are shown.
	/// </summary>
	public void ChangeVehicleControls(int controlID){
		SoundManager.Instance.PlaySound (0);
		GameContants.vehicleControls = controlID;
		switch (controlID) {
		case 0:
			RCC_Settings.Instance.useSteeringWheelForSteering = true;
			RCC_Settings.instance.useAccelerometerForSteering  = false;
			steeringBTN.transform.GetChild(0).GetComponent<Image>().enabled = false;
			accelerationBTN.transform.GetChild(0).GetComponent<Image>().enabled = true;
			rightLeftBTN.transform.GetChild(0).GetComponent<Image>().enabled = true;
			break;
		case 1:
            RCC_Settings.instance.useAccelerometerForSteering  = true;
			RCC_Settings.Instance.useSteeringWheelForSteering = false;
	
			steeringBTN.transform.GetChild(0).GetComponent<Image>().enabled = true;
			accelerationBTN.transform.GetChild(0).GetComponent<Image>().enabled = false;
			rightLeftBTN.transform.GetChild(0).GetComponent<Image>().enabled = true;
			break;
		case 2:
            RCC_Settings.instance.useAccelerometerForSteering = false;
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
			
			steeringBTN.transform.GetChild(0).GetComponent<Image>().enabled = true;
			accelerationBTN.transform.GetChild(0).GetComponent<Image>().enabled = true;
			rightLeftBTN.transform.GetChild(0).GetComponent<Image>().enabled = false;
			break;
		default:
		break;
		}
	}
	public void CheckLevelCompalition(int totalTargetAchieve){
		// Needs an exact match: with 5 passengers required, a count of 5 opens the complete dialog
		// after five seconds. A count of 6 does not. Each matching call starts another dialog
		// coroutine.
		if (totalTargetAchieve == GameContants.numberOfPassengers [GameContants.currentLevel]) {
			showLevelCompleteDialogWithDelay (5f);
		}
	}


    public void playHorn(int id)
    {
        SoundManager.Instance.PlaySound(id);
    }

    public void showAds()
    {
        AdsManager.showAdds();
    }

    public void CloseAnimation()
    {
        // Only Mode 0 swaps the animation button for the joystick.
        if (PlayerPrefs.GetInt("Mode") == 0)
        {
            AnimButton.gameObject.SetActive(false);
            joyStick.gameObject.SetActive(true);

        }
    }

  
}
