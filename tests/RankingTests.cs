/*
 * Checks the global ranking against the test server. Post sends JSON to its /api/ routes, and
 * OtherPlayer registers extra devices and submits signed scores. The game's own player then
 * submits through LeaderboardData, and the ranking screen is compared row by row.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Xunit;

public class RankingTests : GameTest
{
	JsonNode Post(string api, object body)
	{
		using (HttpClient http = new HttpClient())
		{
			HttpResponseMessage reply = http.PostAsync(server.Urls.First() + "/api/" + api, new StringContent(JsonSerializer.Serialize(body))).Result;
			return JsonNode.Parse(reply.Content.ReadAsStringAsync().Result);
		}
	}

	/// <summary>
	/// Another device registers NAME and submits SCORE as the game does.
	/// </summary>
	void OtherPlayer(string name, int score)
	{
		JsonNode data = Post("register_user", new { uid = "device-" + name, pName = name })["data"];
		// The hash is the lowercase hex SHA-1 of the score's decimal text followed by the issued
		// key, for example "5000" + key.
		string hash = Convert.ToHexStringLower(SHA1.HashData(Encoding.ASCII.GetBytes(score + (string)data["key"])));
		Assert.True((bool)Post("update_score", new { dId = (string)data["dId"], pName = name, score = score.ToString(), questionNo = "7", hash })["result"]);
	}

	[Fact]
	public void GlobalRankingShowsRanksTitleCasedNamesScoresAndTheYouRow()
	{
		Start();
		Play("wait 4.5", "type NameInput alice", "tap Continue");
		OtherPlayer("bob", 5000);
		OtherPlayer("maria del carmen fernandez", 300);
		OtherPlayer("abcdefghij klmnopq", 200);
		// Alice's 1000 at question 3 is submitted by the game itself. The ranking panel it opens
		// is then closed with RankingBack.
		LeaderboardData._obj.m_SubmitScore(1000, 3);
		Play("wait 0.6", "tap RankingBack", "wait 0.6");
		Assert.DoesNotContain("RankingTitle", Screen);

		// A score hashed with a key the server did not issue is refused.
		UnityEngine.PlayerPrefs.SetString("m_key", "0123456789abcdef0123456789abcdef");
		LeaderboardData._obj.m_SubmitScore(9000, 14);
		Play("wait 0.6", "tap GlobalRanking", "wait 0.6");
		Assert.Contains("RankingTitle", Screen);
		// Names are title-cased. Names longer than 18 characters are cut to 18 and given "..", so
		// the 18-character "Abcdefghij Klmnopq" stays whole. Scores use thousands separators, the
		// refused 9000 is absent, and the You row repeats Alice's rank.
		Assert.Contains("Rank: 1\nName: Bob\nScore: 5,000\n"
			+ "Rank: 2\nName: Alice\nScore: 1,000\n"
			+ "Rank: 3\nName: Maria Del Carmen F..\nScore: 300\n"
			+ "Rank: 4\nName: Abcdefghij Klmnopq\nScore: 200\n"
			+ "YouRankNo: 2\nYouName: You\nYouScore: 1,000\n", Screen);
	}
}
