// Stand-in for the Unity engine (not Unity's code): input, time, stored settings, sound, textures and
// GUI text, kept in memory for the example host and the tests to set and read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Texture2D : Object
	{
	}

	public sealed class Material
	{
		public Texture2D mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true until Pause or Stop; Unity clears it when a clip ends, and this
		/// stub has no clip.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
		public void Stop() => isPlaying = false;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetBool(string name, bool value) => parameters[name] = value;
		public void SetFloat(string name, float value) => parameters[name] = value;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public sealed class GUISkin : Object
	{
	}

	public sealed class GUIStyle
	{
	}

	public static class GUI
	{
		public static GUISkin skin;

		/// <summary>
		/// Only records the text for the host; nothing is drawn and the position is ignored, unlike
		/// Unity.
		/// </summary>
		public static void Label(Rect position, string text) => Engine.labels.Add(text);
	}

	public enum KeyCode
	{
		Space,
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Ended,
		Canceled,
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>The input of one frame, set by the host; the mouse stays where it was put.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseButtonDown;
		public static bool mouseButtonUp;
		public static KeyCode? keyDown;
		public static Touch[] touches = new Touch[0];

		public static int touchCount => touches.Length;

		/// <summary>
		/// Any button other than 0 gives false here.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseButtonDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseButtonUp;
		public static bool GetKeyDown(KeyCode key) => keyDown == key;
		public static Touch GetTouch(int index) => touches[index];

		internal static void Clear()
		{
			mouseButtonDown = mouseButtonUp = false;
			keyDown = null;
			touches = new Touch[0];
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		public static int width => 1280;
		public static int height => 720;
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		Android,
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel { get; internal set; }

		/// <summary>Set by Quit, for the host to end on.</summary>
		public static bool quitCalled;

		/// <summary>The level is replaced at the end of the frame.</summary>
		public static void LoadLevel(int index) => Engine.levelToLoad = index;

		/// <summary>
		/// Unlike Unity, which ends the player, this only sets the flag.
		/// </summary>
		public static void Quit() => quitCalled = true;
	}

	/// <summary>Stored settings, in memory.</summary>
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> stored = new SortedDictionary<string, object>();

		public static IReadOnlyDictionary<string, object> all => stored;

		public static int GetInt(string key) => stored.TryGetValue(key, out var value) && value is int number ? number : 0;
		public static string GetString(string key) => stored.TryGetValue(key, out var value) && value is string text ? text : "";
		public static void SetInt(string key, int value) => stored[key] = value;
		public static void SetString(string key, string value) => stored[key] = value;
		public static void DeleteAll() => stored.Clear();
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}
