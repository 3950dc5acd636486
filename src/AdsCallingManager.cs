using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;

/// <summary>
/// Interstitial ads and the in-app purchases. One instance lives on across scene loads, like
/// SoundManager. A paid purchase is saved at once.
/// </summary>
public class AdsCallingManager : MonoBehaviour {
	public static AdsCallingManager adsManager;

	void Awake () {
		// The first instance stays; a copy brought by a later scene load destroys its own object.
		if (adsManager == null) {
			adsManager = this;
		} else if (adsManager != this) {
			Destroy (gameObject);
		}
		DontDestroyOnLoad (gameObject);
	}

	/// <summary>
	/// Shows an interstitial unless the ads were removed.
	/// </summary>
	public void showAdds () {
		if (PlayerPrefs.GetInt ("RemoveAds") != 1) {
			Advertisement.Show ();
		}
	}

	public void Purchase_RemoveAds () {
		if (Store.Purchase ("remove_ads")) {
			PlayerPrefs.SetInt ("RemoveAds", 1);
			PlayerPrefs.Save ();
		}
	}

	public void Purchase_50Coins () {
		PurchaseCoins (50);
	}
	public void Purchase_100Coins () {
		PurchaseCoins (100);
	}
	public void Purchase_150Coins () {
		PurchaseCoins (150);
	}
	public void Purchase_200Coins () {
		PurchaseCoins (200);
	}
	public void Purchase_250Coins () {
		PurchaseCoins (250);
	}

	public void Buy_All_Levels () {
		if (Store.Purchase ("all_levels")) {
			PlayerPrefs.SetInt ("BuyAllLevels", 1);
			PlayerPrefs.Save ();
		}
	}

	void PurchaseCoins (int coins) {
		if (Store.Purchase ("coins_" + coins)) {
			GameContants.coinsInHand += coins;
			PlayerPrefs.SetInt (""+GameContants.PlayPrefNames.COINS_IN_HAND, GameContants.coinsInHand);
			PlayerPrefs.Save ();
		}
	}
}
