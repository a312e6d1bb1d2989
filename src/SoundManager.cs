/*
 * Plays the game's sound effects and theme music and applies the player's saved sound and music
 * settings. The effect methods share one AudioSource on this object, so each call swaps the clip
 * and restarts playback, cutting off any effect already playing. The timer sound has its own
 * source on timerSlider.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SoundManager : MonoBehaviour {
	static SoundManager instance;
	public AudioSource themeMusic;
	AudioSource audioSource;
	public Sprite musicOn, musicOff;
 
	public AudioClip singlePlayer, ready, completeWord, trueClicWord, wrongClicWord;

	public AudioClip buttonClick,pauseInGame, timeOut,oneStar,twoStar,perfect, winGame, kickStar;
	public GameObject timerSlider;
	AudioSource timerAudio;



	static internal SoundManager Instance{
		get{
			if(instance!=null){
				return instance;
			}
			instance = FindObjectOfType(typeof(SoundManager))as SoundManager;
			if(instance!=null){
				return instance;
			}
			GameObject container = new GameObject("SoundManager");
			instance=container.AddComponent<SoundManager>();
			return instance;
		}
	}

	/// <summary>
	/// Both sources are cached here, before Start runs and before any Sound call can use them.
	/// </summary>
	void Awake(){
		audioSource = GetComponent<AudioSource> ();
		timerAudio = timerSlider.GetComponent<AudioSource> ();
	}
	void Start(){
		
		//SıfırdanstartlarkenSesAcık
		if (ObscuredPrefs.GetInt("gameSound", 1) == 1) {
			// The sound setting changes the global listener volume, which silences every source
			// including the theme music; the music setting below changes only themeMusic.
			AudioListener.volume = 1f;
		} else {
			AudioListener.volume = 0;
		}

		if (ObscuredPrefs.GetInt("gameMusic", 1) == 1) {
			themeMusic.volume = 1f;
		} else {
			themeMusic.volume = 0;
		}


	}
	internal void SoundSinglePlayer(){audioSource.clip = singlePlayer;audioSource.Play();}
	internal void SoundReady(){audioSource.clip = ready;audioSource.Play();}
	internal void SoundCompleteWord(){audioSource.clip = completeWord;audioSource.Play();}
	internal void SoundTrueWord(){audioSource.clip = trueClicWord;audioSource.Play();}
	internal void SoundWrongWord(){audioSource.clip = wrongClicWord;audioSource.Play();}
	internal void SoundPauseInGame(){audioSource.clip = pauseInGame;audioSource.Play();}


	internal void SoundButtonClick(){audioSource.clip = buttonClick;audioSource.Play();}
	internal void SoundTimeOut(){audioSource.clip = timeOut;audioSource.Play();}
	internal void SoundOneStar(){ audioSource.clip = oneStar; audioSource.Play ();	}
	internal void SoundTwoStar(){ audioSource.clip = twoStar; audioSource.Play ();	}
	internal void SoundPerfect(){ audioSource.clip = perfect; audioSource.Play ();	}
	internal void SoundWinGame(){ audioSource.clip = winGame; audioSource.Play ();	}
	internal void SoundKickStar(){ audioSource.clip = kickStar; audioSource.Play ();	}

	/// <summary>
	/// The isPlaying check stops repeated calls from restarting the timer sound from the beginning.
	/// </summary>
	internal void SoundStartTimer(){if (!timerAudio.isPlaying) {
			timerAudio.Play ();
		}	}


	internal void SoundStopTimer(){ 
		timerAudio.Stop ();
	}



}
