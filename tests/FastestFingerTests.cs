/*
 * Plays the fastest-finger round through QuizTest's script commands. Each test reaches the
 * options, then taps them in the answer's order, in reverse order, or not at all. It then checks
 * the result text, the Play Game or Play Again label and the scene that nextBtn loads.
 */
using UnityEngine;
using Xunit;

public class FastestFingerTests : QuizTest
{
	void ToOptions()
	{
		Start();
		Play("wait 4", "tap Play", "wait 14");
	}

	[Fact]
	public void RightOrderWinsAndPlayGameOpensTheMainGame()
	{
		ToOptions();
		string order = Fff.fff_Data.ANS;
		Play("tap " + order[0]);
		Assert.DoesNotContain(order.Substring(0, 1), Buttons);
		foreach (char option in order.Substring(1))
			Play("tap " + option);
		Assert.Contains("winText: Congratulation, You won the Fastest Finger First Round in ", Screen);
		Assert.Contains("PlayGame: Play Game\n", Screen);
		Play("tap nextBtn", "wait 1.5");
		Assert.Equal("MainGameScene", Application.loadedLevelName);
	}

	[Fact]
	public void WrongOrderLosesAndNextGoesToTheIntro()
	{
		ToOptions();
		for (int i = 3; i >= 0; i--)
			Play("tap " + Fff.fff_Data.ANS[i]);
		Assert.Contains("winText: Sorry, You given the wrong answer. You lost the Fastest Finger First Round\n", Screen);
		Assert.Contains("PlayGame: Play Again\n", Screen);
		Play("tap nextBtn", "wait 1.5");
		Assert.Equal("IntroScreen", Application.loadedLevelName);
	}

	[Fact]
	public void NoTapsForTenSecondsAfterTheOptionsRunsOutOfTime()
	{
		Start();
		// Stops just short of the time-out, so the first check sees no result; the next 0.6
		// seconds crosses it.
		Play("wait 4", "tap Play", "wait 23.2");
		Assert.DoesNotContain("winText", Screen);
		Play("wait 0.6");
		Assert.Contains("winText: Sorry, You ran out of time. You lost the Fastest Finger First Round\n", Screen);
		Assert.Contains("Timer: 00.00\n", Screen);
		Assert.Contains("PlayGame: Play Again\n", Screen);
	}
}
