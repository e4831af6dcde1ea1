// The host's commands, as a player would give them: tap a button, type into a field, press the
// back key, let time pass, and show what is on screen.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Clears the engine and loads the first scene.
	/// </summary>
	public static void Start()
	{
		UnityPlayer.Reset();
		Scenes.Register();
		UnityPlayer.LoadLevel(Scenes.FirstScene);
	}

	/// <summary>
	/// Runs one command line: tap NAME, type NAME TEXT, back, wait SECONDS or show.
	/// </summary>
	public static void Run(string line)
	{
		string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		switch (words[0])
		{
			case "tap":
				Tap(words[1]);
				break;
			case "type":
				Type(words[1], words.Length > 2 ? words[2] : string.Empty);
				break;
			case "back":
				Back();
				break;
			case "wait":
				Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
				break;
			case "show":
				Console.Write(Show());
				break;
			default:
				throw new ArgumentException("Unknown command: " + words[0]);
		}
	}

	/// <summary>
	/// An object is on screen when it is active and neither it nor a parent is moved off screen:
	/// 500 units away on the canvas, or 5 world units away from the camera.
	/// </summary>
	static bool OnScreen(Component c)
	{
		for (Transform t = c.transform; t != null; t = t.parent)
		{
			Vector2 p = ((RectTransform)t).anchoredPosition;
			if (Math.Abs(p.x) >= 500 || Math.Abs(p.y) >= 500 || Math.Abs(t.position.y) >= 5)
				return false;
		}
		return true;
	}

	static Button[] Tappable()
	{
		return UnityEngine.Object.FindObjectsOfType<Button>().Where(b => b.interactable && OnScreen(b)).ToArray();
	}

	public static void Tap(string name)
	{
		Button button = Tappable().FirstOrDefault(b => b.name == name);
		if (button == null)
			throw new InvalidOperationException("No button " + name + " to tap");
		EventSystem.current.currentSelectedGameObject = button.gameObject;
		try
		{
			button.onClick.Invoke();
		}
		catch (Exception e)
		{
			Debug.LogError(e);
		}
		UnityPlayer.Frame();
	}

	public static void Type(string name, string text)
	{
		InputField field = UnityEngine.Object.FindObjectsOfType<InputField>().FirstOrDefault(f => f.name == name && OnScreen(f));
		if (field == null)
			throw new InvalidOperationException("No input field " + name);
		field.text = text;
		UnityPlayer.Frame();
	}

	public static void Back()
	{
		UnityPlayer.PressKey(KeyCode.Escape);
		UnityPlayer.Frame();
	}

	public static void Wait(float seconds)
	{
		UnityPlayer.Run(seconds);
	}

	/// <summary>
	/// The scene, each Text on screen with its text, and the buttons that can be tapped.
	/// </summary>
	public static string Show()
	{
		StringBuilder screen = new StringBuilder("== " + Application.loadedLevelName + " ==\n");
		foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.text.Length > 0 && OnScreen(t)))
			screen.Append(text.name + ": " + text.text + "\n");
		screen.Append("buttons: " + string.Join(", ", Tappable().Select(b => b.name)) + "\n");
		return screen.ToString();
	}
}
