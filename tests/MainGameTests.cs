/*
 * Plays whole games through the QuizTest helpers. It checks the answer messages and the prize
 * text, the checkpoint prizes paid on a wrong answer, quitting, and the GameWin scene. It also
 * checks that TotalPrize adds up across games, with Play Games calls read from the Log and stored
 * question indexes read from PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainGameTests : QuizTest
{
	[Fact]
	public void RightAnswerShowsItsPrizeAndNextQuestion()
	{
		ToMainGame();
		Answer();
		Assert.Contains("MessageText: Congratulations! You've given the correct answer.\n", Screen);
		Assert.Contains("PrizeText: 100\n", Screen);
		Assert.Contains("PlayGame: Next Question\n", Screen);
		Play("tap nextBtn", "wait 8.1");
		Assert.DoesNotContain("MessageText", Screen);
		// The next question is the first entry of the stored q2 set.
		Assert.Contains("Question: Q. " + StoredQuestion("q2", 0) + "\n", Screen);
	}

	[Fact]
	public void WrongAnswerShowsNoPrizeAndRestartGoesToTheIntro()
	{
		ToMainGame();
		Answer(Wrong());
		Assert.Contains("MessageText: Oh No! You've given the wrong answer.\n", Screen);
		Assert.Contains("PrizeText: 0\n", Screen);
		Assert.Contains("PlayGame: Restart Game\n", Screen);
		Play("tap nextBtn", "wait 1.5");
		Assert.Equal("IntroScreen", Application.loadedLevelName);
	}

	[Fact]
	public void FourteenRightAnswersLeadToTheGameWinScreen()
	{
		Start();
		Play("wait 4");
		// Yen is stored after the intro and before the round. GameWin must then show
		// CurrencySymbolImages[3].
		PlayerPrefs.SetString("CurrencySelected", "Yen");
		PlayRound();
		// Answering 7, then 6, then 1 more gives all 14 questions. The Second Checkpoint
		// achievement is logged once question 7 has been passed.
		AnswerRight(7);
		Assert.Contains("[ThirdParties] Play Games achievement Second Checkpoint", Log);
		AnswerRight(6);
		Answer();
		Assert.Contains("PrizeText: 1 Million\n", Screen);
		Assert.Contains("[ThirdParties] Play Games achievement Millionaire", Log);
		Play("wait 4.6");
		Assert.Equal("GameWin", Application.loadedLevelName);
		Sprite yen = Object.FindObjectsOfType<GameWinScript>()[0].CurrencySymbolImages[3];
		Assert.Same(yen, GameObject.Find("Currency").GetComponent<Image>().sprite);
		Assert.Contains("[AudioSource] play Fireworks\n", Log);
		Play("back", "wait 1.5");
		Assert.Equal("IntroScreen", Application.loadedLevelName);
	}

	[Fact]
	public void BackKeyOpensAndClosesTheQuitPopup()
	{
		ToMainGame();
		Play("back");
		Assert.Contains("QuitText: Do you want to quit this game?\n", Screen);
		Play("back");
		Assert.DoesNotContain("QuitText", Screen);
	}

	[Fact]
	public void QuitPaysTheLastAnsweredPrizeAndPlayAgainGoesToTheIntro()
	{
		ToMainGame();
		Play("tap ExitGame");
		Assert.Contains("QuitText: Do you want to quit this game?\n", Screen);
		Play("tap QuitNo");
		Assert.DoesNotContain("QuitText", Screen);
		AnswerRight(1);
		// After one right answer, quitting pays question 1's prize of 100.
		Play("tap ExitGame", "tap QuitYes");
		Assert.Contains("MessageText: Congratulations! Well Played, You've won.\n", Screen);
		Assert.Contains("PrizeText: 100\n", Screen);
		Assert.Contains("PlayGame: Play Again\n", Screen);
		Play("tap nextBtn", "wait 1.5");
		Assert.Equal("IntroScreen", Application.loadedLevelName);
	}

	[Fact]
	public void TotalPrizeAddsUpAcrossGamesAndGoesToPlayGames()
	{
		ToMainGame();
		// Traced: question 2 answered right gives First Checkpoint, a wrong answer at question 3
		// pays that checkpoint's 500, and the next game's quit after question 1 adds 100, for a
		// total of 600.
		AnswerRight(1);
		Answer();
		Assert.Contains("[ThirdParties] Play Games achievement First Checkpoint", Log);
		Play("tap nextBtn", "wait 8.1");
		Answer(Wrong());
		Assert.Equal("500", TotalPrize);
		Assert.Contains("[ThirdParties] Play Games score 500 to leaderboard_total_prize\n", Log);
		Play("tap nextBtn", "wait 1.5", "tap Achievements", "tap PlayGamesLeaderboard");
		Assert.Contains("[ThirdParties] Play Games achievements shown\n", Log);
		Assert.Contains("[ThirdParties] Play Games leaderboard shown\n", Log);
		PlayRound();
		AnswerRight(1);
		Play("tap ExitGame", "tap QuitYes");
		Assert.Equal("600", TotalPrize);
		Assert.Contains("[ThirdParties] Play Games score 600 to leaderboard_total_prize\n", Log);
	}

	[Fact]
	public void WrongAnswerPaysTheLastCheckpointOnce()
	{
		Start();
		Play("wait 4");
		// A wrong answer at question 2 pays 0, at 3 or 7 it pays 500, and at 8 it pays 20,000. The
		// sum, 0 + 500 + 500 + 20,000, is the expected 21000.
		foreach ((int question, string prize) in new[] { (2, "0"), (3, "500"), (7, "500"), (8, "20,000") })
		{
			PlayRound();
			AnswerRight(question - 1);
			Answer(Wrong());
			Assert.Contains("PrizeText: " + prize + "\n", Screen);
			Play("tap nextBtn", "wait 1.5");
		}
		Assert.Equal("21000", TotalPrize);
	}

	[Fact]
	public void StoredQuestionIndexPastTheSetWrapsToTheFirstAndMovesOn()
	{
		Start();
		Play("wait 4");
		// Each index is set to its set's count, one past the last entry. The round then uses entry
		// 0 and the next round entry 1, so the index wraps and still advances.
		PlayerPrefs.SetInt("FFF", Stored("fff").Count);
		PlayerPrefs.SetInt("Q1", Stored("q1").Count);
		PlayRound();
		Assert.Equal(StoredQuestion("fff", 0), Fff.fff_Data.Q);
		Assert.Equal(StoredQuestion("q1", 0), Game.main_data.Q);
		Answer(Wrong());
		Play("tap nextBtn", "wait 1.5");
		PlayRound();
		Assert.Equal(StoredQuestion("fff", 1), Fff.fff_Data.Q);
		Assert.Equal(StoredQuestion("q1", 1), Game.main_data.Q);
	}
}
