/*
 * Collects the player's name, keeps it in PlayerPrefs and registers the device with a server.
 * ContinueGame checks and saves the name, moves this panel off screen, refreshes the welcome text
 * and then calls m_RegisterGamer, which runs RegisterUserToDB when the internet check passes. That
 * coroutine posts the device id and the saved name as JSON and stores the returned key and dId. It
 * then resumes the leaderboard or score-submit flow flagged in DocumentClass, or else hides the
 * edit-name screen. The panel is hidden by moving it to (10000, 10000) and shown by moving it back
 * to the origin.
 */
using System;
using System.Collections;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using SimpleJSON;

public class RegisterUser : MonoBehaviour
{
	private string filterStr = "Register User : ";
	private string m_uID;
	public string m_userName;
	public string link_register_user;
	public static RegisterUser _obj;
	public GameObject WelcomeText;
	public GameObject EditButn;

	private int maxNameLength = 18;

	void Awake()
	{
		_obj = this;
	}
	
	// Use this for initialization
	void Start ()
	{
		// A name saved in an earlier session brings back the welcome text without being entered
		// again.
		if (PlayerPrefs.GetString ("m_pname").Length > 0) {
			ShowUserName ();
		}
	}
	
	//============================================================================//
	// Continue game...........
	//============================================================================//
	public void ContinueGame ()
	{
		// An empty or blank name shows the required-text prompt and stops here, so nothing is saved or
		// sent.
		if (DocumentClass._docClass.m_userName.Trim () == string.Empty) {
			InputBox._obj.requiredText.SetActive (true);
			return;
		}
		
		DocumentClass._docClass.m_userName = DocumentClass._docClass.m_userName.Trim ();
		Debug.Log ("User Name = " + DocumentClass._docClass.m_userName);
		EditButn.SetActive (true);
		WelcomeText.SetActive (true);
		
		m_userName = DocumentClass._docClass.m_userName;
		this.transform.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (10000, 10000);
		// The name must be saved before m_RegisterGamer runs, because RegisterUserToDB reads pName
		// from PlayerPrefs and not from this field.
		PlayerPrefs.SetString ("m_pname", DocumentClass._docClass.m_userName);
		PlayerPrefs.SetInt ("NameEntered", 1);
		ShowUserName ();
		m_RegisterGamer ();
	}
	
	//============================================================================//
	// Show datail of gammer in title menu.............
	//============================================================================//
	private void ShowUserName ()
	{
		// Only the IntroScreen scene updates the welcome text and edit button; in other scenes
		// they are left as they are.
		if (Application.loadedLevelName == "IntroScreen") {
			string mUsername = FirstCharToUpper (PlayerPrefs.GetString ("m_pname"));
			// A 20-character name keeps its first 18 characters plus "..", giving 20 again; names
			// of 18 characters or fewer are shown whole.
			if (mUsername.Length > maxNameLength) {
				mUsername = mUsername.Remove (maxNameLength, mUsername.Length - maxNameLength);
				mUsername += "..";
			}
			WelcomeText.GetComponent<Text> ().text = "Welcome " + mUsername;
			EditButn.SetActive (true);
			WelcomeText.SetActive (true);
		}
	}
	
	private string FirstCharToUpper (string name)
	{
		// Null or empty input is returned unchanged; otherwise only the first character is
		// upper-cased, so "player one" becomes "Player one".
		if (string.IsNullOrEmpty (name)) {
			return name;
		}
		char firstChar = name.First ();
		name = firstChar.ToString ().ToUpper () + name.Substring (1);
		return name; 
	}
	
	//============================================================================//
	// Register user to Server.............
	//============================================================================//
	public void m_RegisterGamer ()
	{
		
		// With no connection nothing is queued or retried here, and the name stays only in
		// PlayerPrefs.
		if (ThirdParties.i.IsInternetAvailable ()) {
			StartCoroutine (RegisterUserToDB ());
		}
	}
	
	IEnumerator RegisterUserToDB ()
	{
		m_uID = SystemInfo.deviceUniqueIdentifier;
		JSONObject jsonString = new JSONObject ();
		jsonString.AddField ("uid", m_uID);
		jsonString.AddField ("pName", PlayerPrefs.GetString ("m_pname"));
		Debug.Log (filterStr + "jsonString--------register  : " + jsonString.ToString ());
		
		// GetBytes does not add the byte order mark, and with these settings invalid characters
		// make it throw instead of being replaced.
		Encoding enc = new UTF8Encoding (true, true);
		byte[] pData = enc.GetBytes (jsonString.ToString ());
		

		WWW request = new WWW (link_register_user, pData);
		yield return request;
		// On a network error, or when result is false, no key is stored and the registerFrom flags
		// stay set.
		if (request.error != null) {
			Debug.Log (filterStr + "-------------register error--------: " + request.error);
		} else {
			Debug.Log (filterStr + "******************registration success*******************" + request.text);
			
			JSONNode jd = JSON.Parse (request.text);

			if (jd ["result"].AsBool) {
				PlayerPrefs.SetInt ("P_REGISTEREDUSER", 1);
				string m_key = jd ["data"] ["key"].Value;
				string m_did = jd ["data"] ["dId"].Value;
				string m_name = jd ["data"] ["name"].Value;
				PlayerPrefs.SetString ("m_key", m_key);
				PlayerPrefs.SetString ("m_did", m_did);

				// If both flags are set, the leaderboard flag wins; the score-submit path replays
				// the score and question number saved before registration.
				if(DocumentClass._docClass.registerFromLeaderboard)
				{
					Debug.Log ("*************************************");
					LeaderboardData._obj.ShowLeaderboardAfterRegister();
				}
				else if(DocumentClass._docClass.registerFromScoreSubmit)
				{
					Debug.Log ("$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$");
					LeaderboardData._obj.m_SubmitScore(DocumentClass._docClass.ScoreAfterRegister,DocumentClass._docClass.QueNoAfterRegister);
				}
				else
				{
	
					HideEditNameScreen();
				}
				// Clearing both flags after a success keeps a later registration from resuming the
				// same flow again.
				DocumentClass._docClass.registerFromLeaderboard = false;
				DocumentClass._docClass.registerFromScoreSubmit = false;
			
			}
		}
	}

	//============================================================================//
	// Generate hash key against score...........
	//============================================================================//
	private string GetHashKey (float  score, string key)
	{
		// score.ToString() follows the current culture, so for 2.5 the hashed text may start with
		// "2.5" or "2,5" before the key is appended.
		string m_data = score.ToString () + key;
		Encoding encoding = new UTF8Encoding (true, true);
		SHA1Managed sha1 = new SHA1Managed ();
		var hashedDataBytes = sha1.ComputeHash (encoding.GetBytes (m_data));
		// SHA-1 gives 20 bytes, which become 40 lowercase hex characters once the dashes are
		// removed.
		var hashedDataString = BitConverter.ToString (hashedDataBytes).Replace ("-", string.Empty).ToLowerInvariant ();

		Debug.Log ("str  :  " + hashedDataString);
		return hashedDataString;
	}
	public void HideEditNameScreen()
	{
		DocumentClass._docClass.Speak("Welcome to Millionaire 2015");
		DocumentClass._docClass.editNameState = false;
		this.transform.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (10000, 10000);
	}
	public void ShowEditNameScreen()
	{
		this.transform.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, 0);
	}
}
