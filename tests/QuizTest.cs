using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;

/// <summary>
/// Plays the way into the main game and through its questions.
/// </summary>
public abstract class QuizTest : GameTest
{
	protected static MainGameScript Game
	{
		get { return MainGameScript._mainGameScript; }
	}

	protected static FastestFingerScript Fff
	{
		get { return FastestFingerScript._fastestFingerScript; }
	}

	protected string TotalPrize
	{
		get { return PlayerPrefs.GetString("TotalPrize"); }
	}

	/// <summary>
	/// Loading, intro, then a won Fastest Finger round: question 1 with its options.
	/// </summary>
	protected void ToMainGame()
	{
		Start();
		Play("wait 4");
		PlayRound();
	}

	/// <summary>
	/// From the intro: Play, the Fastest Finger round won, Play Game, until question 1's options.
	/// </summary>
	protected void PlayRound()
	{
		Play("tap Play", "wait 14");
		foreach (char option in Fff.fff_Data.ANS)
			Play("tap " + option);
		Play("tap nextBtn", "wait 9.1");
	}

	/// <summary>
	/// Taps an option (the right one by default) and waits for the message box.
	/// </summary>
	protected void Answer(string option = null)
	{
		Play("tap " + (option ?? Game.main_data.ANS), "wait 4.5");
	}

	protected string Wrong()
	{
		return new[] { "A", "B", "C", "D" }.First(o => o != Game.main_data.ANS);
	}

	/// <summary>
	/// Answers count questions right, each time on to the next one's options.
	/// </summary>
	protected void AnswerRight(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Answer();
			Play("tap nextBtn", "wait 8.1");
		}
	}

	protected JsonArray Stored(string set)
	{
		return JsonNode.Parse(File.ReadAllText(Path.Combine(dataPath, set + ".json"))).AsArray();
	}

	protected string StoredQuestion(string set, int index)
	{
		return (string)Stored(set)[index]["Q"];
	}
}
