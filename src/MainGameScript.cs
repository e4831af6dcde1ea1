/*
 * Runs one game of a 14-level quiz. Each level's question is read from its own SQLite table, shown
 * and spoken, and the four options are revealed after a timed delay. A tap goes through
 * AnswerClicked and CheckAnswer, then GiveResult a second later, then SwapSprites, which flashes
 * the buttons before ShowMessege reports the outcome and the money won. NextQuestion raises
 * questionNo and restarts the MainGameData load chain. Wrong answers and quitting fall back to a
 * checkpoint or the last cleared prize, which is added to a running total in PlayerPrefs. The four
 * lifelines share the LifeLineBool and LifeLineString flags, which the answer path checks; much of
 * the flow is timed with Invoke, so the order of those delayed calls matters.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;

public class MainGameScript : MonoBehaviour
{
    /// <summary>
    /// Set to the instance in Awake, which runs before any Start, so other scripts can reach the
    /// live game through this static.
    /// </summary>
    public static MainGameScript _mainGameScript;
    /// <summary>
    /// Holds the question on screen; ANS is compared with option button names, and the options are
    /// looked up by the letters A to D, so ANS must be one of those letters.
    /// </summary>
    public struct Main_Data
    {
        public string Num, Q, A, B, C, D, ANS;
    }
    public Main_Data main_data;
    /// <summary>
    /// Poll shares in percent; LifeLineTaken fills them so that the four add up to 100.
    /// </summary>
    public struct Audience_Poll
    {
        public float A, B, C, D;
    }
    public Audience_Poll audience_poll;
    /// <summary>
    /// Current level, 1 to 14. It indexes prizeArray, the question tables q1 to q14 and the Star
    /// objects; it is set to 1 in Start and raised in NextQuestion.
    /// </summary>
    int questionNo;

    /// <summary>
    /// answerBtnName is the name of the tapped option button; userAnswer copies it when the answer
    /// is locked.
    /// </summary>
    string Num, Q, A, B, C, D, ANS, userAnswer, answerBtnName;
    public GameObject optionContainer;
    public GameObject Main_Question;

    /// <summary>
    /// As used below: sprite 0 is plain, 1 and 2 are the correct and wrong flash frames, and 3 and
    /// 4 are the two frames of the CurrentQuestion marker.
    /// </summary>
    public Sprite[] CorrectOptImages;
    public Sprite[] LifeLineTakenImages;
    /// <summary>
    /// Counts SwapSprites ticks; at 12 the animation stops and the counter goes back to 0.
    /// </summary>
    int swapCount;
    /// <summary>
    /// optionSet gates AnswerClicked. SetOptionData raises it; MainGameData and CheckAnswer lower
    /// it, except after a first Double Dip guess. rightAnswer holds the last verdict from
    /// GiveResult.
    /// </summary>
    public bool optionSet, rightAnswer;
    /// <summary>
    /// Starts at 1; the first Double Dip answer raises it to 2, and any answer after that is
    /// treated as final.
    /// </summary>
    int doubleDipCounter = 1;
    public GameObject messegeBox,
                       LifeLinePopUp,
                       PublicPoll,
                       LockAnswerPopUp,
                       QuitCurrentGame,
                       KBC_Logo;

    /// <summary>
    /// While true, Update counts countdown down and ends the audience poll at zero.
    /// </summary>
    private bool timing;

    private float countdown;

    public bool isMessageBoxShown;

    /// <summary>
    /// Set by ApplyFiftyLifeline after its delay; until then, AnswerClicked drops taps while 50 50
    /// is active.
    /// </summary>
    private bool isFiftyFiftyFinished;

    /// <summary>
    /// Prize per level, indexed by questions cleared: index 0 means nothing won and index 14 is the
    /// top prize. prizeArrayString holds the same amounts as display text at the same indices.
    /// </summary>
    int[] prizeArray = {0, 100, 500, 1000, 2000, 5000, 10000 , 20000 , 40000 , 75000 , 100000 , 150000,
                            250000 , 500000 , 1000000};

    string[] prizeArrayString = {"0", "100", "500", "1,000", "2,000", "5,000", "10,000",
                                    "20,000", "40,000", "75,000", "100,000", "150,000", "250,000", 
                                    "500,000", "1 Million"};

    /// <summary>
    /// Set to the prize of the level just answered correctly.
    /// </summary>
    int TotalPrizeWin;

    /// <summary>
    /// LifeLineBool is true while a lifeline is in effect. LifeLineString names it with one of the
    /// keys AudiencePoll, DoubleDip, 5050 or FlipQuestion, which are also the child names under
    /// LifeLineContainer.
    /// </summary>
    public bool LifeLineBool;

    public string LifeLineString = string.Empty;

    int FlipQuestionRandomNum;
    public GameObject SpeakText,
        SoundBtn;

    /// <summary>
    /// Amount passed to SubmitScoreToGlobalLeaderboard by whichever outcome ends the game.
    /// </summary>
    int ScoreToSubmit;

    public Sprite[] CurrencyTreeImages;
    public Sprite[] CurrencySymbolImages;

    public GameObject ProgressTree;

    /// <summary>
    /// Base duration for the poll bar tweens; ScaleBar scales it per bar.
    /// </summary>
    float TweenTime = 0.5f;

    /// <summary>
    /// Cleared by CheckAnswer and set again when SwapSprites finishes, so taps during the result
    /// animation are ignored.
    /// </summary>
    public bool isOptionTappable = true;

	private void Awake()
    {
        _mainGameScript = this;

        isMessageBoxShown = false;
        messegeBox.SetActive(false);
        LockAnswerPopUp.SetActive(false);
        QuitCurrentGame.SetActive(false);
        SpeakText.SetActive(false);
        SoundBtn.SetActive(false);

        // Hides the Cross marker of each lifeline. The loop runs once per Button found in the
        // container and expects each child at that index to have a Cross child.
        for (int i = 0; i < GameObject.Find("LifeLineContainer").transform.GetComponentsInChildren<Button>().Length; i++)
        {
            GameObject.Find("LifeLineContainer").transform.GetChild(i).transform.Find("Cross").gameObject.SetActive(false);
        }

        PublicPoll.transform.gameObject.SetActive(false);

        // Hands the speak and sound toggles to SoundManager; the toggles stay hidden during play
        // until the quit popup shows them.
        SoundManager._obj.speakHandler = SpeakText;
        SoundManager._obj.toggleSpeakButton();

        SoundManager._obj.soundHandler = SoundBtn;
        SoundManager._obj.toggleSoundButton();

        // The prize tree picture follows the currency stored in PlayerPrefs; an unknown currency
        // gives a null sprite.
        ProgressTree.GetComponent<Image>().sprite = CurrencyTree();
    }

    private void Start()
    {
        DocumentClass.CurrentScene = "MainGameScene";
        questionNo = 1;
        // StartScene runs half a second later and starts the question chain.
        Invoke("StartScene", 0.5f);
    }

    private void StartScene()
    {
        ThirdParties.i.ShowBanner();
        EtceteraAndroid.stop();
        DocumentClass._docClass.Speak("Lets Play Millionaire 2015", TTSQueueMode.Add);
        MainGameData();

        print("Currency = " + PlayerPrefs.GetString("CurrencySelected"));
    }

    private void Update()
    {
        if (timing)
        {
            countdown -= Time.deltaTime;

            if (countdown <= 0.0f)
            {
                Debug.Log("Public Poll Finished");
                timing = false;
                // iTween.Stop with no arguments stops every running iTween, not only the poll
                // bars.
                iTween.Stop();
                ShowPublicPollResult();
            }
        }
    }

    /// <summary>
    /// Resets the board for the current questionNo and starts loading its question. FlipQuestion
    /// also calls it to reload the same level with the next table row.
    /// </summary>
    public void MainGameData()
    {
        // Counted on every question load; ShowMessege offers the rate prompt when this count is a
        // multiple of 4.
        DocumentClass._docClass.rateUsPopupCount += 1;
        if (ThirdParties.i.interstitialFrequency == 1)
        {
              ThirdParties.i.RequestInterstitial();
        }
        DocumentClass._docClass.isLifeLineTappable = true;

        LifeLinePopUp.transform.gameObject.SetActive(false);
        isMessageBoxShown = false;
        messegeBox.transform.gameObject.SetActive(false);
        rightAnswer = false;
        // Re-enables all four options, undoing any 50 50 or Double Dip disabling from before, and
        // resets their sprite.
        for (int i = 0; i < 4; i++)
        {
            optionContainer.transform.GetChild(i).GetComponent<Button>().interactable = true;
            optionContainer.transform.GetChild(i).GetComponentInChildren<Image>().sprite = CorrectOptImages[0];
        }

        SetCurrentQuestionPatch();

        // Colours the stars of cleared levels; at question 4, Star1 to Star3 turn green.
        if(questionNo > 1)
        {
            for(int i = 1 ; i < questionNo ; i++)
            {
                GameObject.Find("Star" + i).GetComponentInChildren<Image>().color = Color.green;
            }
        }

        // Answers stay locked until SetOptionData runs several seconds later.
        optionSet = false;
        SetOfflineData();
    }

    void SetOfflineData()
    {
        // When the level's table has no rows, nothing is scheduled and the question stays blank.
        if (DemoEasySQLiteStaticController._obj.TotalQueInTable("q" + questionNo) > 0)
        {
            Debug.Log("questionNo = " + questionNo);
            // The stored value is the row to use, and it wraps to row 0 past the end. For example,
            // a 5-row table with stored 5 gives row 0, and 1 is stored for next time.
            int selectedQuestion = PlayerPrefs.GetInt(("Q" + questionNo));

            if (selectedQuestion > DemoEasySQLiteStaticController._obj.TotalQueInTable("q" + questionNo) - 1)
            {
                selectedQuestion = 0;
            }

            // Analytics tag built from the stored value plus one, read before any wrap.
            ThirdParties.i.FlurryEvents("Q" + questionNo + "-" + (PlayerPrefs.GetInt("Q" + questionNo) + 1));
            ThirdParties.i.GA_LogScreen("Q" + questionNo + "-" + (PlayerPrefs.GetInt("Q" + questionNo) + 1));

            Debug.Log("OutPut = Q" + questionNo + "-" + (PlayerPrefs.GetInt(("Q" + questionNo)) + 1));

            // Saved before the fetch, so the next game, or a Flip Question on this level, gets the
            // following row.
            PlayerPrefs.SetInt("Q" + questionNo, selectedQuestion + 1);
                          
            DemoEasySQLiteStaticController.Item itm = DemoEasySQLiteStaticController._obj.GetQuestionData(selectedQuestion, "q" + questionNo);

            // Only the question, options and answer are copied; Num keeps its old value.
            main_data.Q = itm.Q;
            main_data.A = itm.A;
            main_data.B = itm.B;
            main_data.C = itm.C;
            main_data.D = itm.D;
            main_data.ANS = itm.ANS;

            // Timeline from here: the question appears after 1 s, is spoken 2 s later, and the
            // options appear 7 s after the question.
            Invoke("SetQuestionData", 1.0f);
        }
    }

    void SetQuestionData()
    {
        SoundManager._obj.PlayQuestionAskedMusic();
        SoundManager._obj.PlayQuestionMusic();

        Main_Question.transform.GetComponent<Text>().text = "Q. "+ main_data.Q;
        Invoke("QuestionSpeakDelay", 2);
        // CancelSetOptionDataInvoke can call off this pending reveal.
        Invoke("SetOptionData", 7.0f);
    }

    void QuestionSpeakDelay()
    {
        TTSQueueMode speechMode = TTSQueueMode.Add;

        // Blank text queued after the question, which serves as a spoken pause.
        string pauseText = "          ";

        DocumentClass._docClass.Speak(main_data.Q, speechMode);

        DocumentClass._docClass.Speak(pauseText, speechMode);
    }

    void SetOptionData()
    {
        // From here AnswerClicked accepts taps, even while the options are still being spoken.
        optionSet = true;
        TTSQueueMode speechMode = TTSQueueMode.Add;

        string pauseText = "          ";

        DocumentClass._docClass.Speak("Your Options are", speechMode);

        // Each option's label is the first child of the button at the same index, A to D in order.
        optionContainer.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = "A: " + main_data.A;
        optionContainer.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = "B: " +main_data.B;
        optionContainer.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = "C: " + main_data.C;
        optionContainer.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().text = "D: " + main_data.D;

        DocumentClass._docClass.Speak(pauseText, speechMode);

        DocumentClass._docClass.Speak(main_data.A, speechMode);

        DocumentClass._docClass.Speak(pauseText, speechMode);

        DocumentClass._docClass.Speak(main_data.B, speechMode);

        DocumentClass._docClass.Speak(pauseText, speechMode);

        DocumentClass._docClass.Speak(main_data.C, speechMode);

        DocumentClass._docClass.Speak(pauseText, speechMode);

        DocumentClass._docClass.Speak(main_data.D, speechMode);
    }

    public void CancelSetOptionDataInvoke()
    {
        CancelInvoke("SetOptionData");
    }

    /// <summary>
    /// Handles a tap on any option button. The button is identified by the EventSystem's selected
    /// object, and its name must be the option letter.
    /// </summary>
    public void AnswerClicked()
    {
        Debug.Log("Answer Tapped");

        // Taps are ignored during the result animation, while the audience poll is open, and
        // before the options are shown.
        if (isOptionTappable == false)
        {
            return;
        }

        if (LifeLineBool == true && LifeLineString == "AudiencePoll")
        {
            return;
        }

        if (optionSet == false)
            return;

        answerBtnName = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name;

        if (LifeLineBool)
        {
            // On the first Double Dip guess, the tapped button is disabled so it can't be picked
            // twice; SwapSprites turns it back on if that guess was right.
            if (LifeLineString == "DoubleDip" && doubleDipCounter < 2)
            {
                optionContainer.transform.Find(answerBtnName).GetComponent<Button>().interactable = false;
            }
            else if (LifeLineString == "5050" && isFiftyFiftyFinished == false)
            {
                // Until ApplyFiftyLifeline has blanked two options, taps are dropped so an option
                // about to vanish can't be chosen.
                return;
            }
        }

        EtceteraAndroid.stop();

        CheckAnswer();
    }

    public void HideLockAnswerPopUp()
    {
        LockAnswerPopUp.SetActive(false);
    }

    /// <summary>
    /// Locks the answer and schedules the verdict. On a first Double Dip guess the counter goes
    /// from 1 to 2, and optionSet and LifeLineBool stay true so a second guess is accepted; in
    /// every other case both are cleared.
    /// </summary>
    public void CheckAnswer()
    {
        isOptionTappable = false;

        if (LifeLineBool)
        {
            if (LifeLineString == "DoubleDip" && doubleDipCounter < 2)
            {
                doubleDipCounter++;
            }
            else
            {
                optionSet = false;
                LifeLineBool = false;
            }
        }
        else
        {
            optionSet = false;
        }



        SoundManager._obj.StopQuestionMusic();
        SoundManager._obj.PlayLockAnswerMusic();

        userAnswer = answerBtnName;
        // One-second pause while the lock-in music plays before GiveResult.
        Invoke("GiveResult", 1.0f);
    }

    public void GiveResult()
    {
        // The tapped button name is compared with the stored answer letter; a CompareTo result of
        // zero means they match.
        if (userAnswer.CompareTo(main_data.ANS) == 0)
        {
            Debug.Log("Correct Answer");
            rightAnswer = true;
            TotalPrizeWin = prizeArray[questionNo];
            // Flashing starts at once and repeats every 0.25 s; SwapSprites stops itself after 12
            // ticks, about 3 s.
            InvokeRepeating("SwapSprites", 0.0f, 0.25f);
            SoundManager._obj.PlayClapMusic();
        }
        else
        {
            Debug.Log("Wrong Answer");
            rightAnswer = false;
            InvokeRepeating("SwapSprites", 0.0f, 0.25f);
        }
    }

	/// <summary>
	/// Opens the result box after the flash animation; the text and follow-up depend on rightAnswer
	/// and questionNo.
	/// </summary>
	public void ShowMessege()
	{
	    EtceteraAndroid.stop();
	    ThirdParties.i.checkInterstitial();
	    isMessageBoxShown = true;
        
	    messegeBox.transform.gameObject.SetActive(true);
	    YoYoController._obj.ShowYoYo();
	    // The rate prompt is offered only if the player has not rated, b_isReviewShown is false,
	    // and the load count from MainGameData is a multiple of 4.
	    if (PlayerPrefs.GetInt("RATED") == 0 && !ThirdParties.i.b_isReviewShown && DocumentClass._docClass.rateUsPopupCount % 4 == 0)
	        {
	            Invoke("RateMyApp",0.4f);
	        }
	    Debug.Log("In Show messege");


	    if (rightAnswer)
	    {
	        messegeBox.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = "Congratulations! You've given the correct answer.";
	        // The amount shown is the prize for the level just cleared.
	        messegeBox.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = prizeArrayString[questionNo];
	        messegeBox.transform.GetChild(0).transform.GetChild(2).GetComponent<Image>().sprite = CurrencySymbol();
	        // Levels 1 to 13 continue with a Next Question button; the checkpoints at 2 and 7 also
	        // report achievements 1 and 2.
	        if (questionNo < 14)
	        {
	            TriggerEvents();

	            if(questionNo == 2)
	            {
	                ThirdParties.i.ReportAchievements(ThirdParties.i._achievementIDs[1], ThirdParties.i._achievementNames[1], ThirdParties.i._achievementPoints[1]);

	            }

	            if(questionNo == 7)
	            {
	                ThirdParties.i.ReportAchievements(ThirdParties.i._achievementIDs[2], ThirdParties.i._achievementNames[2], ThirdParties.i._achievementPoints[2]);

	            }

                messegeBox.transform.FindChild("nextBtn").transform.FindChild("PlayGame").GetComponent<Text>().text = "Next Question";
            }
            else if (questionNo == 14)
            {
                // Level 14 is the last. The top prize is added to the running total, the score and
                // achievement 3 are reported, the next button is hidden, and the win scene loads 4
                // s later.
                TriggerEvents();
                // TotalPrize is kept as a number string, summed with
                // DocumentClass.AddNumberStrings and then parsed to double for the leaderboard.
                PlayerPrefs.SetString("TotalPrize", DocumentClass.AddNumberStrings(PlayerPrefs.GetString("TotalPrize"), prizeArray[14].ToString()));
                Debug.Log("AAAAAAAAAAAAAAAAAA" + PlayerPrefs.GetString("TotalPrize"));
                ThirdParties.i.ReportScoreFunc(double.Parse(PlayerPrefs.GetString("TotalPrize")), ThirdParties.i._leaderboardID);

                ThirdParties.i.ReportAchievements(ThirdParties.i._achievementIDs[3], ThirdParties.i._achievementNames[3], ThirdParties.i._achievementPoints[3]);
                ScoreToSubmit = prizeArray[14];

                SubmitScoreToGlobalLeaderboard(ScoreToSubmit, 14);

                messegeBox.transform.FindChild("nextBtn").gameObject.SetActive(false);

                Invoke("GameWin", 4);
            }
	    }
        else
        {
			// A wrong answer ends the game; CalculateTotalPrize fills in the amount kept.
			DocumentClass.CurrentScene = "GameLoseScene";
            messegeBox.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = "Oh No! You've given the wrong answer.";
	        CalculateTotalPrize();

	        messegeBox.transform.FindChild("nextBtn").transform.FindChild("PlayGame").GetComponent<Text>().text = "Restart Game";
        }
    }

    /// <summary>
    /// Maps the CurrencySelected preference to symbol sprites 0 to 4 for Dollar, GBP, Euro, Yen and
    /// Swiss in that order. Any other value, including an unset one, returns null.
    /// </summary>
    Sprite CurrencySymbol()
    {
        Sprite temp =null;

        if(PlayerPrefs.GetString("CurrencySelected") == "Dollar")
        {
            temp = CurrencySymbolImages[0];
        }
        else if(PlayerPrefs.GetString("CurrencySelected") == "GBP")
        {
            temp = CurrencySymbolImages[1];
        }
        else if(PlayerPrefs.GetString("CurrencySelected") == "Euro")
        {
            temp = CurrencySymbolImages[2];

        }
        else if(PlayerPrefs.GetString("CurrencySelected") == "Yen")
        {
            temp = CurrencySymbolImages[3];

        }
        else if (PlayerPrefs.GetString("CurrencySelected") == "Swiss")
        {
            temp = CurrencySymbolImages[4];

        }

        return temp;
    }

    /// <summary>
    /// Same currency mapping as CurrencySymbol, but for the prize tree picture.
    /// </summary>
    Sprite CurrencyTree()
    {
        Sprite temp = null;

        if (PlayerPrefs.GetString("CurrencySelected") == "Dollar")
        {
            temp = CurrencyTreeImages[0];
        }
        else if (PlayerPrefs.GetString("CurrencySelected") == "GBP")
        {
            temp = CurrencyTreeImages[1];
        }
        else if (PlayerPrefs.GetString("CurrencySelected") == "Euro")
        {
            temp = CurrencyTreeImages[2];

        }
        else if (PlayerPrefs.GetString("CurrencySelected") == "Yen")
        {
            temp = CurrencyTreeImages[3];

        }
        else if (PlayerPrefs.GetString("CurrencySelected") == "Swiss")
        {
            temp = CurrencyTreeImages[4];

        }

        return temp;
    }

    /// <summary>
    /// Reports every achievement from index 1 up whose threshold the accumulated TotalPrize has
    /// reached, so achievements reached earlier are reported again on each call. For example, a
    /// total of 600000 reports each i whose _achievementValues[i] is at or below 600000.
    /// </summary>
    public void AchievementUpdate()
    {
        Debug.Log("Total Prize Achievement = " + PlayerPrefs.GetString("TotalPrize"));

        for (int i = 1; i < ThirdParties.i._achievementValues.Length; i++)
        {
            // TotalPrize is parsed on each pass, so it must hold a plain number for double.Parse.
            if(double.Parse(PlayerPrefs.GetString("TotalPrize")) >= ThirdParties.i._achievementValues[i])
            {
                Debug.Log("*******************************");
                ThirdParties.i.ReportAchievements(ThirdParties.i._achievementIDs[i], ThirdParties.i._achievementNames[i], ThirdParties.i._achievementPoints[i]);

            }
        }
    }

    /// <summary>
    /// Sends the analytics event for a cleared level; levels 2 and 7 get checkpoint names and level
    /// 14 its own name instead of the generic one.
    /// </summary>
    public void TriggerEvents()
    {
        switch (questionNo)
        {
            case 1:
            case 3:
            case 4:
            case 5:
            case 6:
            case 8:
            case 9:
            case 10:
            case 11:
            case 12:
            case 13:
                ThirdParties.i.FlurryEvents("Question number " + questionNo + " win");
                ThirdParties.i.GA_LogScreen("Question number " + questionNo + " win");
                break;

            case 2:
            case 7:
                // Cases 2 and 7 share this block, so the inner test picks the label.
                if(questionNo == 2)
                {
                    ThirdParties.i.FlurryEvents("1st Checkpoint Crossed");
                    ThirdParties.i.GA_LogScreen("1st Checkpoint Crossed");
                }
                else
                {
                    ThirdParties.i.FlurryEvents("2nd Checkpoint Crossed");
                    ThirdParties.i.GA_LogScreen("2nd Checkpoint Crossed");
                }
                break;
            case 14:
                ThirdParties.i.FlurryEvents("7 Crore Won");
                ThirdParties.i.GA_LogScreen("7 Crore Won");
                break;
        }
    }

    /// <summary>
    /// Sets b_isReviewShown first so ShowMessege won't schedule the prompt again, then resets the
    /// review state and asks at once.
    /// </summary>
    void RateMyApp()
    {
        Debug.Log("Show Alert Rate My App");
        ThirdParties.i.b_isReviewShown = true;
        EtceteraAndroid.resetAskForReview();
        EtceteraAndroid.askForReviewNow("Please rate Millionaire 2015", "It will really make us happy if you do...", false);
    }

    /// <summary>
    /// questionNo must be raised before MainGameData, because the marker, the stars and the
    /// question table all follow it.
    /// </summary>
    public void NextQuestion()
    {
        ClearAllOptions();
        questionNo++;

        MainGameData();
    }

    /// <summary>
    /// Blanks the question and the four labels so old text isn't shown during the load delay.
    /// </summary>
    public void ClearAllOptions()
    {
        Main_Question.transform.GetComponent<Text>().text = string.Empty;
        optionContainer.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = string.Empty;
        optionContainer.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = string.Empty;
        optionContainer.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = string.Empty;
        optionContainer.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().text = string.Empty;
    }

    /// <summary>
    /// Called every 0.25 s by InvokeRepeating from GiveResult. Ticks 0 to 11 flash the buttons; the
    /// 13th call, with swapCount at 12, ends the animation.
    /// </summary>
    void SwapSprites()
    {
        if (swapCount == 12)
        {
            // The result box opens only when no lifeline is pending, or on a correct Double Dip
            // guess; a wrong first Double Dip guess skips it so the player can try again.
            if (!LifeLineBool)

                ShowMessege();

            else if (LifeLineBool && LifeLineString == "DoubleDip" && rightAnswer == true)
            {
                ShowMessege();
            }
            isOptionTappable = true;
            CancelInvoke("SwapSprites");
            // Tick 11 is odd and leaves the correct button on sprite 1, so it is reset to plain
            // here; the wrong button keeps sprite 2 until MainGameData resets all options.
            GameObject.Find(main_data.ANS).GetComponentInChildren<Image>().sprite = CorrectOptImages[0];
            swapCount = 0;
            return;
        }

        // The correct answer is revealed unless a lifeline is still active, so a wrong first
        // Double Dip guess keeps it hidden.
        if (!LifeLineBool)
        {
            ShowCorrectAnswer();
        }

        else if (LifeLineString == "DoubleDip" && rightAnswer == true)
        {
            // Re-enables the button that AnswerClicked disabled on the first Double Dip guess.
            optionContainer.transform.Find(answerBtnName).GetComponent<Button>().interactable = true;
            ShowCorrectAnswer();
        }

        // A wrong pick also flashes the tapped button with the wrong frame.
        if(!rightAnswer)
            ShowWrongAnswer();

        swapCount++;
    }

    /// <summary>
    /// Alternates the correct option's images by tick parity, with sprite 0 on even ticks and
    /// sprite 1 on odd ticks, so 12 ticks give six flashes. On a right answer, the CurrentQuestion
    /// marker also alternates between sprites 4 and 3.
    /// </summary>
    void ShowCorrectAnswer()
    {
        GameObject correctAnswer = GameObject.Find(main_data.ANS);
        GameObject currentAnswer = GameObject.Find("CurrentQuestion");
        // GameObject.Find returns null for inactive or absent objects, and either block is then
        // skipped.
        if (correctAnswer)
        {
            Image[] correctImages = correctAnswer.GetComponentsInChildren<Image>();
            if (swapCount % 2 == 0)
            {

                foreach (Image item in correctImages)
                {
                    item.sprite = CorrectOptImages[0];

                }
            }
            else
            {
                foreach (Image item in correctImages)
                {
                    item.sprite = CorrectOptImages[1];

                }
            }
        }

        if(currentAnswer && rightAnswer == true)
        {
            Image[] currentImages = currentAnswer.GetComponentsInChildren<Image>();
            if(swapCount % 2 == 0)
            {
                foreach (Image item in currentImages)
                {
                    item.sprite = CorrectOptImages[4];

                }
            }
            else
            {
                foreach (Image item in currentImages)
                {
                    item.sprite = CorrectOptImages[3];

                }
            }
        }
    }

    /// <summary>
    /// Uses the same parity flashing on the tapped button, between sprite 0 and sprite 2.
    /// </summary>
    void ShowWrongAnswer()
    {
        GameObject wrongAnswer = GameObject.Find(answerBtnName);

        if (wrongAnswer)
        {
            Image[] wrongImages = wrongAnswer.GetComponentsInChildren<Image>();
            if (swapCount % 2 == 0)
            {

                foreach (Image item in wrongImages)
                {
                    item.sprite = CorrectOptImages[0];
                }
            }
            else
            {
                foreach (Image item in wrongImages)
                {
                    item.sprite = CorrectOptImages[2];
                }
            }
        }
    }

    /// <summary>
    /// Updates achievements, then sends the score online; without internet nothing is sent, though
    /// callers have already added it to the local TotalPrize. An unregistered player is sent to
    /// registration, and the score and question number are stored on DocumentClass with
    /// registerFromScoreSubmit set.
    /// </summary>
    void SubmitScoreToGlobalLeaderboard(int ScoreToSubmit, int SubmitQ_Num)
    {
        AchievementUpdate();
        print("P_REGISTEREDUSER = " + PlayerPrefs.GetInt("P_REGISTEREDUSER"));
        if (ThirdParties.i.IsInternetAvailable())
        {
            if (PlayerPrefs.GetInt("P_REGISTEREDUSER") == 0)
            {
                DocumentClass._docClass.registerFromScoreSubmit = true;
                RegisterUser._obj.m_RegisterGamer();
                DocumentClass._docClass.ScoreAfterRegister = ScoreToSubmit;
                DocumentClass._docClass.QueNoAfterRegister = SubmitQ_Num;
            }
            else
            {
                LeaderboardData._obj.m_SubmitScore(ScoreToSubmit, SubmitQ_Num);
            }
        }
    }

    /// <summary>
    /// Starts registration only, without storing a score.
    /// </summary>
    void RegisterUserBeforeSubmit()
    {
        RegisterUser._obj.m_RegisterGamer();
    }

    /// <summary>
    /// A wrong answer keeps the prize of the last checkpoint passed: levels 1 to 2 keep
    /// prizeArray[0], levels 3 to 7 keep prizeArray[2], and 8 and up keep prizeArray[7]. For
    /// example, wrong at 5 adds 500 and wrong at 10 adds 20000. The amount goes to TotalPrize, the
    /// leaderboard, the global submit (with the checkpoint index as question number) and the result
    /// box.
    /// </summary>
    void CalculateTotalPrize()
    {
        Debug.Log("Question Number================" + questionNo +"\tMoney =======" +  prizeArray[questionNo]);
        if (questionNo <= 2)
        {
            PlayerPrefs.SetString("TotalPrize", DocumentClass.AddNumberStrings(PlayerPrefs.GetString("TotalPrize"), prizeArray[0].ToString()));
            ThirdParties.i.ReportScoreFunc(double.Parse(PlayerPrefs.GetString("TotalPrize")), ThirdParties.i._leaderboardID);
            ScoreToSubmit = prizeArray[0];
            SubmitScoreToGlobalLeaderboard(ScoreToSubmit,0);
            messegeBox.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = prizeArrayString[0];
            messegeBox.transform.GetChild(0).transform.GetChild(2).GetComponent<Image>().sprite = CurrencySymbol();
        }
        else if (questionNo > 2 && questionNo <= 7)
        {
            PlayerPrefs.SetString("TotalPrize", DocumentClass.AddNumberStrings(PlayerPrefs.GetString("TotalPrize"), prizeArray[2].ToString()));
            ThirdParties.i.ReportScoreFunc(double.Parse(PlayerPrefs.GetString("TotalPrize")), ThirdParties.i._leaderboardID);
            ScoreToSubmit = prizeArray[2];
            SubmitScoreToGlobalLeaderboard(ScoreToSubmit, 2);
            messegeBox.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = prizeArrayString[2];
            messegeBox.transform.GetChild(0).transform.GetChild(2).GetComponent<Image>().sprite = CurrencySymbol();
        }
        else if (questionNo > 7)
        {
            PlayerPrefs.SetString("TotalPrize", DocumentClass.AddNumberStrings(PlayerPrefs.GetString("TotalPrize"), prizeArray[7].ToString()));
            ThirdParties.i.ReportScoreFunc(double.Parse(PlayerPrefs.GetString("TotalPrize")), ThirdParties.i._leaderboardID);
            ScoreToSubmit = prizeArray[7];
            SubmitScoreToGlobalLeaderboard(ScoreToSubmit, 7);
            messegeBox.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = prizeArrayString[7];
            messegeBox.transform.GetChild(0).transform.GetChild(2).GetComponent<Image>().sprite = CurrencySymbol();
        }

        Debug.Log("Total Amount Won till now = " + PlayerPrefs.GetString("TotalPrize"));
    }

    /// <summary>
    /// Slides the CurrentQuestion marker to the prize tree row for questionNo and keeps its x. Rows
    /// run about 30 units apart, from -208 at level 1 to 185 at level 14; any other level logs and
    /// leaves the marker where it is.
    /// </summary>
    void SetCurrentQuestionPatch()
    {
        Debug.Log("In Set Current Question");
        Vector3 tempPos = GameObject.Find("CurrentQuestion").GetComponent<RectTransform>().anchoredPosition;
        switch (questionNo)
        {
            case 1:
                GameObject.Find("CurrentQuestion").GetComponent<RectTransform>().anchoredPosition = new Vector2(tempPos.x, -208.0f);
                break;
            case 2:
                GameObject.Find("CurrentQuestion").GetComponent<RectTransform>().anchoredPosition = new Vector2(tempPos.x, -178.0f);
                break;
            case 3:
                GameObject.Find("CurrentQuestion").GetComponent<RectTransform>().anchoredPosition = new Vector2(tempPos.x, -148.0f);
                break;
            case 4:
                GameObject.Find("CurrentQuestion").GetComponent<RectTransform>().anchoredPosition = new Vector2(tempPos.x, -118.0f);
                break;
            case 5:
                GameObject.Find("CurrentQuestion").GetComponent<RectTransform>().anchoredPosition = new Vector2(tempPos.x, -87.0f);
                break;
            case 6:
                GameObject.Find("CurrentQuestion").GetComponent<RectTransform>().anchoredPosition = new Vector2(tempPos.x, -57.0f);
                break;
            case 7:
                GameObject.Find("CurrentQuestion").GetComponent<RectTransform>().anchoredPosition = new Vector2(tempPos.x, -26.0f);
                break;
            case 8:
                GameObject.Find("CurrentQuestion").GetComponent<RectTransform>().anchoredPosition = new Vector2(tempPos.x, 4.0f);
                break;
            case 9:
                GameObject.Find("CurrentQuestion").GetComponent<RectTransform>().anchoredPosition = new Vector2(tempPos.x, 34.0f);
                break;
            case 10:
                GameObject.Find("CurrentQuestion").GetComponent<RectTransform>().anchoredPosition = new Vector2(tempPos.x, 65.0f);
                break;
            case 11:
                GameObject.Find("CurrentQuestion").GetComponent<RectTransform>().anchoredPosition = new Vector2(tempPos.x, 95.0f);
                break;
            case 12:
                GameObject.Find("CurrentQuestion").GetComponent<RectTransform>().anchoredPosition = new Vector2(tempPos.x, 125.0f);
                break;
            case 13:
                GameObject.Find("CurrentQuestion").GetComponent<RectTransform>().anchoredPosition = new Vector2(tempPos.x, 155.0f);
                break;
            case 14:
                GameObject.Find("CurrentQuestion").GetComponent<RectTransform>().anchoredPosition = new Vector2(tempPos.x, 185.0f);
                break;
            default:
                Debug.Log("None of the Above");
                break;
        }
    }

    /// <summary>
    /// Clears isMessageBoxShown, then leaves for the GameWin scene through AutoFade with
    /// DocumentClass's fadeTime and black.
    /// </summary>
    void GameWin()
    {
        isMessageBoxShown = false; 
        AutoFade.LoadLevel("GameWin", DocumentClass._docClass.fadeTime, DocumentClass._docClass.fadeTime, Color.black);
    }

    /// <summary>
    /// Shows the confirm popup for the lifeline in LifeLineString and turns the key into a readable
    /// title; an unknown key leaves the name part of the title empty.
    /// </summary>
    public void ShowLifeLinePopUp()
    {
		DocumentClass.CurrentScene = "LifeLinePopUp";
        LifeLinePopUp.transform.gameObject.SetActive(true);
        string lifeLineName = string.Empty;
        switch (LifeLineString)
        {
            case "AudiencePoll":
                lifeLineName = "Audience Poll";
                break;

            case "DoubleDip":
                lifeLineName = "Double Dip";
                break;

            case "5050":
                lifeLineName = "50 50";
                break;

            case "FlipQuestion":
                lifeLineName = "Flip Question";
                break;

        }
        LifeLinePopUp.transform.Find("PopUp").transform.Find("box").Find("LifeLineText").GetComponent<Text>().text = "Life Line \"" +lifeLineName + "\"";
    }

    public void HideLifeLinePopUp()
    {
		DocumentClass.CurrentScene = "MainGameScene";
        LifeLinePopUp.transform.gameObject.SetActive(false);
    }

    /// <summary>
    /// Applies the confirmed lifeline, and does nothing if LifeLineBool is false. The matching
    /// button under LifeLineContainer is crossed out and disabled, and nothing in this script
    /// re-enables it afterwards.
    /// </summary>
    public void LifeLineTaken()
    {
        SoundManager._obj.PlayLifeLineTakenMusic();

        Debug.Log("In LifeLineTaken");

        if (LifeLineBool)
        {
            GameObject.Find("LifeLineContainer").transform.Find(LifeLineString).transform.Find("Cross").gameObject.SetActive(true);
            GameObject.Find("LifeLineContainer").transform.Find(LifeLineString).GetComponent<Button>().interactable = false;

            if (LifeLineString == "AudiencePoll")
            {
                // The poll screen opens after 1 s; the shares are computed now, so they are ready
                // when Update ends the poll.
                Invoke("PublicPollGraph", 1.0f);

                switch (main_data.ANS)
                {
                    case "A":

                        // The correct option gets a whole number from 45 to 79, since integer
                        // Random.Range excludes its max. The next two options take random floats
                        // from what remains, and the last gets the rest, so the four total 100.
                        // For example: A=60, B=25 of 40, C=10 of 15, D=5.
                        audience_poll.A = UnityEngine.Random.Range(45, 80);
                        audience_poll.B = UnityEngine.Random.Range(0.0f, 100.0f - audience_poll.A);
                        audience_poll.C = UnityEngine.Random.Range(0.0f, 100.0f - audience_poll.A - audience_poll.B);
                        audience_poll.D = 100.0f - audience_poll.A - audience_poll.B - audience_poll.C;
                        break;

                    case "B":
                        audience_poll.B = UnityEngine.Random.Range(45, 80);
                        // Same scheme with a different fill order; options filled later tend to
                        // get smaller shares.
                        audience_poll.D = UnityEngine.Random.Range(0.0f, 100.0f - audience_poll.B);
                        audience_poll.A = UnityEngine.Random.Range(0.0f, 100.0f - audience_poll.B - audience_poll.D);
                        audience_poll.C = 100.0f - audience_poll.B - audience_poll.D - audience_poll.A;
                        break;

                    case "C":

                        audience_poll.C = UnityEngine.Random.Range(45, 80);
                        audience_poll.D = UnityEngine.Random.Range(0.0f, 100.0f - audience_poll.C);
                        audience_poll.A = UnityEngine.Random.Range(0.0f, 100.0f - audience_poll.C - audience_poll.D);
                        audience_poll.B = 100.0f - audience_poll.C - audience_poll.D - audience_poll.A;
                        break;

                    case "D":

                        audience_poll.D = UnityEngine.Random.Range(45, 80);
                        audience_poll.A = UnityEngine.Random.Range(0.0f, 100.0f - audience_poll.D);
                        audience_poll.B = UnityEngine.Random.Range(0.0f, 100.0f - audience_poll.D - audience_poll.A);
                        audience_poll.C = 100.0f - audience_poll.D - audience_poll.A - audience_poll.B;
                        break;
                }
            }
            else if (LifeLineString == "DoubleDip")
            {

            }
            else if (LifeLineString == "5050")
            {
                // The three wrong letters are listed, and the one at a random index from 0 to 2 is
                // kept; the coroutine removes the other two.
                List<string> FiftyFiftyList = new List<string>();
                switch (main_data.ANS)
                {
                    case "A":
                        FiftyFiftyList.Add("B");
                        FiftyFiftyList.Add("C");
                        FiftyFiftyList.Add("D");
                        int RandomOpt = UnityEngine.Random.Range(0, 3);

                        StartCoroutine(ApplyFiftyLifeline(FiftyFiftyList, RandomOpt));
                        break;
                    case "B":
                        FiftyFiftyList.Add("C");
                        FiftyFiftyList.Add("D");
                        FiftyFiftyList.Add("A");
                        RandomOpt = UnityEngine.Random.Range(0, 3);

                        StartCoroutine(ApplyFiftyLifeline(FiftyFiftyList, RandomOpt));
                        break;
                    case "C":
                        FiftyFiftyList.Add("D");
                        FiftyFiftyList.Add("A");
                        FiftyFiftyList.Add("B");
                        RandomOpt = UnityEngine.Random.Range(0, 3);

                        StartCoroutine(ApplyFiftyLifeline(FiftyFiftyList, RandomOpt));
                        break;
                    case "D":
                        FiftyFiftyList.Add("A");
                        FiftyFiftyList.Add("B");
                        FiftyFiftyList.Add("C");
                        RandomOpt = UnityEngine.Random.Range(0, 3);

                        StartCoroutine(ApplyFiftyLifeline(FiftyFiftyList, RandomOpt));
                        break;
                }
            }
            else if (LifeLineString == "FlipQuestion")
            {
                // Reloads the same level. Because SetOfflineData already advanced the stored row,
                // the next row is fetched; a one-row table wraps back to the same question.
                ClearAllOptions();
                MainGameData();
            }
        }
    }

    public void NextQuestion_Testing()
    {

    }

    /// <summary>
    /// After half a second, this re-enables lifeline taps, lets AnswerClicked accept answers, and
    /// disables and blanks each listed option except the one at RandomOpt. For example, ANS C gives
    /// D, A, B; RandomOpt 1 keeps A, so C and A remain.
    /// </summary>
    IEnumerator ApplyFiftyLifeline(List<string> FiftyFiftyList, int RandomOpt)
    {
        yield return new WaitForSeconds(0.5f);
        DocumentClass._docClass.isLifeLineTappable = true;
        isFiftyFiftyFinished = true;
        SoundManager._obj.PlayFiftyFiftyMusic();

        for (int i = 0; i < FiftyFiftyList.Count; i++)
        {
            if (RandomOpt != i)
            {
                optionContainer.transform.Find(FiftyFiftyList[i]).GetComponent<Button>().interactable = false;
                optionContainer.transform.Find(FiftyFiftyList[i]).transform.GetChild(0).GetComponent<Text>().text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Opens the poll for 7 s. StartTimer arms the countdown in Update, the back button is hidden
    /// and disabled until the result, and the bars start bouncing.
    /// </summary>
    public void PublicPollGraph()
    {
		DocumentClass.CurrentScene = "PublicPollCalculate";
        StartTimer(7.0f);
        SoundManager._obj.PlayAudiencePollMusic();
        PublicPoll.transform.gameObject.SetActive(true);
        PublicPoll.transform.Find("BackToGame").GetComponent<Button>().interactable = false;
        PublicPoll.transform.Find("BackToGame").gameObject.SetActive(false);

        ScaleBar();
    }

    /// <summary>
    /// Each bar ping-pongs its y scale to 0 and back with no end, over 0.425, 0.475, 0.4 and 0.45
    /// s, so the bars move out of step; only iTween.Stop ends it.
    /// </summary>
    void ScaleBar()
    {
        iTween.ScaleTo(PublicPoll.transform.FindChild("PollA").gameObject, iTween.Hash("y", 0f, "time", TweenTime * 0.85f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        iTween.ScaleTo(PublicPoll.transform.FindChild("PollB").gameObject, iTween.Hash("y", 0f, "time", TweenTime * 0.95f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        iTween.ScaleTo(PublicPoll.transform.FindChild("PollC").gameObject, iTween.Hash("y", 0f, "time", TweenTime * 0.8f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        iTween.ScaleTo(PublicPoll.transform.FindChild("PollD").gameObject, iTween.Hash("y", 0f, "time", TweenTime * 0.9f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
    }

    /// <summary>
    /// Arms the countdown that Update runs down each frame.
    /// </summary>
    void StartTimer(float time)
    {
        timing = true;

        countdown = time;
    }

    /// <summary>
    /// Clearing LifeLineBool lets AnswerClicked accept answers again. Each bar's y scale is then
    /// set to its share: 62.4 shows as 62.40% with a scale of 0.624, and 7.5 shows as 07.50%.
    /// </summary>
    void ShowPublicPollResult()
    {
		DocumentClass.CurrentScene = "PublicPollResult";
        LifeLineBool = false;

        iTween.Stop(PublicPoll.transform.FindChild("PollA").gameObject);
        iTween.Stop(PublicPoll.transform.FindChild("PollB").gameObject);
        iTween.Stop(PublicPoll.transform.FindChild("PollC").gameObject);
        iTween.Stop(PublicPoll.transform.FindChild("PollD").gameObject);
        PublicPoll.transform.Find("BackToGame").GetComponent<Button>().interactable = true;
        PublicPoll.transform.Find("BackToGame").gameObject.SetActive(true);

        PublicPoll.transform.FindChild("PercentageText").GetChild(0).GetComponent<Text>().text = string.Format("{0:00.00}", audience_poll.A) + "%";
        PublicPoll.transform.FindChild("PercentageText").GetChild(1).GetComponent<Text>().text = string.Format("{0:00.00}", audience_poll.B) + "%";
        PublicPoll.transform.FindChild("PercentageText").GetChild(2).GetComponent<Text>().text = string.Format("{0:00.00}", audience_poll.C) + "%";
        PublicPoll.transform.FindChild("PercentageText").GetChild(3).GetComponent<Text>().text = string.Format("{0:00.00}", audience_poll.D) + "%";

        PublicPoll.transform.FindChild("PollA").transform.localScale = new Vector3(1f, audience_poll.A / 100);
        PublicPoll.transform.FindChild("PollB").transform.localScale = new Vector3(1f, audience_poll.B / 100);
        PublicPoll.transform.FindChild("PollC").transform.localScale = new Vector3(1f, audience_poll.C / 100);
        PublicPoll.transform.FindChild("PollD").transform.localScale = new Vector3(1f, audience_poll.D / 100);
    }

    /// <summary>
    /// Closes the poll screen and makes lifelines tappable again.
    /// </summary>
    public void HidePublicPollGraph()
    {
        DocumentClass._docClass.isLifeLineTappable = true;
		DocumentClass.CurrentScene = "MainGameScene";
        PublicPoll.transform.gameObject.SetActive(false);
    }

	/// <summary>
	/// Shows the quit confirmation together with the sound and speak toggles, which stay hidden
	/// during play.
	/// </summary>
	public void ShowQuitGamePopUp()
	{
		DocumentClass.CurrentScene = "QuitGamePopUp";
		QuitCurrentGame.SetActive(true);
        SoundBtn.SetActive(true);
        SpeakText.SetActive(true);
	}

	public void HideQuitGamePopUp()
	{
		DocumentClass.CurrentScene = "MainGameScene";
		QuitCurrentGame.SetActive(false);
        SoundBtn.SetActive(false);
        SpeakText.SetActive(false);
	}

	public void GameQuit()
	{
        ShowQuitMessege();
	}

    /// <summary>
    /// Walking away keeps the prize of the last level cleared, prizeArray[questionNo - 1]; quitting
    /// on question 5 keeps 2,000, and quitting on question 1 keeps nothing. That amount is added to
    /// TotalPrize, reported, submitted and shown with a Play Again button.
    /// </summary>
    public void ShowQuitMessege()
    {
        Debug.Log("Question Number================" + questionNo + "\tMoney =======" + prizeArray[questionNo]);
        EtceteraAndroid.stop();
        PlayerPrefs.SetString("TotalPrize", DocumentClass.AddNumberStrings(PlayerPrefs.GetString("TotalPrize"), prizeArray[questionNo - 1].ToString()));
        ThirdParties.i.ReportScoreFunc(double.Parse(PlayerPrefs.GetString("TotalPrize")), ThirdParties.i._leaderboardID);
        ScoreToSubmit = prizeArray[questionNo-1];
        SubmitScoreToGlobalLeaderboard(ScoreToSubmit, questionNo - 1);
        DocumentClass.CurrentScene = "GameQuitScene";
        isMessageBoxShown = true;
        messegeBox.transform.gameObject.SetActive(true);
        Debug.Log("Quit with question no " + questionNo);
        // On question 1 nothing has been won, so the message reads as a loss rather than a win.
        if (questionNo == 1)
        {
            messegeBox.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = "Oh No! You quit the game.";
        }
        else
        {
            messegeBox.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = "Congratulations! Well Played, You've won.";
        }
        messegeBox.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = prizeArrayString[questionNo - 1];
        messegeBox.transform.GetChild(0).transform.GetChild(2).GetComponent<Image>().sprite = CurrencySymbol();

        messegeBox.transform.FindChild("nextBtn").transform.FindChild("PlayGame").GetComponent<Text>().text = "Play Again";
        Debug.Log("Total Amount Won till now = " + PlayerPrefs.GetString("TotalPrize"));

    }
}
