/*
 * Keeps one persistent instance that plays music on one AudioSource and short sounds on another,
 * with on/off toggles for each. Awake makes the first instance the shared soundManager and
 * destroys later copies, and Start resets both volumes to 1 and starts the main menu music.
 * PlaySound maps an id to a clip and plays it through a coroutine; the fail and complete sounds
 * mute the music first, and only PlayMusic unmutes it. Each toggle flips its volume between 0 and
 * 1 and keeps the matching on flag in step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public static SoundManager soundManager;
	public AudioClip mainMenuMusic , gamePlayMusic;
	public AudioClip buttonSound, levelCompleteSound, levelFailSound, doorOpenSound, doorCloseSound, hornSound;
	public AudioSource musicAudioSource;
	public AudioSource soundAudioSource;
	private float musicVol, soundVol;
	private bool isMusicON;
	private bool isSoundON;
	SoundManager(){}
	public static SoundManager Instance
	{
		get
		{
			return soundManager;
		}
	}
	// Use this for initialization
	void Awake () {
		// The first instance to wake becomes the shared one; any later copy destroys its own
		// GameObject.
		if(soundManager == null)
		{
			soundManager = this;
		}
		else if(soundManager != this)
		{
			Destroy(gameObject);
		}
		DontDestroyOnLoad(gameObject);
	}
	
	void Start () {
		musicVol = 1;
		soundVol = 1;

		isMusicON = true;
		isSoundON = true;

		PlayMusic(0);
	}
	public void PlayMusic(int musicID)
	{
		// Ids other than 0 and 1 leave the clip and volume unchanged, yet Play still runs on
		// whatever clip is already set.
		switch(musicID)
		{
			case 0:
			musicAudioSource.clip = mainMenuMusic;
			musicAudioSource.mute = false;
			musicAudioSource.volume = musicVol;
			break;
			case 1:
			musicAudioSource.clip = gamePlayMusic;
			musicAudioSource.mute = false;
			musicAudioSource.volume = musicVol;
			break;
		}
		musicAudioSource.Play();
	}
	public void PlaySound(int soundID)
	{
		switch(soundID)
		{
			// button sound
			case 0: 
			StartCoroutine(PlaySoundWithDelay(buttonSound, 0.0f, 1.0f,soundVol));
			break;

			case 1: // level Fail sound
			// Music stays muted after this until PlayMusic is called again.
			musicAudioSource.mute = true;

			StartCoroutine(PlaySoundWithDelay(levelFailSound, 0.0f, 1.0f,soundVol));
			break;

			case 2: // level complete sound
			musicAudioSource.mute = true;

			StartCoroutine(PlaySoundWithDelay(levelCompleteSound, 0.0f, 1.0f,soundVol));
			break;

                       
			case 3:
			StartCoroutine(PlaySoundWithDelay(doorOpenSound, 0.0f, 1.0f,soundVol));
			break;

			case 4:
			StartCoroutine(PlaySoundWithDelay(doorCloseSound, 0.0f, 1.0f,soundVol));
			break;

			case 5:
			StartCoroutine(PlaySoundWithDelay(hornSound, 0.0f, 1.0f,soundVol));
			break;
		}
	}
	/// <summary>
	/// All sounds share soundAudioSource, so a new sound replaces one that is still playing. The
	/// volume is passed by value when the sound is requested, so a toggle during the delay does not
	/// change it.
	/// </summary>
	IEnumerator PlaySoundWithDelay(AudioClip pAudioClip, float delay, float pitch,float vol)
	{
		yield return new WaitForSeconds(delay);

		soundAudioSource.clip = pAudioClip;
		soundAudioSource.pitch = pitch;
		soundAudioSource.volume = vol;

		soundAudioSource.Play();
	}
	public int ToggleMusicVolum()// to toggle the music and ON and OFF
	{
		// Any positive volume counts as on. The method returns 0 after turning music off and 1
		// after turning it on.
		if(musicVol > 0)
		{
			musicVol = 0;
			isMusicON = false;
			musicAudioSource.volume = musicVol;

			return (int)musicVol;
		}
		else
		{
			musicVol = 1;
			isMusicON = true; 
			musicAudioSource.volume = musicVol;

			return 1;
		}
	}
	public int ToggleSoundVolum()
	{
		if(soundVol > 0)
		{
			soundVol = 0;
			isSoundON = false;

		}
		else
		{
			soundVol = 1;
			isSoundON = true;
		}
		// Unlike the music toggle, the volume is applied after either branch; the return value is
		// 0 or 1.
		soundAudioSource.volume = soundVol;
		return (int)soundVol;
	}

	public bool isSoundOnOff()
	{
		return isSoundON;
	}

	public bool isMusicOnOff()
	{
		return isMusicON;
	}
}
