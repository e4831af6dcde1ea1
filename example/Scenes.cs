// The host's part of the scenes: what Unity's scene files hold. Each builder makes the objects,
// names, children and inspector fields that the scene's scripts read, and wires every button.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public const string FirstScene = "Loading";
	const string Api = "http://quiz-data.example/api/";

	public static void Register()
	{
		UnityPlayer.RegisterScene(FirstScene, BuildLoading);
		UnityPlayer.RegisterScene("IntroScreen", BuildIntro);
		UnityPlayer.RegisterScene("FastestFingerFirst", BuildFastestFinger);
		UnityPlayer.RegisterScene("MainGameScene", BuildMainGame);
		UnityPlayer.RegisterScene("GameWin", BuildGameWin);
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent.transform);
		go.SetActive(active);
		return go;
	}

	static GameObject Label(string name, GameObject parent, string text = "", bool active = true)
	{
		GameObject go = Make(name, parent, active);
		go.AddComponent<Text>().text = text;
		return go;
	}

	static GameObject Picture(string name, GameObject parent)
	{
		GameObject go = Make(name, parent);
		go.AddComponent<Image>();
		return go;
	}

	static GameObject Btn(string name, GameObject parent, Action onClick, bool active = true)
	{
		GameObject go = Picture(name, parent);
		go.SetActive(active);
		go.AddComponent<Button>().onClick.AddListener(onClick);
		return go;
	}

	static GameObject Offscreen(GameObject go, float x, float y)
	{
		go.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
		return go;
	}

	static Sprite[] Sprites(int count)
	{
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++)
			sprites[i] = Sprite.Create(new Texture2D(100, 100), new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f));
		return sprites;
	}

	/// <summary>
	/// A toggle button whose child 0 shows "on" and child 1 "off".
	/// </summary>
	static GameObject Toggle(string name, GameObject parent, Action onClick)
	{
		GameObject go = Btn(name, parent, onClick);
		Label(name + "On", go, name + " on");
		Label(name + "Off", go, name + " off");
		return go;
	}

	static ButtonHandler Handler()
	{
		return Make("ButtonHandler").AddComponent<ButtonHandler>();
	}

	static GameObject Prefab(string name)
	{
		GameObject holder = Make("Prefabs", null, false);
		return Make(name, holder);
	}

	static void BuildLoading()
	{
		Make("DocumentClass").AddComponent<DocumentClass>();
		SoundManager sound = Make("SoundManager").AddComponent<SoundManager>();
		string[] effects = { "Intro", "LockAnswer", "FiftyFifty", "Clap", "AudiencePoll", "Question", "FastestFinger", "QuestionAsked", "LifeLineTaken", "Fireworks" };
		sound.gameSFX = new AudioSource[effects.Length];
		for (int i = 0; i < effects.Length; i++)
			sound.gameSFX[i] = Make(effects[i], sound.gameObject).AddComponent<AudioSource>();
		Make("LoadingScript").AddComponent<LoadingScript>();
		Label("LoadingText", null, "Loading...");
	}

	/// <summary>
	/// The name entry panel with RegisterUser, and the welcome text and edit button it shows.
	/// </summary>
	static GameObject NameEntry(ButtonHandler handler)
	{
		GameObject panel = Offscreen(Make("EnterName"), 10000, 10000);
		RegisterUser register = panel.AddComponent<RegisterUser>();
		register.link_register_user = Api + "register_user";
		register.WelcomeText = Label("WelcomeText", null, string.Empty, false);
		register.EditButn = Btn("EditName", null, handler.OnNameEdit, false);
		Label("EnterNameTitle", panel, "Enter your name");
		InputBox box = Make("InputBox", panel).AddComponent<InputBox>();
		box.ipText = Make("NameInput", panel);
		InputField field = box.ipText.AddComponent<InputField>();
		field.onValueChanged.AddListener(text => box.onClickedInputBox(field));
		box.continueButn = Btn("Continue", panel, handler.OnNameSubmitted, false);
		box.requiredText = Label("RequiredText", panel, "Name must have at least 3 characters", false);
		return panel;
	}

	/// <summary>
	/// The global ranking screen, kept above the screen until shown, with LeaderboardData on its grid.
	/// </summary>
	static void GlobalRanking(ButtonHandler handler)
	{
		GameObject screen = Offscreen(Make("LeaderboardScreen"), 0, 550);
		Label("RankingTitle", screen, "Global Ranking");
		GameObject board = Make("Leaderboard", screen);
		GameObject grid = Make("LeaderboardGrid", board);
		LeaderboardData data = grid.AddComponent<LeaderboardData>();
		data.link_update_score = Api + "update_score";
		data.link_get_leaderboard = Api + "get_leaderboard";
		data._parentLeaderboardData = grid;
		data.LeaderBoardScreen = screen;
		data.m_strip = Prefab("RankStrip");
		Picture("StripBack", data.m_strip);
		Label("Rank", data.m_strip);
		Label("Name", data.m_strip);
		Label("Score", data.m_strip);
		data.youRank = Make("YouRank", screen);
		Label("YouRankNo", data.youRank);
		Label("YouName", data.youRank);
		Label("YouScore", data.youRank);
		Btn("RankingBack", screen, handler.OnGlobalRankingBack);
	}

	static void YoYo()
	{
		GameObject yoyo = Make("YoYo");
		yoyo.transform.position = new Vector3(0, 7, 0);
		YoYoController controller = yoyo.AddComponent<YoYoController>();
		yoyo.AddComponent<Image>();
		yoyo.AddComponent<Button>().onClick.AddListener(controller.YoyoClicked);
		controller.rope = Picture("Rope", yoyo);
		controller.rope.SetActive(false);
		controller.finalY = 3;
	}

	static void BuildIntro()
	{
		ButtonHandler handler = Handler();
		IntroScript intro = Make("IntroScript").AddComponent<IntroScript>();
		intro.introLogo = Label("IntroLogo", null, "Quiz");
		intro.CurrencyTreeImages = Sprites(5);
		intro.CurrencyIconImages = Sprites(5);
		Picture("introMoneyTree", null);
		Btn("CurrencyBtn", null, handler.OnCurrrencyChange);
		Btn("Play", null, handler.OnPlayClicked);
		Btn("Quit", null, handler.OnQuitClicked);
		Btn("GlobalRanking", null, handler.OnGlobalRanking);
		Btn("Achievements", null, handler.OnAchievementClicked);
		Btn("PlayGamesLeaderboard", null, handler.OnLeaderboardClicked);

		intro._patchSet = Btn("SettingsBackdrop", null, handler.OnPatchClicked, false);
		intro.SettingsBtn = Btn("SettingsBtn", null, handler.OnSettingsClicked);
		intro.SoundBtn = Toggle("SoundBtn", intro.SettingsBtn, handler.SoundOnOff);
		intro.SpeakText = Toggle("SpeakText", intro.SettingsBtn, handler.SpeakOnOff);
		Btn("ShareBtn", intro.SettingsBtn, handler.OnIntroShare);
		Btn("RateBtn", intro.SettingsBtn, handler.OnRateUs);
		Btn("MoreGamesBtn", intro.SettingsBtn, handler.OnMoreGames);
		for (int i = 0; i < 5; i++)
		{
			GameObject item = intro.SettingsBtn.transform.GetChild(i).gameObject;
			SettingBtnAnimation fan = item.AddComponent<SettingBtnAnimation>();
			fan.Angle = 90 + 45 * i;
			fan.delay = 0.05f * i;
			item.SetActive(false);
		}

		intro.CurrencyPatch = Make("CurrencyPatch");
		Label("CurrencyTitle", intro.CurrencyPatch, "Choose your currency");
		intro.CurrencyContainer = Make("CurrencyContainer", intro.CurrencyPatch);
		foreach (string currency in new[] { "DollarCurrency", "GBPCurrency", "EuroCurrency", "YenCurrency", "SwissCurrency" })
			Btn(currency, intro.CurrencyContainer, handler.OnCurrencyClicked);
		Btn("CurrencyBack", intro.CurrencyPatch, handler.OnCurrencyBack);

		intro.UpdatePopUp = Make("UpdatePopUp");
		Btn("UpdateNow", intro.UpdatePopUp, handler.UpdateClicked);
		Btn("UpdateLater", intro.UpdatePopUp, handler.UpdateLaterClicked);
		Label("UpdateText", intro.UpdatePopUp);

		intro.ExitPopUp = Make("ExitPopUp");
		Label("ExitText", intro.ExitPopUp, "Do you want to exit?");
		Btn("ExitYes", intro.ExitPopUp, handler.ExitYes);
		Btn("ExitNo", intro.ExitPopUp, handler.ExitNo);

		intro.moreGames = Offscreen(Make("MoreGames"), 0, -550);
		GameObject grid = Make("MoreGamesGrid", intro.moreGames);
		MoreGamesData moreGames = grid.AddComponent<MoreGamesData>();
		moreGames.m_strip = Prefab("MoreGamesStrip");
		moreGames.m_strip.AddComponent<Button>();
		Picture("Icon", moreGames.m_strip);
		Label("GameName", moreGames.m_strip);
		Btn("MoreGamesBack", intro.moreGames, handler.OnHideMoreGames);

		intro.EnterNameScreen = NameEntry(handler);
		GlobalRanking(handler);
		YoYo();
	}

	static GameObject Options(GameObject parent, Action onClick)
	{
		GameObject options = Make("Options", parent);
		foreach (string letter in new[] { "A", "B", "C", "D" })
			Label(letter + "Text", Btn(letter, options, onClick));
		return options;
	}

	static void BuildFastestFinger()
	{
		ButtonHandler handler = Handler();
		FastestFingerScript fff = Make("FastestFinger").AddComponent<FastestFingerScript>();
		Label("Title", null, "Fastest Finger First");
		fff.FFF_Question = Label("Question", null);
		fff.countDownTimer = Label("Timer", null, "10.00");
		fff.optionContainer = Options(null, handler.OptionBtnClicked);
		fff.fff_won_image = Make("FFFResult");
		fff.winText = Label("winText", fff.fff_won_image);
		Label("PlayGame", Btn("nextBtn", fff.fff_won_image, handler.OnFFF_Clicked));
	}

	static void BuildMainGame()
	{
		ButtonHandler handler = Handler();
		GameObject lifeLines = Make("LifeLineContainer");
		foreach (string lifeLine in new[] { "AudiencePoll", "DoubleDip", "5050", "FlipQuestion" })
			Picture("Cross", Btn(lifeLine, lifeLines, handler.OnLifeLineClicked));
		Picture("CurrentQuestion", null);
		for (int i = 1; i <= 14; i++)
			Picture("Star" + i, null);

		MainGameScript game = Make("MainGame").AddComponent<MainGameScript>();
		game.Main_Question = Label("Question", null);
		game.optionContainer = Options(null, handler.AnswerBtnClicked);
		game.CorrectOptImages = Sprites(5);
		game.LifeLineTakenImages = Sprites(4);
		game.CurrencyTreeImages = Sprites(5);
		game.CurrencySymbolImages = Sprites(5);
		game.ProgressTree = Picture("ProgressTree", null);
		game.KBC_Logo = Picture("Logo", null);
		game.SoundBtn = Toggle("SoundBtn", null, handler.SoundOnOff);
		game.SpeakText = Toggle("SpeakText", null, handler.SpeakOnOff);
		Btn("ExitGame", null, handler.OnExitGameClicked);
		Btn("Share", null, handler.OnLevelOverShare);

		game.messegeBox = Make("MessageBox");
		GameObject message = Make("Message", game.messegeBox);
		Label("MessageText", message);
		Label("PrizeText", message);
		Picture("CurrencyImage", message);
		Label("PlayGame", Btn("nextBtn", game.messegeBox, handler.MessegeBoxBtnClicked));

		game.LifeLinePopUp = Make("LifeLinePopUp");
		GameObject box = Make("box", Make("PopUp", game.LifeLinePopUp));
		Label("LifeLineText", box);
		Btn("BtnYes", box, handler.LifeLinePopClicked);
		Btn("BtnNo", box, handler.LifeLinePopClicked);

		game.PublicPoll = Make("PublicPoll");
		Btn("BackToGame", game.PublicPoll, handler.ClosePublicPoll);
		GameObject percentages = Make("PercentageText", game.PublicPoll);
		foreach (string letter in new[] { "A", "B", "C", "D" })
		{
			Picture("Poll" + letter, game.PublicPoll);
			Label("Percent" + letter, percentages);
		}

		game.LockAnswerPopUp = Make("LockAnswerPopUp");
		Btn("LockYes", game.LockAnswerPopUp, handler.LockAnswerYes);
		Btn("LockNo", game.LockAnswerPopUp, handler.LockAnswerNo);

		game.QuitCurrentGame = Make("QuitCurrentGame");
		Label("QuitText", game.QuitCurrentGame, "Do you want to quit this game?");
		Btn("QuitYes", game.QuitCurrentGame, handler.QuitGameYes);
		Btn("QuitNo", game.QuitCurrentGame, handler.QuitGameNo);

		YoYo();
		NameEntry(handler);
		GlobalRanking(handler);
	}

	static void BuildGameWin()
	{
		ButtonHandler handler = Handler();
		GameWinScript win = Make("GameWin").AddComponent<GameWinScript>();
		win.MessegeBox = Make("WinMessage");
		Label("WinText", win.MessegeBox, "Congratulations! You've won 1 Million");
		win.CurrencySymbolImages = Sprites(5);
		Picture("Currency", win.MessegeBox);
		Make("Fireworks").AddComponent<FireworksScript>();
		Make("Sparkle").AddComponent<DestroyObj>().timer = 2;
		RotateWheels wheels = Make("Wheels").AddComponent<RotateWheels>();
		wheels.Wheel1 = Picture("Wheel1", wheels.gameObject);
		wheels.Wheel2 = Picture("Wheel2", wheels.gameObject);
		Btn("Share", null, handler.OnLevelOverShare);
		Btn("BackToIntro", null, handler.GotoIntroScreen);
		YoYo();
	}
}
