// Stand-in for Unity's value types, services and assets that the game's scripts call: maths, time,
// logging, PlayerPrefs (a file under persistentDataPath), Application, Resources, input, textures,
// audio and WWW (over HttpClient). Settings come from the environment variables the README lists.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 LerpUnclamped(Vector2 a, Vector2 b, float t)
		{
			return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y) : this(x, y, 0)
		{
		}

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion identity { get { return new Quaternion(); } }

		public static Quaternion Euler(Vector3 euler)
		{
			return new Quaternion { eulerAngles = euler };
		}

		public static Quaternion Euler(float x, float y, float z)
		{
			return Euler(new Vector3(x, y, z));
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;

		public static float Sin(float f)
		{
			return (float)Math.Sin(f);
		}

		public static float Cos(float f)
		{
			return (float)Math.Cos(f);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>
		/// max excluded.
		/// </summary>
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			// Unlike Unity, whose float Range can return max, NextDouble stays below 1, so max
			// itself never comes back.
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Time
	{
		/// <summary>
		/// Always 0.02 seconds, UnityPlayer's fixed frame step, rather than measured time.
		/// </summary>
		public static float deltaTime { get { return UnityPlayer.FrameTime; } }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	/// <summary>
	/// Kept in PlayerPrefs.json under Application.persistentDataPath, written on every change.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;
		static string prefsFile;

		static Dictionary<string, object> Prefs()
		{
			string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
			if (file != prefsFile)
			{
				prefsFile = file;
				prefs = new Dictionary<string, object>();
				if (File.Exists(file))
				{
					foreach (KeyValuePair<string, JsonElement> p in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)))
						prefs[p.Key] = p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetInt32() : (object)p.Value.GetString();
				}
			}
			return prefs;
		}

		/// <summary>
		/// Each change rewrites the whole file at once, where Unity holds changes until Save or
		/// quit.
		/// </summary>
		static void Set(string key, object value)
		{
			Prefs()[key] = value;
			File.WriteAllText(prefsFile, JsonSerializer.Serialize(prefs));
		}

		public static int GetInt(string key)
		{
			object v;
			return Prefs().TryGetValue(key, out v) && v is int ? (int)v : 0;
		}

		public static string GetString(string key)
		{
			object v;
			return Prefs().TryGetValue(key, out v) && v is string ? (string)v : string.Empty;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value);
		}

		public static void SetString(string key, string value)
		{
			Set(key, value);
		}
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		/// <summary>
		/// UNITY_PERSISTENT_DATA_PATH, else the folder PersistentData under the current one.
		/// </summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
				path = Path.GetFullPath(string.IsNullOrEmpty(path) ? "PersistentData" : path);
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static string loadedLevelName { get { return UnityPlayer.loadedLevelName; } }

		/// <summary>
		/// UNITY_REACHABILITY, ReachableViaLocalAreaNetwork when unset.
		/// </summary>
		public static NetworkReachability internetReachability
		{
			get
			{
				NetworkReachability r;
				return Enum.TryParse(Environment.GetEnvironmentVariable("UNITY_REACHABILITY"), out r) ? r : NetworkReachability.ReachableViaLocalAreaNetwork;
			}
		}

		public static void LoadLevel(string name)
		{
			UnityPlayer.LoadLevel(name);
		}

		public static void OpenURL(string url)
		{
			// Only logs the address; no browser opens as it would in Unity.
			Debug.Log("[Application] OpenURL " + url);
		}

		public static void Quit()
		{
			Debug.Log("[Application] Quit");
			UnityPlayer.quit = true;
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		/// <summary>
		/// Reads Resources/PATH.json from the program's folder; null when there is none.
		/// </summary>
		public static T Load<T>(string path) where T : TextAsset
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
			// Only JSON files are looked up, and only a TextAsset comes back, unlike Unity's
			// Resources, which loads any imported asset.
			return File.Exists(file) ? (T)new TextAsset { name = path, text = File.ReadAllText(file) } : null;
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return UnityPlayer.keysDown.Contains(key);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 800 by 480 screen, whatever the display.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public static class SystemInfo
	{
		/// <summary>
		/// One device per persistent data folder.
		/// </summary>
		public static string deviceUniqueIdentifier
		{
			get { return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Application.persistentDataPath))).ToLowerInvariant(); }
		}
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public enum TextureFormat
	{
		RGB24
	}

	/// <summary>
	/// There is no renderer: pixels are not kept, and EncodeToPNG gives a blank placeholder image.
	/// </summary>
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height)
		{
		}

		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
		{
		}

		public byte[] EncodeToPNG()
		{
			return Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");
		}
	}

	public class Sprite : Object
	{
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			// Ignores its arguments and returns an empty sprite with no texture.
			return new Sprite();
		}
	}

	public class AudioSource : MonoBehaviour
	{
		public bool mute;
		public void Play()
		{
			// Only logs the play, noting mute; no sound plays, and Stop does nothing.
			Debug.Log("[AudioSource] play " + name + (mute ? " (muted)" : string.Empty));
		}

		public void Stop()
		{
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}

	/// <summary>
	/// Sends the request over HttpClient (which honours http_proxy) and finishes at once.
	/// </summary>
	public class WWW
	{
		public string text { get; private set; } = string.Empty;
		public string error { get; private set; }

		public WWW(string url) : this(url, null, null)
		{
		}

		public WWW(string url, byte[] postData) : this(url, postData, null)
		{
		}

		public WWW(string url, byte[] postData, Hashtable headers)
		{
			// Unlike Unity's WWW, which loads in the background, this constructor blocks until the
			// reply or a failure arrives, up to the 10-second timeout.
			HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
			if (postData != null)
			{
				request.Content = new ByteArrayContent(postData);
				request.Content.Headers.TryAddWithoutValidation("Content-Type", (string)headers?["Content-Type"] ?? "application/x-www-form-urlencoded");
			}
			try
			{
				using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
				{
					HttpResponseMessage response = client.Send(request);
					text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
					if (!response.IsSuccessStatusCode)
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}
	}
}
