/*
 * Plays the intro scene through the host's text commands. Each test calls Intro, which can first
 * write a cross-promotion feed into the persistent data folder and point THIRD_PARTIES_FEED at it,
 * then starts the game and waits for the name panel. The feed has to be in place before Start,
 * because it is read once the game begins. Assertions read the rendered Screen text, the tappable
 * Buttons, PlayerPrefs, and the captured console Log, where platform calls such as OpenURL, share
 * and toast are written.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class IntroTests : GameTest
{
	/// <summary>
	/// The two games are listed in order, so MoreGamesListsTheFeedsGamesAndOpensTheTappedOne taps
	/// "2" and expects the second link, Racer.
	/// </summary>
	const string TwoGames = "{\"moreGamesList\":[{\"game_name\":\"Puzzle\",\"game_link\":\"http://games.example/puzzle\"},{\"game_name\":\"Racer\",\"game_link\":\"http://games.example/racer\"}]}";

	/// <summary>
	/// Starts with the cross-promotion FEED, if any, and waits until the intro's name panel is up.
	/// </summary>
	void Intro(string feed = null)
	{
		// Without a feed the variable stays null, as the GameTest constructor left it, so the game
		// starts with no cross-promotion data.
		if (feed != null)
		{
			// The feed file goes in the same folder the test later deletes in Dispose, so nothing
			// leaks between tests.
			string file = Path.Combine(Application.persistentDataPath, "feed.json");
			File.WriteAllText(file, feed);
			Environment.SetEnvironmentVariable("THIRD_PARTIES_FEED", file);
		}
		Start();
		// 4.5 seconds covers the loading scene's hand-off to IntroScreen, which LoadingTests puts
		// at three seconds, with time left for the name panel to appear.
		Play("wait 4.5");
	}

	[Fact]
	public void ShortNamesAreRefusedAGoodNameIsWelcomedAndRegistered()
	{
		Intro();
		Assert.Contains("EnterNameTitle", Screen);
		// The second, empty value replaces "alice", so this checks that an empty name is refused
		// and not merely that typing works.
		Play("type NameInput alice", "type NameInput ");
		Assert.DoesNotContain("Continue", Buttons);
		Assert.Contains("RequiredText", Screen);
		Play("type NameInput ab");
		Assert.DoesNotContain("Continue", Buttons);
		Assert.Contains("RequiredText", Screen);
		// Typed in capitals but welcomed as "Alice", so the name is shown title-cased. A name of
		// three or more letters clears RequiredText.
		Play("type NameInput ALICE");
		Assert.DoesNotContain("RequiredText", Screen);
		Play("tap Continue");
		Assert.Contains("WelcomeText: Welcome Alice\n", Screen);
		Assert.DoesNotContain("EnterNameTitle", Screen);
		Assert.Equal(1, PlayerPrefs.GetInt("P_REGISTEREDUSER"));
		// After Continue, registration has filled m_key with 32 lowercase hex digits and m_did
		// with the id the test server issued.
		Assert.Matches("^[0-9a-f]{32}$", PlayerPrefs.GetString("m_key"));
		Assert.Equal("1", PlayerPrefs.GetString("m_did"));
		Play("tap EditName");
		Assert.Contains("EnterNameTitle", Screen);
	}

	[Fact]
	public void SoundAndSpeechTogglesSwapTheirIconsAndAreKeptForTheNextLaunch()
	{
		Intro();
		// Tapping each toggle once stores 1 and mutes every game sound, so a stored 1 here means
		// sound or speech is turned off.
		Play("tap SettingsBtn", "wait 0.6", "tap SoundBtn", "tap SpeakText");
		Assert.Equal(1, PlayerPrefs.GetInt("musicOn"));
		Assert.Equal(1, PlayerPrefs.GetInt("speakOn"));
		Assert.True(SoundManager._obj.gameSFX.All(s => s.mute));
		// Host.Start reloads the first scene on the same data folder and PlayerPrefs, which acts
		// as the next launch. The Off icons must come back from the stored values.
		Host.Start();
		Play("wait 4.5", "tap SettingsBtn", "wait 0.6");
		Assert.Contains("SoundBtnOff", Screen);
		Assert.Contains("SpeakTextOff", Screen);
		// Checking that no label ends in "On:" shows that only the Off variants are shown, not
		// both.
		Assert.DoesNotContain("On:", Screen);
		Play("tap SoundBtn", "tap SpeakText");
		Assert.Equal(0, PlayerPrefs.GetInt("musicOn"));
		Assert.Equal(0, PlayerPrefs.GetInt("speakOn"));
		Assert.Contains("SoundBtnOn", Screen);
		Assert.Contains("SpeakTextOn", Screen);
		Assert.DoesNotContain("Off:", Screen);
	}

	[Fact]
	public void ChosenCurrencyIsStoredAndItsButtonDisabled()
	{
		Intro();
		// Dollar is the first-run default written during loading, so its button is already
		// disabled before any choice is made.
		Play("tap CurrencyBtn");
		Assert.DoesNotContain("DollarCurrency", Buttons);
		Play("tap EuroCurrency");
		Assert.Equal("Euro", PlayerPrefs.GetString("CurrencySelected"));
		Assert.DoesNotContain("EuroCurrency", Buttons);
		Assert.Contains("DollarCurrency", Buttons);
		Play("tap CurrencyBack");
		Assert.DoesNotContain("CurrencyTitle", Screen);
	}

	[Fact]
	public void SettingsButtonFansOutFiveButtonsAndASecondTapPutsThemAway()
	{
		Intro();
		// The first five children of SettingsBtn are the buttons that fan out. The test reads
		// their anchored positions directly.
		Transform fan = IntroScript._introScreen.SettingsBtn.transform;
		Play("tap SettingsBtn", "wait 0.6");
		for (int i = 0; i < 5; i++)
		{
			Vector2 at = ((RectTransform)fan.GetChild(i)).anchoredPosition;
			// Child i sits 100 units out at (90 + 45·i) degrees. For example, i=0 is at (0, 100),
			// i=2 at (−100, 0) and i=4 at (0, −100), so the fan spans a half circle from the top
			// round to the bottom.
			double angle = (90 + 45 * i) * Math.PI / 180;
			Assert.True(fan.GetChild(i).gameObject.activeSelf);
			Assert.Equal(100 * Math.Cos(angle), at.x, 0.01);
			Assert.Equal(100 * Math.Sin(angle), at.y, 0.01);
		}
		Play("tap SettingsBtn", "wait 0.6");
		for (int i = 0; i < 5; i++)
		{
			Assert.False(fan.GetChild(i).gameObject.activeSelf);
			// A second tap hides every child and brings it back to y 0, so the fan folds into the
			// button.
			Assert.Equal(0, ((RectTransform)fan.GetChild(i)).anchoredPosition.y);
		}
		Assert.DoesNotContain("SettingsBackdrop", Buttons);
		// Closing with back and then reopening, with a longer wait, must still expose all five
		// named buttons.
		Play("tap SettingsBtn", "wait 0.6", "back", "tap SettingsBtn", "wait 1");
		foreach (string item in new[] { "SoundBtn", "SpeakText", "ShareBtn", "RateBtn", "MoreGamesBtn" })
			Assert.Contains(item, Buttons);
	}

	[Fact]
	public void MoreGamesListsTheFeedsGamesAndOpensTheTappedOne()
	{
		Intro(TwoGames);
		Play("tap SettingsBtn", "wait 0.6", "tap MoreGamesBtn", "wait 0.6");
		Assert.Contains("GameName: Puzzle\n", Screen);
		Assert.Contains("GameName: Racer\n", Screen);
		Play("tap 2");
		Assert.Contains("[Application] OpenURL http://games.example/racer\n", Log);
		// Opening a listed game leaves the yoyo hidden.
		Assert.False(YoYoController._obj.isYoyoVisible);
	}

	[Fact]
	public void ActiveYoyoDropsOntoTheIntroAndOpensItsGame()
	{
		Intro("{\"yoyoGamesList\":[{\"game_Link\":\"http://games.example/yoyo\"}],\"YoYoActive\":1}");
		// With YoYoActive set to 1, the yoyo is visible half a second after the intro and has
		// dropped to a world y of 3.
		Play("wait 0.5");
		Assert.True(YoYoController._obj.isYoyoVisible);
		Assert.Equal(3, YoYoController._obj.transform.position.y, 0.001);
		Play("tap YoYo");
		Assert.Contains("[Application] OpenURL http://games.example/yoyo\n", Log);
	}

	[Fact]
	public void ShareSendsTheTextWithAScreenshot()
	{
		Intro();
		Play("tap SettingsBtn", "wait 0.6", "tap ShareBtn", "wait 1");
		// The screenshot is saved as myImage.png in the data folder, and its full path is the last
		// field of the logged share line.
		string image = Path.Combine(dataPath, "myImage.png");
		Assert.True(File.Exists(image));
		Assert.Contains("[EtceteraAndroid] share: Play the quiz with me! | Millionaire 2015 | Sharing a screenshot and text... | " + image + "\n", Log);
	}

	[Fact]
	public void UpdatePopupShowsTheFeedsTextAndRateUsOpensTheStore()
	{
		// The update popup is already up when the intro appears, carrying the feed's updateText.
		Intro("{\"b_isNewVersionAvailable\":true,\"updateText\":\"Version 2 is out\"}");
		Assert.Contains("UpdateText: Version 2 is out\n", Screen);
		Play("tap UpdateLater");
		Assert.DoesNotContain("UpdateText", Screen);
		Play("tap SettingsBtn", "wait 0.6", "tap RateBtn");
		Assert.Contains("[Application] OpenURL market://details?id=com.telretix.millionaire\n", Log);
	}

	[Fact]
	public void BackKeyClosesEachIntroScreenAndLeavesTheFastestFingerRound()
	{
		Intro(TwoGames);
		// On the bare intro, back opens the exit popup and a second back closes it. Each later
		// back closes only the panel that is open.
		Play("back");
		Assert.Contains("ExitText", Screen);
		Play("back");
		Assert.DoesNotContain("ExitText", Screen);
		Play("type NameInput alice", "tap Continue", "tap EditName", "back");
		Assert.DoesNotContain("EnterNameTitle", Screen);
		Play("tap CurrencyBtn", "back");
		Assert.DoesNotContain("CurrencyTitle", Screen);
		Play("tap SettingsBtn", "wait 0.6", "back", "wait 0.6");
		Assert.DoesNotContain("SoundBtn", Buttons);
		Play("tap SettingsBtn", "wait 0.6", "tap MoreGamesBtn", "wait 0.6");
		Assert.Contains("GameName", Screen);
		Play("back", "wait 0.6");
		Assert.DoesNotContain("GameName", Screen);
		Play("tap GlobalRanking", "wait 0.6");
		Assert.Contains("RankingTitle", Screen);
		Play("back", "wait 0.6");
		Assert.DoesNotContain("RankingTitle", Screen);
		// Play loads the FastestFingerFirst scene, and back from there returns to IntroScreen.
		Play("tap Play", "wait 1");
		Assert.Equal("FastestFingerFirst", Application.loadedLevelName);
		Play("back", "wait 1");
		Assert.Equal("IntroScreen", Application.loadedLevelName);
	}

	[Fact]
	public void ExitPopupNoHidesItYesQuits()
	{
		Intro();
		Play("tap Quit");
		Assert.Contains("ExitText: Do you want to exit?", Screen);
		Play("tap ExitNo");
		Assert.DoesNotContain("ExitText", Screen);
		Assert.False(UnityPlayer.quit);
		Play("tap Quit", "tap ExitYes");
		Assert.True(UnityPlayer.quit);
	}

	[Fact]
	public void OfflineOnlineFeaturesShowTheConnectionToast()
	{
		// Set before Intro, so the game starts with no network reachability.
		Environment.SetEnvironmentVariable("UNITY_REACHABILITY", "NotReachable");
		Intro();
		// Five online features are tapped: ranking, achievements, leaderboard, rate and share.
		// Each logs one connection toast, which gives the count of 5. None of them opens a URL,
		// calls Play Games or writes a screenshot.
		Play("tap GlobalRanking", "tap Achievements", "tap PlayGamesLeaderboard", "tap SettingsBtn", "wait 0.6", "tap RateBtn", "tap ShareBtn", "wait 1");
		Assert.Equal(5, Regex.Matches(Log, "toast: Check Your Internet Connection!\n").Count);
		Assert.DoesNotContain("OpenURL", Log);
		Assert.DoesNotContain("Play Games", Log);
		Assert.False(File.Exists(Path.Combine(dataPath, "myImage.png")));
	}
}
