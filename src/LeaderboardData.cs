/*
 * Submits scores to a web service and shows the returned global leaderboard. m_SubmitScore posts a
 * JSON body carrying a SHA-1 hash of the score and a stored key, and a successful reply triggers
 * m_GetLeaderBoard. That method either starts registration for an unregistered player or fetches
 * the board. GetLeaderBoard parses the reply into m_LeaderboardData and the player's own rank;
 * SetLeaderboardData then sizes a pool of row strips and fills them, and ShowLeaderboard slides
 * the screen in. Both requests run as coroutines over WWW and only log a failure.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Globalization;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Text;
using System.Security.Cryptography;
using SimpleJSON;
using System;
using DG.Tweening;

public class LeaderboardData : MonoBehaviour
{

    /// <summary>
    /// Set in Awake; GetLeaderBoard fills rows through it.
    /// </summary>
    public static LeaderboardData _obj;

    /// <summary>
    /// Pool of instantiated row strips reused across refreshes; strip i shows entry i.
    /// </summary>
    private List<GameObject> LeaderboardStripArray;
    public GameObject m_strip;
	public GameObject _parentLeaderboardData;
	public GameObject youRank;
    public GameObject LeaderBoardScreen;
	/// <summary>
	/// One received row. Name and score stay strings, and the score is parsed only when displayed.
	/// </summary>
	public struct SetLeaderboradData
	{
		public  string s_name;
		public string s_score;
		
	}
	
    public string link_update_score;
    public string link_get_leaderboard;
    //-----------------------------------------------------------------------------------------------------//  

	private string m_uID;
	
	public string m_userName;
	public string m_myRank;
	public string m_myName;
	public string m_myScore;

    /// <summary>
    /// Number of rows in the last successful leaderboard reply.
    /// </summary>
    public int TOTAL_PLAYERS;
	public List<SetLeaderboradData> m_LeaderboardData;
	
	public GameObject m_leaderboard;
	
	/// <summary>
	/// Longer names are cut to this many characters and given a trailing "..".
	/// </summary>
	public int maxNameLength = 18;
	/// <summary>
	/// Prefix on log messages from the network calls.
	/// </summary>
	private string filterStr = "Telretix Register User ";
	// Use this for initialization
	
	
	void Awake()
	{
		_obj = this;
        LeaderboardStripArray = new List<GameObject>();
	}
	/// <summary>
	/// New strips are only ever added, never removed, so the pool grows to the largest list seen;
	/// strips past the list are hidden. Rows beyond the first 10 grow the content height by 33 each;
	/// for example 25 entries give 33 * 15 = 495, and 10 or fewer give 0.
	/// </summary>
	private void SetGridSize()
    {
        
        Debug.Log("m_LeaderboardData.Count +++++++++++ :   " + m_LeaderboardData.Count);
        for (int i = 0; i < m_LeaderboardData.Count; i++)
        {

            // Adds one strip per pass until the pool matches the list; for example, a pool of 10
            // with 25 entries adds 15.
            if (LeaderboardStripArray.Count < m_LeaderboardData.Count)
            {
                GameObject strip = Instantiate(m_strip, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;

                strip.transform.SetParent(_parentLeaderboardData.transform);
                strip.transform.localScale = new Vector3(1, 1, 1);
                LeaderboardStripArray.Add(strip);

            }
        }
        for (int i = 0; i < LeaderboardStripArray.Count; i++)
            LeaderboardStripArray[i].SetActive(i < m_LeaderboardData.Count);

        // Resizes the RectTransform on this same object, not on _parentLeaderboardData.
        RectTransform rt = GetComponent<RectTransform>();
        if (m_LeaderboardData.Count > 10)
        {
           int nextCount = m_LeaderboardData.Count-10;
               rt.sizeDelta = new Vector2(0, 33 * nextCount);
           
        }
        else
        {
            rt.sizeDelta = new Vector2(0, 0);
        }

    }

    public void SetLeaderboardData()
    {
        Debug.Log("In Set Leaderboard Data");
        // Must run first so a strip exists for every index read below.
        SetGridSize();
        for (int i = 0; i < m_LeaderboardData.Count; i++)
        {
            // Strip children 1, 2 and 3 hold rank, name and score. Rank is the list position plus
            // one, so the server's order is taken as ranking order.
            LeaderboardStripArray[i].transform.GetChild(1).gameObject.GetComponent<Text>().text = (i + 1).ToString();

            string m_name = m_LeaderboardData[i].s_name;
            m_name = ToTitleCase(m_name);

            if (m_name.Length > maxNameLength)
            {
                // With the limit of 18, "Alexandra Montgomery" becomes "Alexandra Montgome..", 20
                // visible characters.
                m_name = m_name.Remove(maxNameLength, m_name.Length - maxNameLength);
                m_name = m_name + "..";
            }

            LeaderboardStripArray[i].transform.GetChild(2).gameObject.GetComponent<Text>().text = m_name;
            // The score string must parse as a number. The format adds group separators, e.g.
            // 1234567 shows as 1,234,567 in a culture using commas, and 0 shows as 0.
            LeaderboardStripArray[i].transform.GetChild(3).gameObject.GetComponent<Text>().text = string.Format("{0:#,###0}", double.Parse(m_LeaderboardData[i].s_score));
        }

		// youRank children 0, 1 and 2 hold the player's own rank, the label You, and the score
		// from the position block.
		youRank.transform.GetChild(0).gameObject.GetComponent<Text>().text = m_myRank;
		youRank.transform.GetChild(1).gameObject.GetComponent<Text>().text = "You";
		youRank.transform.GetChild(2).gameObject.GetComponent<Text>().text = string.Format("{0:#,###0}", double.Parse(m_myScore));
	}

	/// <summary>
	/// Capitalises the first letter of every word, not only the first character.
	/// </summary>
	private string ToTitleCase(string input)
	{
		return CultureInfo.CurrentCulture.TextInfo.ToTitleCase( input ); 
	}

	public void m_SubmitScore(int _receivedScore, int _received_Q_No)
	{
		// Looked up by name each time; GetLeaderBoard later finds it again and shows the board
		// only if it exists.
		m_leaderboard = GameObject.Find("Leaderboard");

        if (ThirdParties.i.IsInternetAvailable())
        {
            // With no connection the score is not sent and nothing is retried.
            StartCoroutine(SubmitScore(_receivedScore, _received_Q_No));
        }
	}
	IEnumerator SubmitScore (int _receivedScore , int _received_Q_No)
	{
		// Hashes the score string followed by the m_key preference; for example, score 1500 with
		// key k hashes the text "1500k".
		string m_hash_key = GetHashKey(_receivedScore.ToString(),PlayerPrefs.GetString("m_key"));
		string m_did = PlayerPrefs.GetString("m_did");
		string m_name = PlayerPrefs.GetString("m_pname");
		string m_score = _receivedScore.ToString();
		string m_questionNo = _received_Q_No.ToString();
		

		JSONObject jsonString = new JSONObject ();
		jsonString.AddField ("dId", m_did);
		jsonString.AddField ("pName", m_name);
		jsonString.AddField ("score", m_score);
		jsonString.AddField ("questionNo",m_questionNo);
		jsonString.AddField ("hash", m_hash_key);

		UTF8Encoding encoding = new UTF8Encoding ();
		Hashtable postHeader = new Hashtable ();
		// Both requests send a UTF-8 body with this same text/json header.
		postHeader.Add ("Content-Type", "text/json");

		Debug.Log (filterStr + "  link_update_score jsonString: " + jsonString);

		WWW request = new WWW (link_update_score, encoding.GetBytes (jsonString.ToString ()), postHeader);
			
		// Suspends the coroutine until the request finishes; error is non-null on failure.
		yield return request;
			
		if (request.error != null) 
		{
			Debug.Log (filterStr + "  update_score   request error: " + request.error);
		} 
		else 
		{
			Debug.Log (filterStr + "******************score update success*******************" + request.text);

            // Only a successful submit refreshes the board.
            m_GetLeaderBoard();
		}
	}
	public void m_GetLeaderBoard()
	{
        Debug.Log("P_REGISTEREDUSER = " + PlayerPrefs.GetInt("P_REGISTEREDUSER"));
        // Acts only on the IntroScreen level with a connection; elsewhere the call does nothing.
        if (Application.loadedLevelName == "IntroScreen" && ThirdParties.i.IsInternetAvailable())
        {
            if (PlayerPrefs.GetInt("P_REGISTEREDUSER") == 0)
            {
                    // Sets a flag for the registration flow. ShowLeaderboardAfterRegister fetches
                    // the board without the registered check.
                    DocumentClass._docClass.registerFromLeaderboard = true;
                    RegisterUser._obj.m_RegisterGamer();
            }
            else
            {
                StartCoroutine(GetLeaderBoard());
            }
        }

		
	}
	
	public void ShowLeaderboardAfterRegister()
	{
		StartCoroutine(GetLeaderBoard());
	}
	
	IEnumerator GetLeaderBoard()
	{
		m_leaderboard = GameObject.Find("Leaderboard");

		// Reset before the request, so a failed request leaves an empty list rather than stale
		// rows.
		m_LeaderboardData = new List<SetLeaderboradData>();
        string m_dId = PlayerPrefs.GetString("m_did");

        JSONObject jsonString = new JSONObject(JSONObject.Type.OBJECT);
        jsonString.AddField("dId", m_dId);

        UTF8Encoding encoding = new UTF8Encoding();
        Hashtable postHeader = new Hashtable();
        postHeader.Add("Content-Type", "text/json");

        Debug.Log(filterStr + "   link_get_leaderboard jsonString: " + jsonString);

        WWW request = new WWW(link_get_leaderboard, encoding.GetBytes(jsonString.ToString()), postHeader);

        yield return request;

        if (request.error != null)
        {
            Debug.Log(filterStr + "    get_leaderboard  request error: " + request.error);
        }
        else
        {
            m_LeaderboardData = new List<SetLeaderboradData>();

            Debug.Log(filterStr + "    ******************score update success*******************" + request.text);
            JSONNode jd = JSON.Parse(request.text);

            // Rows and rank are read only when result is true; otherwise the previous rank fields
            // are kept.
            if (jd["result"].AsBool)
            {
                // Expects data.leaderboard to be an array of objects with name and highscore, and
                // data.position to hold the player's entry first.
                int m_length = jd["data"]["leaderboard"].Count;
                TOTAL_PLAYERS = m_length;
                for (int i = 0; i < m_length; ++i)
                {
                    string s_name = jd["data"]["leaderboard"][i]["name"].Value;
                    string s_score = jd["data"]["leaderboard"][i]["highscore"].Value;

                    m_LeaderboardData.Add(new SetLeaderboradData { s_name = s_name, s_score = s_score });
                }
                m_myRank = jd["data"]["position"][0]["rank"].Value;
                m_myName = jd["data"]["position"][0]["name"].Value;
                m_myScore = jd["data"]["position"][0]["highscore"].Value;

                Debug.Log("Dataaaaaaaaaaaaaa = " + m_leaderboard);

                // Rows are filled and the screen shown only if the Leaderboard object was found at
                // the start of this request.
                if (m_leaderboard)
                {
                    if (ThirdParties.i.isBannerActiveOutgame == 1)
                    {
                        m_leaderboard.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
                    }
                    else
                    {
                        m_leaderboard.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);

                    }

                    if(_obj != null)
                    {
                        _obj.SetLeaderboardData();
                    }
                
                    ShowLeaderboard();
                }
            }
        }
    }
	
	public void ShowLeaderboard()
	{
		DocumentClass.CurrentScene = "GlobalLeaderboardScreen";
		// Slides in to 0,0 over half a second; HideLeaderboard moves it back to y 550.
		LeaderBoardScreen.GetComponent<RectTransform>().DOAnchorPos(new Vector2(0,0),0.5f,false).SetEase(Ease.OutBack);
	}

	public void HideLeaderboard()
	{
		DocumentClass.CurrentScene = "IntroScene";
		LeaderBoardScreen.GetComponent<RectTransform>().DOAnchorPos(new Vector2(0,550),0.5f,false).SetEase(Ease.InBack);
	}


	/// <summary>
	/// Returns a 40-character lowercase hex SHA-1 of the ASCII bytes, with BitConverter's dashes
	/// removed; non-ASCII characters become question marks before hashing.
	/// </summary>
	private string GetHashKey(string score, string key)
	{
		
		string m_data = score + key;
		
		ASCIIEncoding encoding = new ASCIIEncoding();
		SHA1Managed sha1 = new SHA1Managed();
		byte[] hashedDataBytes = sha1.ComputeHash(encoding.GetBytes(m_data));
		string hashedDatastring = System.BitConverter.ToString(hashedDataBytes).Replace("-", string.Empty).ToLowerInvariant();
		
		Debug.Log("str  :  " + hashedDatastring);
		
		return hashedDatastring;
	}
	
}
