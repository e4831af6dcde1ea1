/*
 * Tests the version check that runs at start-up. The constructor copies the bundled Resources into
 * a served folder, and each test rewrites versioncontrol and chosen sets there before starting the
 * server on that folder. After one second, the stored files are compared with the served or the
 * bundled text.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class UpdateTests : GameTest
{
	readonly string served;

	public UpdateTests()
	{
		// The served folder sits inside dataPath, so Dispose deletes it along with the stored
		// data.
		served = Path.Combine(dataPath, "server");
		Directory.CreateDirectory(served);
		foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources")))
			File.Copy(file, Path.Combine(served, Path.GetFileName(file)));
	}

	/// <summary>
	/// Serves versions: 2 for the CHANGED sets (1 to 14), 1 for the rest and the FFF set.
	/// </summary>
	string Serve(params int[] changed)
	{
		// Fifteen single-element arrays: positions 1–14 are q1–q14 and 15 is the FFF set. For
		// example, Serve(3) gives "[1],[1],[2],[1],…".
		string[] entries = Enumerable.Range(1, 15).Select(i => "[" + (changed.Contains(i) ? 2 : 1) + "]").ToArray();
		return Write("versioncontrol", "{\"VERSION_CONTROL\":[" + string.Join(",", entries) + "]}");
	}

	string Write(string set, string text)
	{
		File.WriteAllText(Path.Combine(served, set + ".json"), text);
		return text;
	}

	static string NewSet(string question)
	{
		return "[{\"Q\":\"" + question + "\",\"A\":\"a\",\"B\":\"b\",\"C\":\"c\",\"D\":\"d\",\"ANS\":\"A\"}]";
	}

	string Stored(string set)
	{
		return File.ReadAllText(Path.Combine(dataPath, set + ".json"));
	}

	string Bundled(string set)
	{
		return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", set + ".json"));
	}

	[Fact]
	public void HigherServerVersionReplacesTheStoredSetAndStoresTheVersions()
	{
		string versions = Serve(3);
		string q3 = Write("q3", NewSet("New third question?"));
		Start(served);
		Play("wait 1");
		Assert.Equal(q3, Stored("q3"));
		Assert.Equal(versions, Stored("versioncontrol"));
	}

	[Fact]
	public void OnlySetsWithANewVersionAreFetched()
	{
		Serve(1, 14);
		string q1 = Write("q1", NewSet("New first question?"));
		string q14 = Write("q14", NewSet("New last question?"));
		// These sets have new text but an unchanged version, so they must not be fetched and stay
		// as bundled.
		Write("q4", NewSet("Same version, other text"));
		Write("fff", NewSet("Same version, other text"));
		Start(served);
		Play("wait 1");
		Assert.Equal(q1, Stored("q1"));
		Assert.Equal(q14, Stored("q14"));
		Assert.Equal(Bundled("q4"), Stored("q4"));
		Assert.Equal(Bundled("fff"), Stored("fff"));
		// A second launch still leaves fff alone, because the versions stored on the first launch
		// match the server's.
		Host.Start();
		Play("wait 1");
		Assert.Equal(Bundled("fff"), Stored("fff"));
	}

	[Fact]
	public void AFailedFetchKeepsTheStoredSetsAndVersions()
	{
		// The fetches of q3 and fff fail, so both sets and the stored versions stay as bundled.
		Serve(3, 15);
		File.Delete(Path.Combine(served, "q3.json"));
		File.Delete(Path.Combine(served, "fff.json"));
		Start(served);
		Play("wait 1");
		Assert.Equal(Bundled("q3"), Stored("q3"));
		Assert.Equal(Bundled("fff"), Stored("fff"));
		Assert.Equal(Bundled("versioncontrol"), Stored("versioncontrol"));
	}
}
