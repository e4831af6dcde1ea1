using UnityEngine;
using System.Collections;

/// <summary>
/// Screen changes: waits out the fade, loads the level, then fades in. Only one fade runs at a
/// time; a call made during a fade is ignored.
/// </summary>
public class AutoFade : MonoBehaviour
{
	static AutoFade _obj;
	bool isFading;

	public static void LoadLevel(string level, float fadeOutTime, float fadeInTime, Color color)
	{
		if (!_obj)
		{
			_obj = new GameObject("AutoFade").AddComponent<AutoFade>();
			DontDestroyOnLoad(_obj);
		}
		if (_obj.isFading)
			return;
		_obj.StartCoroutine(_obj.Fade(level, fadeOutTime, fadeInTime));
	}

	IEnumerator Fade(string level, float fadeOutTime, float fadeInTime)
	{
		isFading = true;
		yield return new WaitForSeconds(fadeOutTime);
		Application.LoadLevel(level);
		yield return new WaitForSeconds(fadeInTime);
		isFading = false;
	}
}
