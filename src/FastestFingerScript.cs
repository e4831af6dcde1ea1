/*
 * Runs a timed ordering round. It loads one question from the "fff" table, shows and speaks it,
 * then later shows and speaks four options and starts a ten-second countdown. Control runs Start,
 * then FastestFingerData, then SetQuestionData one second later, then SetOptionData twelve seconds
 * after that. Each step is scheduled by Invoke with the method name as a string, so renaming those
 * methods breaks the chain. Option presses count only while startCountDown is true, and the round
 * ends once presses match the counted buttons; Update ends it instead when the countdown reaches
 * zero. Both endings show fff_won_image and speak the result.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class FastestFingerScript : MonoBehaviour {
	//-----------------------------------------------------------------------------------------------------//
	public static FastestFingerScript _fastestFingerScript;
	private string Q;
	private string A;
	private string B;
	private string C;
	private string D;
	private string ANS;
	
	/// <summary>
	/// Collects the names of pressed buttons in press order; compared with fff_Data.ANS once the
	/// last button is pressed.
	/// </summary>
	private string userAnswer;
	
	/// <summary>
	/// Number of active Buttons under optionContainer, counted in SetQuestionData; the round
	/// finishes when optionCounter reaches it.
	/// </summary>
	private int totalOptionLength;
	private int optionCounter ;
	
	public	bool fff_Complete;
	public	bool fff_Win;
	public	bool fff_timeOut;
	
	public	GameObject optionContainer;
	public	GameObject FFF_Question;
	
	public  GameObject fff_won_image;
	public	GameObject countDownTimer;
	public	GameObject winText;
	
	public	bool startCountDown ;
	/// <summary>
	/// Seconds left; falls only while startCountDown is true and the round is not complete. The win
	/// message derives elapsed time as 10 minus this value.
	/// </summary>
	private float fff_totalTime = 10f;
	
	public FFF_Data fff_Data = new FFF_Data();
	
	public	struct FFF_Data
	{
		public string Q;
		public string A;
		public string B;
		public string C;
		public string D;
		public string ANS;
	}
	//-----------------------------------------------------------------------------------------------------//
	void Awake()
	{
		_fastestFingerScript = this;
		fff_won_image.transform.gameObject.SetActive(false);
	}
	void Start()
	{
		ThirdParties.i.ShowBanner();
		DocumentClass.CurrentScene = "FFFScene";
		EtceteraAndroid.stop();
		FastestFingerData();
	}
	void Update () 
	{
		// Fires once: fff_timeOut guards repeats, and clearing startCountDown makes OptionPressed
		// ignore later presses. Time only falls while the round is incomplete, so a round finished
		// with time left does not time out.
		if(fff_totalTime <= 0 && !fff_timeOut)
		{
			fff_timeOut = true;
			startCountDown = false;
			
			countDownTimer.transform.GetComponent<Text>().text = "00.00";
			
			FFF_TimeOut();
		}
		else if(!fff_Complete && startCountDown)
		{
			fff_totalTime -= Time.deltaTime;
			// The 00.00 format shows, e.g., 7.4 seconds left as "07.40".
			countDownTimer.transform.GetComponent<Text>().text = string.Format("{0:00.00}", fff_totalTime);
			
		}
		
	}
	public void FastestFingerData()
	{
		// The logged round number is the stored counter plus one, read before the wrap-around
		// below.
		ThirdParties.i.FlurryEvents("FFF-" + (PlayerPrefs.GetInt("FFF") + 1 ));
		ThirdParties.i.GA_LogScreen("FFF-" + (PlayerPrefs.GetInt("FFF") + 1 ));
        print("FFF-" + (PlayerPrefs.GetInt("FFF") + 1));
		if(DemoEasySQLiteStaticController._obj.TotalQueInTable("fff") > 0)
		{
			int queCount = PlayerPrefs.GetInt("FFF");
			int totalQue = DemoEasySQLiteStaticController._obj.TotalQueInTable("fff");
			
			// Wraps back to the first question once the stored index passes the last row. For
			// example, with 5 questions a stored 5 becomes 0, question 0 is loaded, and 1 is
			// stored for the next round.
			if(queCount > (totalQue - 1))
				queCount = 0;
			
			
			// Stores the next index before this question is loaded, so the next visit advances
			// even if this round is abandoned.
			PlayerPrefs.SetInt("FFF",queCount + 1);
			
			
			DemoEasySQLiteStaticController.Item item = DemoEasySQLiteStaticController._obj.GetQuestionData(queCount,"fff");
			fff_Data.Q = item.Q;
			fff_Data.A = item.A;
			fff_Data.B = item.B;
			fff_Data.C = item.C;
			fff_Data.D = item.D;
			fff_Data.ANS = item.ANS;
			
		}
		// Runs even when the table is empty; fff_Data then keeps its previous contents.
		Invoke("SetQuestionData",1f);
	}
	private void SetQuestionData()
	{ 
		
		EtceteraAndroid.stop();
		// Add mode queues each utterance behind the previous one, so the question and then the
		// blank pause string play in sequence.
		TTSQueueMode speechMode = TTSQueueMode.Add;
		string pauseText = "          ";
		
		FFF_Question.transform.GetComponent<Text>().text = "Q. " + fff_Data.Q;
		DocumentClass._docClass.Speak(fff_Data.Q,speechMode);
		DocumentClass._docClass.Speak(pauseText,speechMode);
		
		// Only Buttons on active objects are counted, so the number of presses needed follows what
		// is shown.
		totalOptionLength = optionContainer.transform.GetComponentsInChildren<Button>().Length;
		Invoke("SetOptionData",12f);
		
    }
	private void SetOptionData()
	{
		SoundManager._obj.PlayFFF_Music();
		
		EtceteraAndroid.stop();
		// From here OptionPressed accepts presses and Update starts counting down.
		startCountDown = true;
		
		
		TTSQueueMode speechMode = TTSQueueMode.Add;
		string pauseText = "          ";
		
		DocumentClass._docClass.Speak("Your Options are...........",speechMode);
		
		// Expects the first four children of optionContainer to each hold a Text as their first
		// child, labelled A: to D: in child order.
		optionContainer.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = "A: " + fff_Data.A;
		optionContainer.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = "B: " + fff_Data.B;
		optionContainer.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = "C: " + fff_Data.C;
		optionContainer.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().text = "D: " + fff_Data.D;
		
		DocumentClass._docClass.Speak(pauseText,speechMode);
		
		DocumentClass._docClass.Speak(fff_Data.A,speechMode);
		DocumentClass._docClass.Speak(pauseText,speechMode);
		
		DocumentClass._docClass.Speak(fff_Data.B,speechMode);
		DocumentClass._docClass.Speak(pauseText,speechMode);
		
		DocumentClass._docClass.Speak(fff_Data.C,speechMode);
		DocumentClass._docClass.Speak(pauseText,speechMode);
		
		DocumentClass._docClass.Speak(fff_Data.D,speechMode);
		
		
    }
	
	public void OptionPressed()
	{			
		if(!startCountDown)			// if startCountDown is not true return without doing anything;
			return;
		
		// The button is identified by the name of the currently selected UI object, and these
		// names are what userAnswer is built from.
		string buttonName = EventSystem.current.currentSelectedGameObject.name;
		
		optionCounter++;
		
		// GameObject.Find looks the button up again by name, so button names must be unique in the
		// scene; disabling it stops a second press from counting.
		GameObject.Find(buttonName).GetComponent<Button>().interactable = false;
		
		// For example, if buttons were named A to D and pressed C, A, D, B, userAnswer becomes
		// "CADB", which must equal ANS exactly to win.
		userAnswer += buttonName;
		
		if(optionCounter == totalOptionLength)
		{
			EtceteraAndroid.stop();
			SoundManager._obj.StopFFF_Music();
			
			fff_Complete = true;
			if(userAnswer == fff_Data.ANS)
			{
				
				ThirdParties.i.FlurryEvents("FFF Won");
				ThirdParties.i.GA_LogScreen("FFF Won");
				
				fff_Win = true;
				fff_won_image.transform.gameObject.SetActive(true);
				
				// Elapsed time: 6.25 seconds left gives 3.75 seconds in the message.
				float time = 10 - fff_totalTime;
				SoundManager._obj.PlayClapMusic();
				
				string resultMessage = "Congratulation, You won the Fastest Finger First Round in " + string.Format("{0:00.00}", time) + " seconds";
				
				DocumentClass._docClass.Speak(resultMessage);
				fff_won_image.transform.FindChild("winText").GetComponent<Text>().text = resultMessage;
				
				// The next button reads Play Game after a win and Play Again after a wrong answer
				// or a timeout.
				fff_won_image.transform.FindChild("nextBtn").transform.FindChild("PlayGame").GetComponent<Text>().text = "Play Game";
			}
			else
			{
				fff_Win = false;
				
				fff_won_image.transform.gameObject.SetActive(true);
				
				string resultMessage = "Sorry, You given the wrong answer. You lost the Fastest Finger First Round";
				DocumentClass._docClass.Speak(resultMessage);
				fff_won_image.transform.FindChild("winText").GetComponent<Text>().text =	resultMessage;
				fff_won_image.transform.FindChild("nextBtn").transform.FindChild("PlayGame").GetComponent<Text>().text = "Play Again";
				
			}
		}		
	}
	public void FFF_TimeOut()
	{
		EtceteraAndroid.stop();
		SoundManager._obj.StopFFF_Music();
		
		fff_Complete = true;
		fff_Win = false;
		fff_won_image.transform.gameObject.SetActive(true);
		
		string resultMessage = "Sorry, You ran out of time. You lost the Fastest Finger First Round";
		DocumentClass._docClass.Speak(resultMessage);
		
		fff_won_image.transform.FindChild("winText").GetComponent<Text>().text =	resultMessage;
		fff_won_image.transform.FindChild("nextBtn").transform.FindChild("PlayGame").GetComponent<Text>().text = "Play Again";
	}
	//-----------------------------------------------------------------------------------------------------//
}
