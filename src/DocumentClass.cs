/*
 * Keeps quiz data as JSON files in persistent storage and refreshes them from a server, as one
 * instance kept across scenes. On first launch the bundled fff, versioncontrol and q1 to q14
 * resources are copied into storage; each Start then loads the stored version numbers and, when
 * online, fetches the server version file. A differing fff version triggers its own download,
 * while question sets are fetched one mismatch at a time through FetchQuestionData, which shares
 * linkCounter, _www and _version_www with FetchVersion_Data. The Update loop routes the back key
 * by the CurrentScene string, and helpers cover speech, screenshot sharing and adding numeric
 * strings.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class DocumentClass : MonoBehaviour
{

	/// <summary>
	/// Appended to every file name written to or read from persistent storage.
	/// </summary>
	string _extension = ".json";
	public static DocumentClass _docClass;
	string _p_path;

	public float fadeTime = 0.5f;

	string img_path;
	public static string CurrentScene = string.Empty;
	public static string noCnnection = "Check Your Internet Connection!";

	/// <summary>
	/// Number of the question set being downloaded; FetchQuestionData uses it for the URL, the _www
	/// slot and the file name, then advances it.
	/// </summary>
	public int linkCounter = 1;

	/// <summary>
	/// SavedVersions parses these with float.Parse, so each slot read must hold a number. Slot i (1
	/// to 14) is compared with server entry i-1, and slot 0 (the FFF set) with entry 14.
	/// </summary>
	string [] _version_Array = 
	{
		string.Empty ,string.Empty, string.Empty, string.Empty,string.Empty,

		string.Empty, string.Empty, string.Empty, string.Empty,string.Empty , 

		string.Empty, string.Empty, string.Empty, string.Empty,string.Empty
	};

	/// <summary>
	/// Index 0 is empty so each index matches its set number and file name q1 to q14.
	/// </summary>
	string [] _questionUrl  = 
	{
		string.Empty, "http://quiz-data.example/data/qa/q1.json", "http://quiz-data.example/data/qa/q2.json", "http://quiz-data.example/data/qa/q3.json",
		"http://quiz-data.example/data/qa/q4.json", "http://quiz-data.example/data/qa/q5.json", "http://quiz-data.example/data/qa/q6.json", "http://quiz-data.example/data/qa/q7.json",
		"http://quiz-data.example/data/qa/q8.json", "http://quiz-data.example/data/qa/q9.json", "http://quiz-data.example/data/qa/q10.json", "http://quiz-data.example/data/qa/q11.json", "http://quiz-data.example/data/qa/q12.json", "http://quiz-data.example/data/qa/q13.json",
		"http://quiz-data.example/data/qa/q14.json"
	};

	public string FFF_Link  = "http://quiz-data.example/data/qa/fff.json";
	public string Version_Control =  "http://quiz-data.example/data/qa/versioncontrol.json";

	/// <summary>
	/// Kept after the version fetch because FetchQuestionData re-parses its text on each step and
	/// saves it as the new versioncontrol file.
	/// </summary>
	WWW _version_www;

	public List<WWW> _www;

	public bool isLifeLineTappable = true;

	public bool registerFromLeaderboard = false;
	public bool registerFromScoreSubmit = false;
	public int ScoreAfterRegister = 0;
	public int QueNoAfterRegister = 0;

	public int rateUsPopupCount = 0;

	public string m_userName;

	public bool editNameState = false;
	public bool b_isUpdatePupupShown = true;

	void Awake ()
	{
		// Only the first instance survives; a later copy destroys itself before touching the
		// shared fields.
		if (_docClass != null) {
			
			Destroy (gameObject);

			return;
		}

		_p_path = Application.persistentDataPath;

		_docClass = this;

		DontDestroyOnLoad (this);
		
		// Fifteen slots so linkCounter values 1 to 14 index it directly; slot 0 stays null.
		_www = new List<WWW> (){ null, null, null, null ,null, null, null, null  ,null, null, null, null,null, null, null};
	}

	// Use this for initialization
	void Start ()
	{
		EtceteraAndroid.enableImmersiveMode(true);

		// Must run before the read below, since on first launch no versioncontrol file exists in
		// persistent storage yet.
		if (PlayerPrefs.GetInt ("isFirstLoad") == 0)
			ResourcesToPersistent ();

		SimpleJSON.JSONNode storedVersions = SimpleJSON.JSON.Parse (File.ReadAllText (_p_path + "/versioncontrol" + _extension));
		for (int i = 1; i <= 14; i++)
			_version_Array [i] = storedVersions ["VERSION_CONTROL"] [i - 1] [0].Value;
		_version_Array [0] = storedVersions ["VERSION_CONTROL"] [14] [0].Value;

		// Offline, the stored versions are loaded but nothing is fetched.
		if (IsInternetAvailable ())
			StartCoroutine (FetchVersion_Data ());
	}

	IEnumerator FetchVersion_Data ()
	{
		_version_www = new WWW (Version_Control);
		
		yield return _version_www;
		
		StopCoroutine ("FetchVersion_Data");
		
		if (_version_www.error != null) {
			
			
			Debug.Log ("Version Control Data  Error :  " + _version_www.error);
			
		} else {
			
			
			Debug.Log ("Version Control Data Success :  " + _version_www.text);
			
			SimpleJSON.JSONNode VersionData = SimpleJSON.JSON.Parse (_version_www.text);
			
			// An empty server list skips both checks, so nothing is downloaded.
			if (VersionData ["VERSION_CONTROL"].Count > 0) {
				
				// The FFF download runs alongside the question chain and does not decide whether
				// versioncontrol is rewritten.
				if (SavedVersions (0) != VersionData ["VERSION_CONTROL"] [14] [0].AsFloat) {



					Debug.Log ("FFF Version not equal = " );

					StartCoroutine(FetchFFF_Data());
					
				}

				// Only the first mismatch starts a download; FetchQuestionData finds the rest. If
				// slots 3 and 7 differ, linkCounter becomes 3, q3 is written, the scan from 4
				// finds 7, q7 is written, and the scan from 8 to 14 ends by saving versioncontrol.
				for (int i = 1; i <= 14; i++) {
					
					if (SavedVersions (i) != VersionData ["VERSION_CONTROL"] [i - 1] [0].AsFloat) {
						Debug.Log ("Version " + i + " not matching");
						linkCounter = i;
						StartCoroutine (FetchQuestionData ());
						
						break;
				
					} 
				}
			}
		}
	}
	
	float SavedVersions (int _index)
	{
		
		return float.Parse (_version_Array [_index]);
		
	}

	IEnumerator FetchFFF_Data ()
	{

		WWW _fff_www = new WWW (FFF_Link);

		yield return _fff_www;

		Debug.Log ("2Nd Launch Fetching FFF Data = " + _fff_www.text);

		// A failed fetch leaves the stored fff file as it was.
		if (_fff_www.error == null)
			WriteJsonData ("fff", _fff_www.text);

		StopCoroutine ("FetchFFF_Data");

	}
	
	/// <summary>
	/// Writes set linkCounter, then restarts itself for the next mismatch. The versioncontrol file
	/// is written only when no mismatch remains. A failed fetch ends the chain, so it and an
	/// interrupted chain leave the old versions stored, and the next check retries.
	/// </summary>
	IEnumerator FetchQuestionData ()
	{


		Debug.Log("Link Counter = "+linkCounter);
		
		
		
		_www[linkCounter] = new WWW (_questionUrl [linkCounter]);
		
		yield return _www [linkCounter];
		
		if (_www [linkCounter].error != null) {
			Debug.Log ("Question Data Error :  " + _www [linkCounter].error);
			yield break;
		}
		
		WriteJsonData ("q" + linkCounter, _www [linkCounter].text);


		Debug.Log("Inside Fetch Question Data ==== "+ _www[linkCounter].text);
		
		// After q14 this becomes 15, and the else branch saves versioncontrol directly.
		linkCounter++;
		
		if (linkCounter <= 14) {

			// Relies on FetchVersion_Data having finished, since the server versions come only
			// from its response.
			SimpleJSON.JSONNode VersionData = SimpleJSON.JSON.Parse (_version_www.text);
			
			for(int i= linkCounter;i<=14;i++)
			{

			if (SavedVersions (i) != VersionData ["VERSION_CONTROL"] [i - 1] [0].AsFloat) {
				linkCounter = i;
				StartCoroutine (FetchQuestionData ());

				break;
			}

				// Reached only when no slot from linkCounter to 14 differed, because a mismatch
				// breaks out of the loop first.
				if(i==14)
				{

					WriteJsonData ("versioncontrol", _version_www.text);


				}  
			}   
			
		} else {

			WriteJsonData ("versioncontrol", _version_www.text);
			
			StopCoroutine ("FetchQuestionData");
		}
		
	}

	public void WriteJsonData (string filename, string data)
	{
		
		if (filename == string.Empty) {
			
			Debug.LogError ("File name can not be empty");
			
			return;
			
		}
		
		// FileMode.Create replaces any existing file, so each write stores exactly the given text.
		using (FileStream fs = new FileStream (_p_path + "/" + filename + _extension, FileMode.Create, FileAccess.ReadWrite)) {
			
			StreamWriter writer = new StreamWriter (fs);
			
			writer.Write (data);
			
			writer.Flush ();
		
			
		}
		
	}
	
	public string ReadJsonData (string filename)
	{
		
		
		
		if (filename == string.Empty) {
			
			Debug.LogError ("File name can not be empty");
			
			return string.Empty;
			
		}
		
		
		// Reads the copy bundled in Resources, not the file WriteJsonData stores, so downloaded
		// updates are not seen here; a missing asset leaves t null and t.text throws.
		TextAsset t = Resources.Load<TextAsset>(filename);
		
		return t.text;
		
	}



	public void ResourcesToPersistent()
	{
		TextAsset fffAsset = Resources.Load<TextAsset>("fff");

		WriteJsonData ("fff", fffAsset.text);

		TextAsset versionAsset = Resources.Load<TextAsset>("versioncontrol");
		
		WriteJsonData ("versioncontrol", versionAsset.text);

		for(int i=1;i<=14;i++)
		{

			TextAsset questionAsset = Resources.Load<TextAsset>("q"+i);

			WriteJsonData ("q"+i, questionAsset.text);


			// The flag is set only after all sixteen files are written; a missing resource throws
			// first, so the copy repeats on the next launch.
			if(i==14)
			{
				
				PlayerPrefs.SetInt("isFirstLoad",1);
				
			}

		}
	}



	/// <summary>
	/// Reports only the device's reachability state, not whether the server answers.
	/// </summary>
	public bool IsInternetAvailable()
	{

		bool internetAvailable = false; 

		switch(Application.internetReachability)
		{



			case NetworkReachability.NotReachable:
				internetAvailable = false; 
				break;

			case NetworkReachability.ReachableViaCarrierDataNetwork:
				internetAvailable = true; 
				break;

			case NetworkReachability.ReachableViaLocalAreaNetwork:

				internetAvailable = true; 
				break;
		}

		return internetAvailable;
	}

	public void Speak(string _textToSpeech, TTSQueueMode _currentQueue)
	{
		// Speech happens only while SoundManager's speak setting is on; otherwise the text is
		// dropped.
		if(SoundManager._obj.isSpeakOn)
		{

			EtceteraAndroid.speak (_textToSpeech, _currentQueue); 
		}
	}

	public void Speak(string _textToSpeech)
	{
		if(SoundManager._obj.isSpeakOn)
		{
			
			EtceteraAndroid.speak (_textToSpeech);
		}
	}

	public IEnumerator saveScreenshotToSDCard(System.Action<string> completionHandler){
		
		Debug.Log("Image share call saveScreenshotToSDCard");
		
		// Waits until the frame is fully rendered so ReadPixels captures the finished screen.
		yield return new WaitForEndOfFrame();
		
		Texture2D tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, false);
		
		byte[] bytes = tex.EncodeToPNG();
		Destroy(tex);
		
		// The same file name is used each time, so every capture overwrites the previous one.
		img_path = System.IO.Path.Combine(Application.persistentDataPath, "myImage.png");
		System.IO.File.WriteAllBytes(img_path, bytes);
		
		completionHandler(img_path);
		
	}
	
	
	public void OnShare()
	{
		Debug.Log("In Share");

		// Invoke finds the method by name, so renaming OnShareProcessed stops sharing.
		Invoke("OnShareProcessed",.5f);
	}

	public void OnShareProcessed()
	{

		// Connection is checked through ThirdParties rather than this class's own method; when
		// offline a toast is shown instead.
		if(ThirdParties.i.IsInternetAvailable()  == true )
		{
			
			
			StartCoroutine(_docClass.saveScreenshotToSDCard( (path) => 
			                                                {
				
				EtceteraAndroid.shareWithNativeShareIntent(ThirdParties.i.SHARE_TEXT, "Millionaire 2015", "Sharing a screenshot and text...", path);
			}));
		}else
		{
			
			EtceteraAndroid.showToast (noCnnection, true);
		}
	}
	
	
	
	
	public static string  AddNumberStrings(string str1, string str2)
	{
		
		
		// Both strings must parse as doubles or a FormatException is thrown; "1500" and "250" give
		// "1750".
		return (double.Parse (str1)+double.Parse(str2)).ToString ();
		
	}
	
	
	
	
	void Update()
	{
		// CurrentScene selects what the back key does; values not listed here make it do nothing.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			
			
			
			Debug.Log("CurrentScene = "+ CurrentScene);
			
			
			
			
			if(CurrentScene == "IntroScene")
			{
				
				// While the name editor is open, back closes it instead of offering to exit.
				if(editNameState)
				{
					
					RegisterUser._obj.HideEditNameScreen();
					
				}else
				{
				
				IntroScript._introScreen.ShowExitPopUp();
				}
				
				
			}else if(CurrentScene == "ExitPopUp")
			{
				
				IntroScript._introScreen.HideExitPopUp();
				
			}
			
			else if(CurrentScene == "FFFScene")
			{
				
				AutoFade.LoadLevel("IntroScreen", _docClass.fadeTime, _docClass.fadeTime,Color.black);
			}else if(CurrentScene == "MainGameScene")
			{
				
				// Ignored while a message box is shown, so the quit popup does not open over it.
				if(MainGameScript._mainGameScript.isMessageBoxShown == false)
				{
					
					MainGameScript._mainGameScript.ShowQuitGamePopUp();
					
				}
				
			}else if(CurrentScene == "QuitGamePopUp")
			{
				
				
				MainGameScript._mainGameScript.HideQuitGamePopUp();
				
			}else if(CurrentScene == "GameWinScene")
			{
				
				AutoFade.LoadLevel("IntroScreen", _docClass.fadeTime, _docClass.fadeTime,Color.black);
				
			}else if (CurrentScene  == "LifeLinePopUp")
			{
				
				MainGameScript._mainGameScript.HideLifeLinePopUp();
				// Resets the lifeline state along with hiding the popup so lifelines become
				// tappable again.
				isLifeLineTappable = true;
				MainGameScript._mainGameScript.LifeLineBool = false;
				MainGameScript._mainGameScript.LifeLineString = string.Empty;
				
			}else if(CurrentScene == "PublicPollResult")
			{

				MainGameScript._mainGameScript.HidePublicPollGraph();
				
				
			}else if(CurrentScene == "GameLoseScene")
			{
				
				AutoFade.LoadLevel("IntroScreen", _docClass.fadeTime, _docClass.fadeTime,Color.black);
			}else if(CurrentScene == "GameQuitScene")
			{
				
				AutoFade.LoadLevel("IntroScreen", _docClass.fadeTime, _docClass.fadeTime,Color.black);
			}else if(CurrentScene == "MoreGameScreen")
			{
				
				
				IntroScript._introScreen.HideMoreGames();
			}
			else if(CurrentScene == "SettingScreen")
			{
				
				IntroScript._introScreen.OnSettingsClicked ();
			}else if(CurrentScene == "GlobalLeaderboardScreen")
			{
				
				LeaderboardData._obj.HideLeaderboard();
			}
			else if(CurrentScene == "ChooseCurrency")
			{
				
				IntroScript._introScreen.HideCurrencyScreen();
			}
			
		}
		
		
		
	}


}
