/*
 * Keeps a single sound controller alive across scenes. It stores the sound and speech toggles in
 * PlayerPrefs, swaps each toggle button's two child icons, and plays or stops clips held at fixed
 * slots of gameSFX. Both toggle keys use 0 for on and 1 for off, so an unset key counts as on.
 * Several Play methods also need their own PlayerPrefs flag to equal 1, so those clips stay silent
 * while that key is unset.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public static SoundManager _obj;
	public GameObject soundHandler;
	public GameObject speakHandler;
	public AudioSource[] gameSFX;
	public bool isSoundOn;
	public bool isSpeakOn;

	void Awake()
	{
		// A later copy destroys its own GameObject, so the first instance remains the only one.
		if(_obj)
		{
			Destroy(this.gameObject);
		}else
		{
			_obj = this;
			DontDestroyOnLoad(this);
		}
		// Only the true case is set here; a stored 1 leaves the field at its inspector value.
		if(PlayerPrefs.GetInt("musicOn") == 0)
		{
			isSoundOn = true;
		}
		if(PlayerPrefs.GetInt("speakOn") == 0)
		{
			isSpeakOn = true;
		}
	}
	
	
	// Use this for initialization
	void Start () {
	}
	

	public void soundOnOff()
	{
		Debug.Log ("Sound Button Clicked");
		if(PlayerPrefs.GetInt("musicOn") == 0)
		{
			PlayerPrefs.SetInt("musicOn", 1);
			isSoundOn = false;
		}else
		{
			PlayerPrefs.SetInt("musicOn", 0);
			isSoundOn = true;
		}
		toggleSoundButton();
	}

	void EnableSoundHandler()
	{
		toggleSoundButton();
	}

	/// <summary>
	/// Child 0 is shown when the toggle is on and child 1 when it is off; the mute loop over
	/// gameSFX runs only when soundHandler is assigned.
	/// </summary>
	public void toggleSoundButton()
	{
		if(soundHandler != null)
	    {
			if(isSoundOn){
				soundHandler.transform.GetChild(0).gameObject.SetActive(true);
				soundHandler.transform.GetChild(1).gameObject.SetActive(false);
			}else
			{
				soundHandler.transform.GetChild(0).gameObject.SetActive(false);
				soundHandler.transform.GetChild(1).gameObject.SetActive(true);
			}
			for(int i=0; i < gameSFX.Length;i++)
			{
				gameSFX [i].mute = !isSoundOn;
			}
		}
	}
	public void speakOnOff()
	{
		Debug.Log ("Speak Button Clicked");
		if(PlayerPrefs.GetInt("speakOn") == 0)
		{
			PlayerPrefs.SetInt("speakOn", 1);
			isSpeakOn = false;
			EtceteraAndroid.stop ();
		}else
		{
			PlayerPrefs.SetInt("speakOn", 0);
			isSpeakOn = true;
		}
		toggleSpeakButton();
	}
	public void toggleSpeakButton()
	{
		if(speakHandler != null)
		{
			if(isSpeakOn){
				speakHandler.transform.GetChild(0).gameObject.SetActive(true);
				speakHandler.transform.GetChild(1).gameObject.SetActive(false);
			}else
			{
				speakHandler.transform.GetChild(0).gameObject.SetActive(false);
				speakHandler.transform.GetChild(1).gameObject.SetActive(true);
			}
		}
	}
	/// <summary>
	/// Stop leaves mute untouched, so the sound toggle still applies when clips play again.
	/// </summary>
	public void StopAllSounds()
	{
		for(int i=0; i < gameSFX.Length;i++)
		{
			gameSFX [i].Stop ();
		}
	}

	public void PlayIntroMusic()
	{

		if(PlayerPrefs.GetInt("IntroMusic") == 1)
		{
			// The slots are fixed: 0 intro, 1 lock answer, 2 fifty-fifty, 3 clap, 4 audience poll,
			// 5 question, 6 FFF, 7 question asked, 8 lifeline, 9 fireworks, so gameSFX needs at
			// least ten entries.
			gameSFX[0].Play();
		}
	}
	public void StopIntroMusic()
	{
		gameSFX[0].Stop();
	}
	public void PlayLockAnswerMusic()
	{
		
		gameSFX[1].Play();
	}
	public void StopLockAnswerMusic()
	{
		gameSFX[1].Stop();
	}
	public void PlayFiftyFiftyMusic()
	{
		
		gameSFX[2].Play();
	}
	public void StopFiftyFiftyMusic()
	{
		gameSFX[2].Stop();
	}
	public void PlayClapMusic()
	{
		
		gameSFX[3].Play();
	}
	public void StopClapMusic()
	{
		gameSFX[3].Stop();
	}
	public void PlayAudiencePollMusic()
	{
		if(PlayerPrefs.GetInt("AudiencePollMusic") == 1)
		{
			gameSFX[4].Play();
		}
	}
	public void StopAudiencePollMusic()
	{
		gameSFX[4].Stop();
	}
	public void PlayQuestionMusic()
	{
		if(PlayerPrefs.GetInt("MainQuestionMusic") == 1)
		{
			gameSFX[5].Play();
		}
	}

	public void StopQuestionMusic()
	{
		gameSFX[5].Stop();
	}
	public void PlayFFF_Music()
	{
		if(PlayerPrefs.GetInt("FFFMusic") == 1)
		{
			gameSFX[6].Play();
		}
	}
	public void StopFFF_Music()
	{
		gameSFX[6].Stop();
	}
	public void PlayQuestionAskedMusic()
	{
		
		if(PlayerPrefs.GetInt("QuestionDisplayMusic") == 1)
		{
			gameSFX[7].Play();
		}
	}
	public void StopQuestionAskedMusic()
	{
		gameSFX[7].Stop();
	}
	public void PlayLifeLineTakenMusic()
	{

		gameSFX[8].Play();
	}
	public void StopLifeLineTakenMusic()
	{
		gameSFX[8].Stop();
	}
	public void PlayFireworksMusic()
	{
		
		gameSFX[9].Play();
	}
	public void StopFireworksMusic()
	{
		gameSFX[9].Stop();
	}

}
