/*
 * Sets up saved player preferences and Android display and speech options, then moves on to the
 * "IntroScreen" scene after three seconds. Awake does the setup before Start runs the coroutine,
 * so the defaults are stored before the scene changes.
 */
using System.Collections.Generic;
using System.Collections;
using System.Text;
using UnityEngine;

public class LoadingScript : MonoBehaviour
{
	private void Awake()
	{
		print("CurrencySelected = " + PlayerPrefs.GetString("CurrencySelected").Length);

		// GetString returns an empty string when the key is missing, so this sets "Dollar" only
		// when no currency has been stored yet.
		if(PlayerPrefs.GetString("CurrencySelected") == string.Empty)
		{
			PlayerPrefs.SetString("CurrencySelected", "Dollar");
		}

		// GetInt returns 0 for a missing key, so the five music flags are switched on only on the
		// first launch. Later launches keep whatever values are stored.
		if (PlayerPrefs.GetInt("isPreviouslyViewed") == 0)
		{
			PlayerPrefs.SetInt("isPreviouslyViewed", 1);

			PlayerPrefs.SetInt("AudiencePollMusic", 1);
			PlayerPrefs.SetInt("FFFMusic", 1);
			PlayerPrefs.SetInt("IntroMusic", 1);
			PlayerPrefs.SetInt("MainQuestionMusic", 1);
			PlayerPrefs.SetInt("QuestionDisplayMusic", 1);			
		}

		if (PlayerPrefs.GetString("TotalPrize") == string.Empty)
		{
			PlayerPrefs.SetString("TotalPrize", "0");
		}

		EtceteraAndroid.enableImmersiveMode(true);
		EtceteraAndroid.initTTS();
	}

	void Start()
	{
		StartCoroutine(LoadMainMenu());
	}

	IEnumerator LoadMainMenu()
	{
		// The scene stays on screen for three seconds before the fade starts.
		yield return new WaitForSeconds(3.0f);

		AutoFade.LoadLevel("IntroScreen", DocumentClass._docClass.fadeTime, DocumentClass._docClass.fadeTime, Color.black); 
	}
}
