/*
 * Routes UI button clicks from the intro, game and popup screens to the scene singletons that own
 * each screen's state, mainly MainGameScript, IntroScript, SoundManager and ThirdParties. Awake
 * publishes the instance in the static _btnHandler. Several handlers read
 * EventSystem.current.currentSelectedGameObject's name to tell which button fired, so those
 * GameObject names must match the string literals exactly. The settings handlers share the
 * isTweenCompleted flag to block repeat taps for half a second, and online features check for
 * internet first and show a toast otherwise.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using System;

public class ButtonHandler : MonoBehaviour {
	
	/// <summary>
	/// Assigned in Awake, so it holds whichever instance woke last.
	/// </summary>
	public static ButtonHandler _btnHandler;
	
	string img_path;
	
	void Awake(){
		_btnHandler = this;
	}
	/*Intro Screen*/
	public void SoundOnOff(){			
		SoundManager._obj.soundOnOff ();
	}
	
	public void SpeakOnOff(){
		SoundManager._obj.speakOnOff ();
	}
	
	public void OnPlayClicked(){
		ThirdParties.i.FlurryEvents("Play Clicked");
		ThirdParties.i.GA_LogScreen("Play Clicked");
		AutoFade.LoadLevel("FastestFingerFirst", DocumentClass._docClass.fadeTime, DocumentClass._docClass.fadeTime, Color.black);
	}

	public void OnQuitClicked(){
		IntroScript._introScreen.CloseApp ();
	}
	/*Intro Screen*/



	/*Option Buttons Clicked*/
	public void OptionBtnClicked(){
		FastestFingerScript._fastestFingerScript.OptionPressed ();
	}

	public void AnswerBtnClicked(){

		MainGameScript._mainGameScript.AnswerClicked ();
	}

	/*Option Buttons Clicked*/


	/*Button Test*/

	public bool b_isMoreGamesOn;
	/// <summary>
	/// After the fastest-finger round, fff_Win picks the path: a win fades to MainGameScene,
	/// anything else goes back to the intro screen.
	/// </summary>
	public void OnFFF_Clicked(){
		if (FastestFingerScript._fastestFingerScript.fff_Win) {
			AutoFade.LoadLevel("MainGameScene", DocumentClass._docClass.fadeTime, DocumentClass._docClass.fadeTime, Color.black);
		} else {
			GotoIntroScreen();	
		}
	}

		/// <summary>
		/// Hides the yoyo first, then a correct answer advances to the next question and a wrong
		/// one ends the game at the intro screen.
		/// </summary>
		public void MessegeBoxBtnClicked(){
		YoYoController._obj.HideYoyo ();
		if (MainGameScript._mainGameScript.rightAnswer) {
			MainGameScript._mainGameScript.NextQuestion ();
		} else {
			GotoIntroScreen ();
		}
	}

	public void GotoIntroScreen(){
		AutoFade.LoadLevel ("IntroScreen", DocumentClass._docClass.fadeTime, DocumentClass._docClass.fadeTime, Color.black);
	}

	/// <summary>
	/// Does nothing until the options are set or while isLifeLineTappable is false. Otherwise it
	/// clears that flag and sets LifeLineBool, so further lifeline taps are ignored until
	/// LifeLinePopClicked answers. The tapped button's name becomes LifeLineString, so only the
	/// four listed names open the popup.
	/// </summary>
	public void OnLifeLineClicked(){
		if (!MainGameScript._mainGameScript.optionSet) {
			return;
		}
		if (!DocumentClass._docClass.isLifeLineTappable) {
			return;
		}
		EtceteraAndroid.stop ();
		DocumentClass._docClass.isLifeLineTappable = false;
		MainGameScript._mainGameScript.LifeLineBool = true;
		
		String buttonName = EventSystem.current.currentSelectedGameObject.name;
		Debug.Log ("Btn Clicked = " + buttonName);
		
		if (buttonName == "AudiencePoll") {
			MainGameScript._mainGameScript.LifeLineString = buttonName;
			MainGameScript._mainGameScript.ShowLifeLinePopUp ();
		} else if (buttonName == "DoubleDip") {
			MainGameScript._mainGameScript.LifeLineString = buttonName;
			MainGameScript._mainGameScript.ShowLifeLinePopUp ();
		} else if (buttonName == "5050") {
			MainGameScript._mainGameScript.LifeLineString = buttonName;
			MainGameScript._mainGameScript.ShowLifeLinePopUp ();
		} else if (buttonName == "FlipQuestion") {
			MainGameScript._mainGameScript.LifeLineString = buttonName;
			MainGameScript._mainGameScript.ShowLifeLinePopUp ();
		}
		
	}
	
	/// <summary>
	/// The popup is hidden for either answer. BtnYes spends the lifeline held in LifeLineString and
	/// leaves isLifeLineTappable false. BtnNo undoes the three changes OnLifeLineClicked made, so
	/// another lifeline can be picked.
	/// </summary>
	public void LifeLinePopClicked(){
		string buttonName = EventSystem.current.currentSelectedGameObject.name;
		MainGameScript._mainGameScript.HideLifeLinePopUp ();
		
		if (buttonName == "BtnYes") {
			MainGameScript._mainGameScript.LifeLineTaken ();
		} else if (buttonName == "BtnNo") {
			DocumentClass._docClass.isLifeLineTappable = true;
			MainGameScript._mainGameScript.LifeLineBool = false;
			MainGameScript._mainGameScript.LifeLineString = string.Empty;
		}
	}

	public void ClosePublicPoll(){
		MainGameScript._mainGameScript.HidePublicPollGraph ();
	}

	public void OnNextClicked(){
		MainGameScript._mainGameScript.NextQuestion_Testing();
	}
	/*Button Test*/
	
	
	/*Lock Answer PopUp*/
	
	public void LockAnswerYes(){
		// Confirming hides the popup and then checks the chosen answer, while LockAnswerNo only
		// hides it.
		MainGameScript._mainGameScript.HideLockAnswerPopUp ();
		MainGameScript._mainGameScript.CheckAnswer ();
	}
	
	public void LockAnswerNo(){
		MainGameScript._mainGameScript.HideLockAnswerPopUp ();
	}
	
	/*Lock Answer PopUp*/
	
	
	/*Quit Game PopUp*/
	
	public void OnExitGameClicked(){		
		MainGameScript._mainGameScript.ShowQuitGamePopUp ();
	}
	
	/// <summary>
	/// Cancels the pending option-data invoke and stops all audio before the quit message shows,
	/// then restarts the intro music.
	/// </summary>
	public void QuitGameYes(){
		MainGameScript._mainGameScript.CancelSetOptionDataInvoke ();
		EtceteraAndroid.stop ();
		SoundManager._obj.StopAllSounds ();
		MainGameScript._mainGameScript.HideQuitGamePopUp ();
		MainGameScript._mainGameScript.ShowQuitMessege ();
		SoundManager._obj.PlayIntroMusic ();
	}
	
	public void QuitGameNo(){
		MainGameScript._mainGameScript.HideQuitGamePopUp ();
	}
	
	/*Quit Game PopUp*/
	
	
	/*Exit App Options*/
	
	public void ExitYes(){
		Application.Quit ();
	}
	
	public void ExitNo(){
		IntroScript._introScreen.HideExitPopUp ();
	}
	
	/// <summary>
	/// Lockout shared by OnSettingsClicked and OnPatchClicked: a tap sets it false and
	/// OnTweenComplete sets it back 0.5 s later, and taps in between return early.
	/// </summary>
	bool isTweenCompleted = true;
	
	public void OnSettingsClicked(){
		if (!isTweenCompleted)
			return;

		isTweenCompleted = false;
		Invoke("OnTweenComplete",0.5f);
		IntroScript._introScreen.OnSettingsClicked ();	
	}
	
	/// <summary>
	/// Same lockout and same IntroScript call as OnSettingsClicked.
	/// </summary>
	public void OnPatchClicked(){
		if (!isTweenCompleted)
			return;

		isTweenCompleted = false;
		Invoke("OnTweenComplete",0.5f);
		IntroScript._introScreen.OnSettingsClicked ();	
	}

	void OnTweenComplete(){
		isTweenCompleted = true;
	}

	public void OnRateUs(){
		if (ThirdParties.i.IsInternetAvailable ()) {
			ThirdParties.i.FlurryEvents("Rate Us Clicked");
			ThirdParties.i.GA_LogScreen("Rate Us Clicked");
			Application.OpenURL ("market://details?id=com.telretix.millionaire");
		} else {
			EtceteraAndroid.showToast (DocumentClass.noCnnection, true);
		}
	}
	
	public void OnLevelOverShare(){
		ThirdParties.i.FlurryEvents("Level Over Social Share");
		ThirdParties.i.GA_LogScreen("Level Over Social Share");
		DocumentClass._docClass.OnShareProcessed ();
	}
	
	public void OnIntroShare(){
		ThirdParties.i.FlurryEvents("Intro Screen Social Share");
		ThirdParties.i.GA_LogScreen("Intro Screen Social Share");
		Debug.Log ("On Intro Share");
		// Calls IntroScript directly, so this path skips the isTweenCompleted lockout.
		IntroScript._introScreen.OnSettingsClicked ();
		DocumentClass._docClass.OnShare ();
	}

	/// <summary>
	/// With an empty moreGamesList it only shows a toast. Otherwise it calls OnSettingsClicked,
	/// which the lockout may skip, but the panel toggle on IntroScript's b_isMoreGamesOn still
	/// runs. Only opening the panel is logged.
	/// </summary>
	public void OnMoreGames(){
		if(ThirdParties.i.moreGamesList.Count > 0){
			OnSettingsClicked();
			Debug.Log ("On More Games Clicked");
			if (!IntroScript._introScreen.b_isMoreGamesOn) {
				ThirdParties.i.FlurryEvents("More Games Clicked");
				ThirdParties.i.GA_LogScreen("More Games Clicked");
				IntroScript._introScreen.ShowMoreGames ();
			} else {
				IntroScript._introScreen.HideMoreGames ();
			}
		} else {
			EtceteraAndroid.showToast("More Games List is not available!",true);
		}
	}
	
	/// <summary>
	/// Same toggle without the list check, lockout or logging.
	/// </summary>
	public void OnHideMoreGames(){
		if (!IntroScript._introScreen.b_isMoreGamesOn) {
			IntroScript._introScreen.ShowMoreGames ();
		} else {
			IntroScript._introScreen.HideMoreGames ();
		}
	}
	
	public void OnAchievementClicked(){	
		if (ThirdParties.i.IsInternetAvailable ()) {
			ThirdParties.i.FlurryEvents("Google Play Achievement Clicked");
			ThirdParties.i.GA_LogScreen("Google Play Achievement Clicked");
			ThirdParties.i.LoadAchievements ();	
		} else {
			EtceteraAndroid.showToast (DocumentClass.noCnnection, true);
		}
	}
	
	public void OnLeaderboardClicked(){
		if (ThirdParties.i.IsInternetAvailable ()) {
			ThirdParties.i.FlurryEvents("Google Play Leadeboard Clicked");
			ThirdParties.i.GA_LogScreen("Google Play Leaderboard Clicked");
			ThirdParties.i.LoadLeaderBoard ();
		} else {
			EtceteraAndroid.showToast (DocumentClass.noCnnection, true);
		}
	}
	
	public void OnNameSubmitted(){
		RegisterUser._obj.ContinueGame ();
	}
	
	public void OnNameEdit(){
		// editNameState is set before the edit screen is shown.
		DocumentClass._docClass.editNameState	= true;
		Debug.Log ("In Edit Btn");
		RegisterUser._obj.ShowEditNameScreen ();
	}

	public void OnGlobalRanking(){		
		if(ThirdParties.i.IsInternetAvailable())
		{
			ThirdParties.i.FlurryEvents("Global Leaderboard Clicked");
			ThirdParties.i.GA_LogScreen("Global Leaderboard Clicked");
			LeaderboardData._obj.m_GetLeaderBoard();
		}
		else
			EtceteraAndroid.showToast (DocumentClass.noCnnection, true);
	}

	public void OnCurrrencyChange(){
		print ("Currency Changed");
		// CurrentScene is set to "ChooseCurrency" before the screen is highlighted and shown.
		DocumentClass.CurrentScene = "ChooseCurrency";
		IntroScript._introScreen.HighlightCurrency ();
		IntroScript._introScreen.ShowCurrencyScreen ();
	}

	/// <summary>
	/// Stores the choice under the PlayerPrefs key "CurrencySelected". An unlisted button name
	/// leaves the stored value unchanged, but the highlight is still refreshed.
	/// </summary>
	public void OnCurrencyClicked(){
		String buttonName = EventSystem.current.currentSelectedGameObject.name;
		if (buttonName == "DollarCurrency") {
			PlayerPrefs.SetString("CurrencySelected","Dollar");
			print ("Dollar Selected");
		} else if (buttonName == "GBPCurrency") {
			PlayerPrefs.SetString("CurrencySelected","GBP");
			print ("GBP Selected");
		} else if (buttonName == "YenCurrency") {
			PlayerPrefs.SetString("CurrencySelected","Yen");
			print ("Yen Selected");
		} else if (buttonName == "EuroCurrency") {
			PlayerPrefs.SetString("CurrencySelected","Euro");
			print ("Euro Selected");
		} else if (buttonName == "SwissCurrency") {
			PlayerPrefs.SetString("CurrencySelected","Swiss");
			print ("Swiss Selected");
		}

		IntroScript._introScreen.HighlightCurrency ();
	}

	public void OnCurrencyBack(){
		IntroScript._introScreen.HideCurrencyScreen ();
	}
	
	public void OnGlobalRankingBack(){
		Debug.Log ("Ranking Back");
		LeaderboardData._obj.HideLeaderboard ();
	}
	
	/// <summary>
	/// Opens the store through OnRateUs, which shows a toast instead when offline, and hides the
	/// update popup one second later through UpdateNow.
	/// </summary>
	public void UpdateClicked(){
		ThirdParties.i.FlurryEvents ("Update Clicked");
		ThirdParties.i.GA_LogScreen ("Update Clicked");
		OnRateUs ();
		Invoke ("UpdateNow", 1f);
	}
	
	public void UpdateLaterClicked(){
		IntroScript._introScreen.HideUpdatePopUp ();
	}
	
	public void UpdateNow(){	
		IntroScript._introScreen.HideUpdatePopUp ();		
	}
}
