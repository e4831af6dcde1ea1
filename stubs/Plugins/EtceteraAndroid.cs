// Stand-in for the EtceteraAndroid plugin: the device's speech, toast, share sheet, review prompt and
// immersive mode. Each call prints one line instead of reaching the device.
using UnityEngine;

public enum TTSQueueMode
{
	Add
}

public static class EtceteraAndroid
{
	static void Print(string line)
	{
		Debug.Log("[EtceteraAndroid] " + line);
	}

	public static void initTTS()
	{
		Print("initTTS");
	}

	public static void speak(string text)
	{
		Print("speak: " + text);
	}

	public static void speak(string text, TTSQueueMode queueMode)
	{
		Print("speak (" + queueMode + "): " + text);
	}

	public static void stop()
	{
		Print("stop speaking");
	}

	public static void enableImmersiveMode(bool shouldEnable)
	{
		Print("immersive mode " + shouldEnable);
	}

	public static void showToast(string text, bool useShortDuration)
	{
		Print("toast: " + text);
	}

	public static void shareWithNativeShareIntent(string text, string subject, string chooserText, string pathToImage)
	{
		Print("share: " + text + " | " + subject + " | " + chooserText + " | " + pathToImage);
	}

	public static void resetAskForReview()
	{
		Print("resetAskForReview");
	}

	public static void askForReviewNow(string title, string message, bool isCustomPrompt)
	{
		Print("review prompt: " + title + " | " + message);
	}
}
