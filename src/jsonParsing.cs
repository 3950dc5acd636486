using UnityEngine;

/// <summary>
/// The more-games icons of the main menu. The feed that fills them is an ad service that this
/// build does not have, so the icons keep what the scene gives them.
/// </summary>
public class jsonParsing : MonoBehaviour {
	public GameObject[] icons;

	public void showIcons () {
		foreach (GameObject icon in icons) {
			icon.SetActive (true);
		}
	}

	public void HideIcons () {
		foreach (GameObject icon in icons) {
			icon.SetActive (false);
		}
	}
}
