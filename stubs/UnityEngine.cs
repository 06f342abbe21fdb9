// Stand-in for the Unity engine, which can't be had here: not the engine, only the members that the
// menu calls, enough for its code to run in a console. Nothing is drawn; the device's browser and game
// services print a line; PlayerPrefs keeps the device's storage in PlayerPrefs.txt beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class MonoBehaviour
	{
	}

	public class AudioClip
	{
	}

	public class GameObject
	{
		public bool activeSelf = true;

		public void SetActive(bool value)
		{
			activeSelf = value;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public static class Application
	{
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}
	}

	public static class Social
	{
		public static void ShowAchievementsUI()
		{
			Console.WriteLine("Social.ShowAchievementsUI");
		}

		public static void ShowLeaderboardUI()
		{
			Console.WriteLine("Social.ShowLeaderboardUI");
		}
	}

	/// <summary>
	/// The device's storage: one key=value a line in PlayerPrefs.txt, read at first use and written by Save.
	/// </summary>
	public static class PlayerPrefs
	{
		private static readonly string _path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		private static Dictionary<string, string> _values;

		private static Dictionary<string, string> values()
		{
			if(_values == null)
			{
				_values = new Dictionary<string, string>();
				if(File.Exists(_path))
					foreach(string line in File.ReadAllLines(_path))
					{
						int split = line.IndexOf('=');
						if(split > 0)
							_values[line.Substring(0, split)] = line.Substring(split + 1);
					}
			}
			return _values;
		}

		public static string GetString(string key, string defaultValue)
		{
			return values().TryGetValue(key, out string value) ? value : defaultValue;
		}

		public static int GetInt(string key, int defaultValue)
		{
			return int.Parse(GetString(key, defaultValue.ToString()));
		}

		public static void SetString(string key, string value)
		{
			values()[key] = value;
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString());
		}

		public static void Save()
		{
			File.WriteAllLines(_path, values().Select(pair => pair.Key + "=" + pair.Value));
		}
	}
}
