/*
 * Uses each lifeline on question 1 of the main game, which QuizTest.ToMainGame reaches. A lifeline
 * is confirmed with BtnYes in its popup. Its effect is read from the option texts, the tappable
 * buttons, and the Cross marker under LifeLineContainer, with the right option taken from
 * Game.main_data.ANS.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LifeLineTests : QuizTest
{
	static readonly string[] Options = { "A", "B", "C", "D" };

	/// <summary>
	/// A used lifeline's button shows an active Cross child.
	/// </summary>
	static bool Crossed(string lifeLine)
	{
		return GameObject.Find("LifeLineContainer").transform.Find(lifeLine).Find("Cross").gameObject.activeSelf;
	}

	[Fact]
	public void FiftyFiftyEmptiesAndLocksExactlyTwoWrongOptions()
	{
		ToMainGame();
		Play("tap 5050");
		Assert.Contains("LifeLineText: Life Line \"50 50\"\n", Screen);
		Play("tap BtnYes", "wait 0.6");
		// An option counts as shown while its text still reads "X: …". The tappable buttons must
		// be exactly those options, so the two removed ones are both emptied and locked.
		string[] shown = Options.Where(o => Screen.Contains(o + "Text: " + o + ": ")).ToArray();
		Assert.Equal(shown, Options.Where(o => Buttons.Contains(o)));
		Assert.Equal(2, shown.Length);
		Assert.Contains(Game.main_data.ANS, shown);
		Assert.True(Crossed("5050"));
	}

	[Fact]
	public void AudiencePollShowsResultsAfterSevenSecondsSummingTo100()
	{
		ToMainGame();
		// Nothing is shown at 7.5 seconds but results are shown by 8.2. The percentages are parsed
		// with the invariant culture after trimming the % sign.
		Play("tap AudiencePoll", "tap BtnYes", "wait 7.5");
		Assert.DoesNotContain("PercentA", Screen);
		Play("wait 0.7");
		float[] percents = Options.Select(o => float.Parse(GameObject.Find("Percent" + o).GetComponent<Text>().text.TrimEnd('%'), CultureInfo.InvariantCulture)).ToArray();
		float right = percents["ABCD".IndexOf(Game.main_data.ANS)];
		Assert.InRange(right, 45, 80);
		// The right option gets between 45 and 80, and the four percentages add up to 100 within
		// rounding.
		Assert.InRange(percents.Sum(), 99.95, 100.05);
		Play("tap BackToGame");
		Assert.DoesNotContain("PercentA", Screen);
		Assert.DoesNotContain("BackToGame", Buttons);
	}

	[Fact]
	public void DoubleDipLocksTheFirstWrongOptionAndAllowsASecondTry()
	{
		ToMainGame();
		string wrong = Wrong();
		Play("tap DoubleDip", "tap BtnYes");
		// Under Double Dip a wrong tap gives no message and only locks that option, so the
		// following right answer still wins.
		Answer(wrong);
		Assert.DoesNotContain("MessageText", Screen);
		Assert.DoesNotContain(wrong, Buttons);
		Answer();
		Assert.Contains("MessageText: Congratulations! You've given the correct answer.\n", Screen);
	}

	[Fact]
	public void FlipQuestionShowsANewQuestion()
	{
		ToMainGame();
		string before = Game.main_data.Q;
		Play("tap FlipQuestion", "tap BtnYes", "wait 1.1");
		Assert.NotEqual(before, Game.main_data.Q);
		Assert.Contains("Question: Q. " + Game.main_data.Q + "\n", Screen);
		Play("wait 7");
		Answer();
		Assert.Contains("MessageText: Congratulations! You've given the correct answer.\n", Screen);
	}

	[Fact]
	public void PopupNoKeepsTheLifeLine()
	{
		ToMainGame();
		// Both No and back close the popup without crossing the lifeline, so it can be offered
		// again.
		Play("tap 5050", "tap BtnNo");
		Assert.DoesNotContain("LifeLineText", Screen);
		Assert.False(Crossed("5050"));
		Play("tap 5050");
		Assert.Contains("LifeLineText: Life Line \"50 50\"\n", Screen);
	}

	[Fact]
	public void BackKeyClosesThePopupAndKeepsTheLifeLine()
	{
		ToMainGame();
		Play("tap 5050", "back");
		Assert.DoesNotContain("LifeLineText", Screen);
		Play("tap 5050");
		Assert.Contains("LifeLineText: Life Line \"50 50\"\n", Screen);
	}
}
