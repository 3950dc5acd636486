/*
 * Loads the scene stored in GameContants.currentScene in the background and animates a row of dots
 * in mStart until loading finishes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {

	public Text mStart;

	private int count;
	private WaitForSeconds delay = new WaitForSeconds(.01f);

	// Use this for initialization
	void Start () {
	
		mStart.text = "";
		StartCoroutine(LevelCoroutine (GameContants.currentScene));
	}


	IEnumerator LevelCoroutine (int levelName){
		AsyncOperation async = SceneManager.LoadSceneAsync (levelName);
		async.allowSceneActivation = true;
		while(!async.isDone){

			count++;
			// Shows one dot, then two, then clears back to one, and repeats. Each step waits the
			// 0.01 s delay plus one frame.
			if(count >= 3){
				count= 1;
				mStart.text = "";
				yield return delay;
			}
			mStart.text = mStart.text + " . ";
			yield return delay;
			yield return null;

		}


	}

}
