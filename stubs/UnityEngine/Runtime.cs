// Stand-in for the Unity 4 engine (not rebuilt): time, screen, application, input, GUI, log, player
// preferences and resources, as the scripts call them. The host sets the screen and platform and
// drives the frames, clicks and touches.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>Every frame is one fixed step.</summary>
		public static float deltaTime { get { return 0.02f; } }
		public static int frameCount { get; internal set; }
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1200;
		public static float dpi = 160;
	}

	public enum RuntimePlatform { WindowsEditor, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		public static bool isEditor = true;
		public static int loadedLevel { get; internal set; }

		/// <summary>The scene changes at the end of the frame.</summary>
		public static void LoadLevel(int index)
		{
			Host.pendingLevel = index;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("open " + url);
		}
	}

	public enum TouchPhase { Began, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	public static class Input
	{
		public static int touchCount { get { return Host.touches.Count; } }

		public static Touch GetTouch(int index)
		{
			return Host.touches[index];
		}
	}

	/// <summary>
	/// A button takes the host's click when the click lies in it, and the first such button uses it
	/// up; the draws of the last pass are kept for the host.
	/// </summary>
	public static class GUI
	{
		public static int depth
		{
			set { Host.depths[Host.guiCaller] = value; }
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Host.draws.Add("texture " + (string.IsNullOrEmpty(image.name) ? image.width + "x" + image.height : image.name) + " " + position);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
		{
			DrawTexture(position, image);
		}

		public static void Label(Rect position, string text)
		{
			Host.draws.Add("label " + text + " " + position);
		}

		public static bool Button(Rect position, string text)
		{
			Host.draws.Add("button " + position);
			if (Host.click == null || !position.Contains(Host.click.Value))
				return false;
			Host.click = null;
			return true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Host.Print(message.ToString());
		}
	}

	/// <summary>Kept in memory; Save writes them to the file the host gives, read back at its start.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		public static int GetInt(string key, int defaultValue)
		{
			return values.ContainsKey(key) ? int.Parse(values[key], CultureInfo.InvariantCulture) : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static float GetFloat(string key, float defaultValue)
		{
			return values.ContainsKey(key) ? float.Parse(values[key], CultureInfo.InvariantCulture) : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			values[key] = value.ToString("R", CultureInfo.InvariantCulture);
		}

		public static void Save()
		{
			if (file != null)
				File.WriteAllLines(file, values.Select(pair => pair.Key + "\t" + pair.Value));
		}

		internal static void Load(string path)
		{
			file = path;
			if (File.Exists(path))
				values = File.ReadAllLines(path).Select(line => line.Split('\t')).ToDictionary(pair => pair[0], pair => pair[1]);
		}
	}

	public static class Resources
	{
		/// <summary>Resources/NAME.png beside the build, as a texture of that PNG's size; null when there is none.</summary>
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file))
				return null;
			byte[] header = new byte[24];
			using (FileStream stream = File.OpenRead(file))
				stream.ReadExactly(header);
			return new Texture2D(BigEndian(header, 16), BigEndian(header, 20)) { name = path };
		}

		static int BigEndian(byte[] bytes, int at)
		{
			return bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
