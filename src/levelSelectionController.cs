/*
 * Runs the level-select menu. Each level button's child 0 is hidden for unlocked levels, up to
 * GameContants.UnlockedLevel, or for all levels when the BuyAllLevels pref is 1. Choosing an
 * unlocked level sets GameContants.currentLevel, shows the loading image and opens
 * VehicleSelection four seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class levelSelectionController : MonoBehaviour {
	public GameObject[] LevelsArray;
	public GameObject MainMenu;
	public GameObject VehicleSelection;
	public GameObject levelSelection;
	public GameObject EnvironmentSelection;
	public GameObject LoadingImg;
	int levelUnlockIndex;
	int Usercoins;
	public SoundManager sm;

	public GameObject UnlockButton;

	public static int addNum = 0;

	public AdsCallingManager AdsManager;
	// Use this for initialization
	void Start () {
		AdsManager = FindObjectOfType<AdsCallingManager>();

		initLevels();

		AfterPurchase();
	}
	
	// Update is called once per frame
	void Update () {

    }

    void initLevels(){

		levelUnlockIndex = GameContants.UnlockedLevel;
		for(int i = 0 ; i < LevelsArray.Length ; i ++){
			// Child 0 is hidden on every unlocked level. With UnlockedLevel 3, that is levels 0 to
			// 3.
			if(i <= GameContants.UnlockedLevel){
				LevelsArray[i].transform.GetChild(0).gameObject.SetActive(false);
			}
		}
		}

	public void BuyAllLevelsButton()
	{
		AdsManager.Buy_All_Levels();
		// AfterPurchase unlocks the buttons only if the BuyAllLevels pref already reads 1 when it
		// runs.
		AfterPurchase();
	}

	public void AfterPurchase()
	{	
		if (PlayerPrefs.GetInt("BuyAllLevels") == 1)

		{
			UnlockButton.gameObject.SetActive(false);
			// Setting the index to the array length makes every button meet the check below.
			levelUnlockIndex = LevelsArray.Length;
			
			for (int i = 0; i < LevelsArray.Length; i++)
			{
				if (i < levelUnlockIndex)
				{
					LevelsArray[i].transform.GetChild(0).gameObject.SetActive(false);
				}
			}
		}
	}

	public void LevelSelected(int index){
		if (PlayerPrefs.GetInt("BuyAllLevels") == 1)
		{
			// Raises UnlockedLevel to the button count so that any index passes the check below.
			GameContants.UnlockedLevel = LevelsArray.Length;
		}
		// An index above UnlockedLevel is ignored, and the menu stays as it is.
		if(index <= GameContants.UnlockedLevel){
			GameContants.currentLevel = index;
			levelSelection.gameObject.SetActive (false);
			LoadingImg.SetActive (true);
			// Invoked by method name, so renaming Loading would stop the delayed scene load.
			Invoke("Loading",4);
		}
	}
	void Loading(){
		Application.LoadLevel ("VehicleSelection");
		LoadingImg.SetActive (true);
		EnvironmentSelection.gameObject.SetActive (false);
	}

	public void GoToLevelPlay()
	{
		// Loads Gameplay directly rather than through the Loading scene, but also records it as
		// the current scene.
		GameContants.currentScene = (int)GameContants.SceneNames.GamePlay;
		SceneManager.LoadScene ("Gameplay");
		
	}
	public void BackToMAin()
    {
		
		gameObject.SetActive(false);
		MainMenu.gameObject.SetActive(true);


    }
		
}
