/*
 * Keeps one audio manager alive across scenes with two channels. The required AudioSource on this
 * object carries the background clip and overlapping one-shot effects, while inGameLoopAudioSource
 * plays one action clip at a time. Start applies the mute flag, picks the menu or game background
 * clip according to isMultipleSounds, and starts playback. Each Play method does nothing when its
 * clip is unassigned, since a missing Unity object converts to false.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundManager : Singleton<SoundManager> {
	/// <summary>
	/// Channel for action sounds; each apply, eating and sleeping method stops it before starting a
	/// new clip, so only one of these clips runs at a time.
	/// </summary>
	public AudioSource inGameLoopAudioSource;
	/// <summary>
	/// Read only in Start; later changes go through PlayMuteSound and PlayUnMuteSound, which keep
	/// it in step with the main source's mute.
	/// </summary>
	public bool isSound = true;
	/// <summary>
	/// When true, Start uses the menu background clip; otherwise it uses the game background clip.
	/// </summary>
	public bool isMultipleSounds;

	public AudioClip characterSelectionSound, DogSelectionSound, button1ClickSound, buttonClickSound;
	public AudioClip levelFailedSound, levelSuccessSound;
	public AudioClip popUpSound, iapSuccessSound, dailyBonusSound;
	public AudioClip becteriaDeath, becteriaDeath1, megnifySound, cameraSound;
	public AudioClip TableItemSound, pluckerSound, plucker1Sound, trashSound, tingSound, yaouchSound;
	public AudioClip awakingSound, happysound, happy1sound, happy2sound, disturbingSound;
	public AudioClip creamApplySound, showerApplySound, towelApplySound, soapApplySound, brushApplySound;
	public AudioClip sleepingSound, eatingSound;
	public AudioClip menuBGSound, gameBGSound, endGameBGSound;


	void Awake () {
		// Keeps this object, and with it the background music, alive through scene loads.
		DontDestroyOnLoad (gameObject);
	}

	/// <summary>
	/// Mute is decided before any clip is chosen, so a muted start stays silent even though
	/// playback begins.
	/// </summary>
	void Start () {
		if (!isSound) {
			GetComponent<AudioSource> ().mute = true;
		} else {
			GetComponent<AudioSource> ().mute = false;
		}

		if (isMultipleSounds) {
			PlayMenuBackgroundSound ();
		} else {
			PlayBackgroundSound ();
		}

		// This guard keeps an already playing source from being restarted.
		if(!GetComponent<AudioSource>().isPlaying)
		GetComponent<AudioSource> ().Play ();  
	}

	public void PlayCreamApplySound () {
		StopInGameLoop ();
		if (creamApplySound) {
			inGameLoopAudioSource.clip = creamApplySound;
			inGameLoopAudioSource.Play ();
		}
	}

	public void PlayEatingSound () {
		StopInGameLoop ();
		if (eatingSound) {
			inGameLoopAudioSource.clip = eatingSound;
			inGameLoopAudioSource.Play ();
		}
	}

	public void PlaySleepingSound () {
		StopInGameLoop ();
		if (sleepingSound) {
			inGameLoopAudioSource.clip = sleepingSound;
			inGameLoopAudioSource.Play ();
		}
	}

	public void PlayShowerApplySound () {
		StopInGameLoop ();
		if (showerApplySound) {
			inGameLoopAudioSource.clip = showerApplySound;
			inGameLoopAudioSource.Play ();
		}
	}

	public void PlayTowelApplySound () {
		StopInGameLoop ();
		if (towelApplySound) {
			inGameLoopAudioSource.clip = towelApplySound;
			inGameLoopAudioSource.Play ();
		}
	}

	public void PlayBrushApplySound () {
		StopInGameLoop ();
		if (brushApplySound) {
			inGameLoopAudioSource.clip = brushApplySound;
			inGameLoopAudioSource.Play ();
		}
	}

	/// <summary>
	/// Plays the soap clip; there is no separate shampoo clip field.
	/// </summary>
	public void PlayShampuApplySound () {
		StopInGameLoop ();
		if (soapApplySound) {
			inGameLoopAudioSource.clip = soapApplySound;
			inGameLoopAudioSource.Play ();
		}
	}

	/// <summary>
	/// Stops only the action channel; the background and one-shots on the main source keep going.
	/// </summary>
	public void StopInGameLoop () {
		inGameLoopAudioSource.Stop ();
	}


	/// <summary>
	/// These three setters only assign the clip and never call Play; within this class only Start
	/// calls Play on the main source.
	/// </summary>
	public void PlayBackgroundSound () {
		if (gameBGSound) {
			GetComponent<AudioSource> ().clip = gameBGSound;
		}
	}

	public void PlayEndGameSound () {
		if (endGameBGSound) {
			GetComponent<AudioSource> ().clip = endGameBGSound;
		}
	}

	public void PlayMenuBackgroundSound () {
		if (menuBGSound) {
			GetComponent<AudioSource> ().clip = menuBGSound;
		}
	}

	/// <summary>
	/// One-shots layer over the background and over each other on the main source and follow its
	/// mute; StopInGameLoop doesn't cut them.
	/// </summary>
	public void PlayDisturbingSound () {
		if (disturbingSound) {
			GetComponent<AudioSource> ().PlayOneShot (disturbingSound);
		}
	}

	public void PlayHappySound () {
		if (happysound) {
			GetComponent<AudioSource> ().PlayOneShot (happysound);
		}
	}

	public void PlayHappy1Sound () {
		if (happy1sound) {
			GetComponent<AudioSource> ().PlayOneShot (happy1sound);
		}
	}

	public void PlayHappy2Sound () {
		if (happy2sound) {
			GetComponent<AudioSource> ().PlayOneShot (happy2sound);
		}
	}

	public void PlayAwakingSound () {
		if (awakingSound) {
			GetComponent<AudioSource> ().PlayOneShot (awakingSound);
		}
	}

	public void PlayBecteriaDeathSound () {
		if (becteriaDeath) {
			GetComponent<AudioSource> ().PlayOneShot (becteriaDeath);
		}
	}

	public void PlayPluckerSound () {
		if (pluckerSound) {
			GetComponent<AudioSource> ().PlayOneShot (pluckerSound);
		}
	}

	public void PlayPlucker1Sound () {
		if (plucker1Sound) {
			GetComponent<AudioSource> ().PlayOneShot (plucker1Sound);
		}
	}

	public void PlayButtonClickSound () {
		if (buttonClickSound) {
			GetComponent<AudioSource> ().PlayOneShot (buttonClickSound);
		}
	}

	public void PlayButton1ClickSound () {
		if (button1ClickSound) {
			GetComponent<AudioSource> ().PlayOneShot (button1ClickSound);
		}
	}

	public void PlayTrashSound () {
		if (trashSound) {
			GetComponent<AudioSource> ().PlayOneShot (trashSound);
		}
	}

	public void PlayTingSound () {
		if (tingSound) {
			GetComponent<AudioSource> ().PlayOneShot (tingSound);
		}
	}

	public void PlayYauchSound () {
		if (yaouchSound) {
			GetComponent<AudioSource> ().PlayOneShot (yaouchSound);
		}
	}



	public void PlayCameraSound () {
		if (cameraSound) {
			GetComponent<AudioSource> ().PlayOneShot (cameraSound);
		}
	}

	public void PlayLevelFailedSound () {
		if (levelFailedSound) {
			GetComponent<AudioSource> ().PlayOneShot (levelFailedSound);
		}
	}

	public void PlayLevelCompleteSound () {
		if (levelSuccessSound) {
			GetComponent<AudioSource> ().PlayOneShot (levelSuccessSound);
		}
	}

	public void PlayPopUpSound () {
		if (popUpSound) {
			GetComponent<AudioSource> ().PlayOneShot (popUpSound);
		}
	}

	public void PlayIAPSucessSound () {
		if (iapSuccessSound) {
			GetComponent<AudioSource> ().PlayOneShot (iapSuccessSound);
		}
	}

	public void PlayDailyBonusSound () {
		if (dailyBonusSound) {
			GetComponent<AudioSource> ().PlayOneShot (dailyBonusSound);
		}
	}

	/// <summary>
	/// Mutes only the main source; inGameLoopAudioSource keeps its own mute state.
	/// </summary>
	public void PlayMuteSound () {
		isSound = false;
		GetComponent<AudioSource> ().mute = true;
	}

	public void PlayUnMuteSound () {
		isSound = true;
		GetComponent<AudioSource> ().mute = false;
	}
}
