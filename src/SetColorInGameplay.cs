/*
 * Sets the car body material from the saved Colour preference on Awake, and exposes public methods
 * that switch to fixed material slots.
 */
using UnityEngine;

public class SetColorInGameplay : MonoBehaviour {

	public Material[] bodycarcolor;
	public Renderer carRenderer;

	void Awake ()
	{
		// GetInt returns 0 when the key is missing, so slot 0 is the default; the saved index must
		// lie within bodycarcolor.
		int index = PlayerPrefs.GetInt ("Colour");
		SetColorIn (index); 
	}

	void Start()
	{

	}

	void Update()
	{
		
	}

	void SetColorIn(int index)
	{
		carRenderer.material = bodycarcolor[index];
	}
	/// <summary>
	/// These methods set slots 0 to 4, so all of them work only when there are five or more
	/// materials.
	/// </summary>
	public void bluecolor()
	{
		carRenderer.material = bodycarcolor [0];
	}
	public void greencolor()
	{
		carRenderer.material = bodycarcolor [1];
	}

	public void redcolor()
	{
		carRenderer.material = bodycarcolor [2];
	}
	public void silvercolor()
	{
		carRenderer.material = bodycarcolor [3];
	}
	public void yellow()
	{
		carRenderer.material = bodycarcolor [4];
	}
}
