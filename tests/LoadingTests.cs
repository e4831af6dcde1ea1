/*
 * On a first run, Start alone stores the default prefs and copies the bundled question sets to the
 * data folder. The loading scene stays up until about three seconds have passed.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class LoadingTests : GameTest
{
	[Fact]
	public void FirstRunStoresDefaultsAndBundledSetsThenShowsIntroAfterThreeSeconds()
	{
		Start();
		Assert.Equal("Dollar", PlayerPrefs.GetString("CurrencySelected"));
		Assert.Equal("0", PlayerPrefs.GetString("TotalPrize"));
		Assert.Equal(1, PlayerPrefs.GetInt("isFirstLoad"));
		Assert.True(File.Exists(Path.Combine(dataPath, "q14.json")));
		Play("wait 2.9");
		Assert.Equal("Loading", Application.loadedLevelName);
		Play("wait 1");
		Assert.Equal("IntroScreen", Application.loadedLevelName);
	}
}
