/*
 * Drives the intro screen: it animates the logo in, plays intro music, shows the saved currency,
 * and opens or closes the name entry, update, exit, more-games, currency and settings panels. Each
 * show method sets DocumentClass.CurrentScene to name the panel now open and moves or toggles that
 * panel, and most hide methods set it back to IntroScene. Awake hands the speech and sound buttons
 * to SoundManager and applies the saved currency. Start parks the update popup off-screen and
 * schedules StartScene half a second later, which chooses between name entry and a normal start.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class IntroScript : MonoBehaviour {

	public static IntroScript _introScreen;

	public GameObject introLogo;
	public GameObject ExitPopUp;

	public GameObject SpeakText;
	public GameObject SoundBtn;
	public GameObject _patchSet;

	public GameObject CurrencyPatch;

	public GameObject SettingsBtn;
	/// <summary>
	/// Whether the settings buttons are extended; OnSettingsClicked flips it after each move.
	/// </summary>
	private bool b_isSettingOpen = false;
	public float smooth = 2.0F;
	public float tiltAngle = 30.0F;

	public GameObject moreGames;
	/// <summary>
	/// Set by ShowMoreGames and HideMoreGames to reflect whether the more-games panel is on screen.
	/// </summary>
	public bool b_isMoreGamesOn = false;
	public GameObject EnterNameScreen;
	public GameObject UpdatePopUp;

	public Sprite[] CurrencyTreeImages;
	public Sprite[] CurrencyIconImages;

	public GameObject CurrencyContainer;

	// Use this for initialization
	void Awake()
	{
		_introScreen = this;
		CurrencyPatch.SetActive(false);
		ThirdParties.i.HideBanner();
		// Places the logo at y 9 so StartScene can tween it down to y 1.2 with an overshooting
		// ease.
		introLogo.transform.position = new Vector3(introLogo.transform.position.x,9.0f,0.0f);
		
			SoundManager._obj.speakHandler = SpeakText;
			SoundManager._obj.toggleSpeakButton();
		
		
			SoundManager._obj.soundHandler = SoundBtn;
			SoundManager._obj.toggleSoundButton();
		HighlightCurrency ();
	}

	void Start () 
	{
        
		DocumentClass.CurrentScene = "IntroScene";
		// The update popup stays in the scene and is hidden by moving it to x -1000;
		// ShowUpdatePopUp brings it to 0,0.
		UpdatePopUp.GetComponent<RectTransform>().anchoredPosition  = new Vector2(-1000,0);
		ExitPopUp.transform.gameObject.SetActive(false);
		Invoke ("StartScene", 0.5f);

	}

	void StartScene()
	{
		SoundManager._obj.StopAllSounds();
		SoundManager._obj.PlayIntroMusic();
		iTween.MoveTo(introLogo,iTween.Hash("delay",0.5f,"y",1.2f,"time",0.5f,"easetype",iTween.EaseType.easeOutBack));

		EtceteraAndroid.stop();
		
		// A stored NameEntered of 0, which is also what PlayerPrefs returns for an unset key,
		// opens name entry. RegisterUser._obj may be absent, so it is checked before use.
		if(PlayerPrefs.GetInt("NameEntered") == 0)
		{
			if(RegisterUser._obj)
			{
				RegisterUser._obj.ShowEditNameScreen();
                
			}
		}
		else
		{
			if(RegisterUser._obj)
			{
				RegisterUser._obj.HideEditNameScreen(); 
			}
		}
		
		EtceteraAndroid.enableImmersiveMode (true);
     
        // Shown only while a newer version is reported and DocumentClass still allows the popup.
        // HideUpdatePopUp clears that permission, so later StartScene runs skip the popup unless
        // something sets it again.
        if (ThirdParties.i.b_isNewVersionAvailable && DocumentClass._docClass.b_isUpdatePupupShown)
        {
            ShowUpdatePopUp();
        }
	}

    public void ShowUpdatePopUp()
    {
       
        DocumentClass.CurrentScene = "isUpdatePopUp";
        UpdatePopUp.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        // The third child of the popup must hold the Text for the update message.
        UpdatePopUp.transform.GetChild(2).GetComponent<Text>().text = ThirdParties.i.updateText;
    }

    public void HideUpdatePopUp()
    {
        DocumentClass._docClass.b_isUpdatePupupShown = false;
        DocumentClass.CurrentScene = "IntroScene";
        UpdatePopUp.GetComponent<RectTransform>().anchoredPosition = new Vector2(-1000,0);
    }
	public void ShowExitPopUp()
	{
        ThirdParties.i.b_isUpdatePupup = true;
		ExitPopUp.transform.gameObject.SetActive (true);
		DocumentClass.CurrentScene = "ExitPopUp";

	}
	public void HideExitPopUp()
	{
        DocumentClass.CurrentScene = "IntroScene";
        ExitPopUp.transform.gameObject.SetActive(false);
	}

	public void CloseApp()
	{
		// Goes through the static instance, so it acts on the most recently awakened intro screen.
		_introScreen.ShowExitPopUp ();
	}
	public void ShowMoreGames()
	{
        // Without a connection only a toast appears, and CurrentScene and b_isMoreGamesOn are left
        // unchanged.
        if (ThirdParties.i.IsInternetAvailable())
        {
            if (moreGames)
            {
                DocumentClass.CurrentScene = "MoreGameScreen";
                b_isMoreGamesOn = true;
                // Slides the panel to 0,0 over half a second; HideMoreGames slides it back to y
                // -550.
                moreGames.GetComponent<RectTransform>().DOAnchorPos(new Vector2(0, 0), 0.5f, false).SetEase(Ease.OutBack);
            }
        }
        else EtceteraAndroid.showToast(DocumentClass.noCnnection, true);
	}
	public void HideMoreGames()
	{
        DocumentClass.CurrentScene = "IntroScene";
        b_isMoreGamesOn = false;
		moreGames.GetComponent<RectTransform>().DOAnchorPos(new Vector2(0,-550), 0.5f, false).SetEase(Ease.InBack);
	}

	public void ShowCurrencyScreen()
	{
		CurrencyPatch.SetActive (true);
	}
	public void HideCurrencyScreen()
	{
        DocumentClass.CurrentScene = "IntroScene";
        CurrencyPatch.SetActive(false);
	}
	public void HighlightCurrency()
	{
		// All five currency buttons are re-enabled first, then only the selected one is disabled.
		// After a recognised selection exactly one is non-interactive; otherwise none is.
		EnableCurrencySymbol ();
		// Branch order gives the index: Dollar 0, GBP 1, Euro 2, Yen 3, Swiss 4. It is used alike
		// for the button child, the money-tree sprite and the icon sprite, and objects named
		// introMoneyTree and CurrencyBtn must exist.
		if (PlayerPrefs.GetString ("CurrencySelected") == "Dollar")
		{
			CurrencyContainer.transform.GetChild (0).GetComponent<Button> ().interactable = false;
			GameObject.Find ("introMoneyTree").GetComponentInChildren<Image>().sprite = CurrencyTreeImages [0];
			GameObject.Find ("CurrencyBtn").GetComponentInChildren<Image>().sprite = CurrencyIconImages [0];
		}
		else if (PlayerPrefs.GetString ("CurrencySelected") == "GBP")
		{
			CurrencyContainer.transform.GetChild (1).GetComponent<Button> ().interactable = false;
			GameObject.Find ("introMoneyTree").GetComponentInChildren<Image>().sprite = CurrencyTreeImages [1];
			GameObject.Find ("CurrencyBtn").GetComponentInChildren<Image>().sprite = CurrencyIconImages [1];
		}
		else if (PlayerPrefs.GetString ("CurrencySelected") == "Euro")
		{
			CurrencyContainer.transform.GetChild (2).GetComponent<Button> ().interactable = false;
			GameObject.Find ("introMoneyTree").GetComponentInChildren<Image>().sprite = CurrencyTreeImages [2];
			GameObject.Find ("CurrencyBtn").GetComponentInChildren<Image>().sprite = CurrencyIconImages [2];
		}
		else if (PlayerPrefs.GetString ("CurrencySelected") == "Yen")
		{
			CurrencyContainer.transform.GetChild (3).GetComponent<Button> ().interactable = false;
			GameObject.Find ("introMoneyTree").GetComponentInChildren<Image>().sprite = CurrencyTreeImages [3];
			GameObject.Find ("CurrencyBtn").GetComponentInChildren<Image>().sprite = CurrencyIconImages [3];
		}
		else if (PlayerPrefs.GetString ("CurrencySelected") == "Swiss")
		{
			CurrencyContainer.transform.GetChild (4).GetComponent<Button> ().interactable = false;
			GameObject.Find ("introMoneyTree").GetComponentInChildren<Image>().sprite = CurrencyTreeImages [4];
			GameObject.Find ("CurrencyBtn").GetComponentInChildren<Image>().sprite = CurrencyIconImages [4];
		}
	}

	public void EnableCurrencySymbol()
	{
		// Assumes CurrencyContainer has at least five children, each with a Button.
		for (int i = 0; i < 5; i++) 
		{
			CurrencyContainer.transform.GetChild (i).GetComponent<Button> ().interactable = true;
		}
	}
	
	public void OnSettingsClicked()
	{

		// The first five children of SettingsBtn must each carry a SettingBtnAnimation.
		int totalChild = 5;

		if (!b_isSettingOpen)
		{
			DocumentClass.CurrentScene = "SettingScreen";
			if(_patchSet)
			{
				_patchSet.SetActive(true);
			}

			for( int i=0; i< totalChild; i++)
			{
				SettingsBtn.transform.GetChild (i).gameObject.SetActive (true);
				SettingsBtn.transform.GetChild (i).GetComponent<SettingBtnAnimation> ().MoveForward ();
			}


		}
		else
		{
            DocumentClass.CurrentScene = "IntroScene";
            if (_patchSet)
			{
				_patchSet.SetActive(false);
			}

			for( int i=0; i< totalChild; i++)
			{
				// Children are activated when closing too, so MoveBackward runs on active objects.
				SettingsBtn.transform.GetChild (i).gameObject.SetActive (true);
				SettingsBtn.transform.GetChild (i).GetComponent<SettingBtnAnimation> ().MoveBackward ();
			}


		}
		
		b_isSettingOpen = !b_isSettingOpen;
	}



}
