using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.Advertisements;

/// <summary>
/// Holds song objects set in the inspector and has no behaviour of its own.
/// </summary>
public class Songs_on : MonoBehaviour {
	public GameObject[] Songs;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
