// Stand-in for the game's server (in memory): the player store behind register_user, update_score and get_leaderboard.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

internal class PlayerStore
{
	private class Player
	{
		public string uid, dId, name, key;
		public long highscore;
	}

	private readonly object storeLock = new object();
	private readonly List<Player> players = new List<Player>(); // in registration order

	// One player per uid; every registration takes the new name and issues a new key.
	public JsonObject Register(JsonObject body)
	{
		string uid = Field(body, "uid");
		string pName = Field(body, "pName");
		if (uid == null || pName == null)
		{
			return Fail();
		}
		lock (storeLock)
		{
			Player player = players.Find(p => p.uid == uid);
			if (player == null)
			{
				player = new Player { uid = uid, dId = (players.Count + 1).ToString(CultureInfo.InvariantCulture) };
				players.Add(player);
			}
			player.name = pName;
			player.key = Convert.ToHexStringLower(RandomNumberGenerator.GetBytes(16));
			JsonObject data = new JsonObject { ["key"] = player.key, ["dId"] = player.dId, ["name"] = player.name };
			return new JsonObject { ["result"] = true, ["data"] = data };
		}
	}

	// The hash must be the lowercase hex SHA-1 of the score text as sent followed by the player's key.
	public JsonObject UpdateScore(JsonObject body)
	{
		string dId = Field(body, "dId");
		string score = Field(body, "score");
		string hash = Field(body, "hash");
		lock (storeLock)
		{
			Player player = players.Find(p => p.dId == dId);
			long value;
			if (player == null || score == null)
			{
				return Fail();
			}
			string expected = Convert.ToHexStringLower(SHA1.HashData(Encoding.ASCII.GetBytes(score + player.key)));
			if (hash != expected || !long.TryParse(score, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
			{
				return Fail();
			}
			player.highscore = Math.Max(player.highscore, value);
			return new JsonObject { ["result"] = true };
		}
	}

	// Best score first; ties keep registration order (OrderByDescending is stable).
	public JsonObject GetLeaderboard(JsonObject body)
	{
		string dId = Field(body, "dId");
		lock (storeLock)
		{
			Player me = players.Find(p => p.dId == dId);
			if (me == null)
			{
				return Fail();
			}
			List<Player> ranked = players.OrderByDescending(p => p.highscore).ToList();
			JsonArray leaderboard = new JsonArray(ranked.Select(p => (JsonNode)new JsonObject { ["name"] = p.name, ["highscore"] = p.highscore }).ToArray());
			JsonObject myRow = new JsonObject { ["rank"] = ranked.IndexOf(me) + 1, ["name"] = me.name, ["highscore"] = me.highscore };
			JsonObject data = new JsonObject { ["leaderboard"] = leaderboard, ["position"] = new JsonArray(myRow) };
			return new JsonObject { ["result"] = true, ["data"] = data };
		}
	}

	// Reads a field as text; numbers are accepted too and kept as written.
	private static string Field(JsonObject body, string name)
	{
		JsonValue value = body == null ? null : body[name] as JsonValue;
		string text;
		return value == null ? null : value.TryGetValue(out text) ? text : value.ToJsonString();
	}

	private static JsonObject Fail()
	{
		return new JsonObject { ["result"] = false };
	}
}
