// Stand-in for the ThirdParties services: ads, analytics, Google Play Games, the store and the
// cross-promotion feed. Service calls print a line; the cross-promotion data comes from the JSON file
// named by THIRD_PARTIES_FEED (none when unset), with blank placeholder images.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json.Nodes;
using UnityEngine;

public class ThirdParties : MonoBehaviour
{
	static ThirdParties instance;

	public class MoreGame
	{
		public string game_no, game_name, game_link;
		public Texture image;
	}

	public class YoyoGame
	{
		public string game_Link;
		public Texture image;
	}

	public int interstitialFrequency = 1;
	public int isBannerActiveOutgame;
	public string _leaderboardID = "leaderboard_total_prize";
	// Index 1 and 2 are the checkpoints, 3 the top prize; values are total-prize thresholds.
	public string[] _achievementIDs = { string.Empty, "achievement_first_checkpoint", "achievement_second_checkpoint", "achievement_millionaire" };
	public string[] _achievementNames = { string.Empty, "First Checkpoint", "Second Checkpoint", "Millionaire" };
	public int[] _achievementPoints = { 0, 10, 25, 100 };
	public double[] _achievementValues = { 0, 500, 20000, 1000000 };
	public bool b_isReviewShown;
	public string SHARE_TEXT = "Play the quiz with me!";
	public bool b_isNewVersionAvailable;
	public string updateText = string.Empty;
	public bool b_isUpdatePupup;
	public List<MoreGame> moreGamesList = new List<MoreGame>();
	public int TotalNumberOfGames;
	public List<YoyoGame> yoyoGamesList = new List<YoyoGame>();
	public int YoYoActive;
	public int showYoyoCounter;

	public static ThirdParties i
	{
		get
		{
			if (!instance)
			{
				instance = new GameObject("ThirdParties").AddComponent<ThirdParties>();
				DontDestroyOnLoad(instance);
				instance.ReadFeed(Environment.GetEnvironmentVariable("THIRD_PARTIES_FEED"));
			}
			return instance;
		}
	}

	/// <summary>
	/// {"moreGamesList":[{"game_name","game_link"}…],"yoyoGamesList":[{"game_Link"}…],"YoYoActive",
	/// "showYoyoCounter","b_isNewVersionAvailable","updateText"}
	/// </summary>
	void ReadFeed(string file)
	{
		if (string.IsNullOrEmpty(file))
			return;
		JsonNode feed = JsonNode.Parse(File.ReadAllText(file));
		foreach (JsonNode game in feed["moreGamesList"]?.AsArray() ?? new JsonArray())
			moreGamesList.Add(new MoreGame { game_no = (moreGamesList.Count + 1).ToString(), game_name = (string)game["game_name"], game_link = (string)game["game_link"], image = new Texture2D(100, 100) });
		foreach (JsonNode game in feed["yoyoGamesList"]?.AsArray() ?? new JsonArray())
			yoyoGamesList.Add(new YoyoGame { game_Link = (string)game["game_Link"], image = new Texture2D(100, 100) });
		TotalNumberOfGames = moreGamesList.Count;
		YoYoActive = (int?)feed["YoYoActive"] ?? 0;
		showYoyoCounter = (int?)feed["showYoyoCounter"] ?? 0;
		b_isNewVersionAvailable = (bool?)feed["b_isNewVersionAvailable"] ?? false;
		updateText = (string)feed["updateText"] ?? string.Empty;
	}

	static void Print(string line)
	{
		Debug.Log("[ThirdParties] " + line);
	}

	public bool IsInternetAvailable()
	{
		return DocumentClass._docClass.IsInternetAvailable();
	}

	public void ShowBanner()
	{
		Print("show banner");
	}

	public void HideBanner()
	{
		Print("hide banner");
	}

	public void RequestInterstitial()
	{
		Print("request interstitial");
	}

	public void checkInterstitial()
	{
		Print("check interstitial");
	}

	public void FlurryEvents(string eventName)
	{
		Print("Flurry event: " + eventName);
	}

	public void GA_LogScreen(string screenName)
	{
		Print("GA screen: " + screenName);
	}

	public void ReportScoreFunc(double score, string leaderboardID)
	{
		Print("Play Games score " + score + " to " + leaderboardID);
	}

	public void ReportAchievements(string achievementID, string achievementName, int points)
	{
		Print("Play Games achievement " + achievementName + " (" + achievementID + ", " + points + " points)");
	}

	public void LoadAchievements()
	{
		Print("Play Games achievements shown");
	}

	public void LoadLeaderBoard()
	{
		Print("Play Games leaderboard shown");
	}
}
