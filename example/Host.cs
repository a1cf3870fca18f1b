// The example host: does Unity's part for the game's scripts. It gives the stand-in a builder for each
// level, steps frames (in real time when asked, so the scripts' DateTime.Now checks see the time
// pass) and turns command lines into clicks, keys and waits.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;

public class Host
{
	const string commands = "commands: click TAG | key space | wait S | show TAG | prefs | swipe DX DY | quit";
	readonly TextWriter output;
	readonly bool realTime;
	readonly Stopwatch clock = Stopwatch.StartNew();
	readonly SwipeTouch swipeTouch = new SwipeTouch();

	/// <summary>A fresh engine, with nothing stored, and the builders of the levels.</summary>
	public Host(TextWriter output, bool realTime)
	{
		this.output = output;
		this.realTime = realTime;
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		Levels.Register();
	}

	/// <summary>Loads the level and runs its first frame, where its scripts start.</summary>
	public void Load(int level)
	{
		Application.LoadLevel(level);
		Frame();
		Frame();
	}

	public void Frame()
	{
		Engine.Step();
		if (!realTime) return;
		long left = (long)(Engine.frameTime * 1000) - clock.ElapsedMilliseconds;
		if (left > 0) Thread.Sleep((int)left);
		clock.Restart();
	}

	public void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Engine.frameTime); i++) Frame();
	}

	/// <summary>The mouse goes to the target's screen point: one frame with the button down, one with it up.</summary>
	public void Click(GameObject target)
	{
		Input.mousePosition = Camera.main.WorldToScreenPoint(target.transform.position);
		Input.mouseButtonDown = true;
		Frame();
		Input.mouseButtonUp = true;
		Frame();
	}

	/// <summary>
	/// One touch from the screen's centre to DX, DY pixels away, ended the given seconds later; SwipeTouch.Swipe()
	/// is called on each of its frames, and what it gives on the last is returned.
	/// </summary>
	public string Swipe(float dx, float dy, float seconds)
	{
		string swiped = "";
		int frames = (int)Math.Round(seconds / Engine.frameTime);
		for (int i = 0; i <= frames; i++)
		{
			var phase = i == 0 ? TouchPhase.Began : i == frames ? TouchPhase.Ended : TouchPhase.Moved;
			var position = new Vector2(Screen.width / 2f + dx * i / frames, Screen.height / 2f + dy * i / frames);
			Input.touches = new[] { new Touch { phase = phase, position = position } };
			swiped = swipeTouch.Swipe();
			Frame();
		}
		return swiped;
	}

	/// <summary>Runs one command line and prints the status; false once the game quits.</summary>
	public bool Run(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch ((words.FirstOrDefault(), words.Length))
		{
			case ("click", 2):
				var target = Engine.all.FirstOrDefault(o => o.tag == words[1] && o.activeInHierarchy && OnScreen(o));
				if (target) Click(target);
				else output.WriteLine($"nothing tagged {words[1]} on screen");
				break;
			case ("key", 2) when Enum.TryParse(words[1], true, out KeyCode key):
				Input.keyDown = key;
				Frame();
				break;
			case ("wait", 2) when float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
				Wait(seconds);
				break;
			case ("show", 2):
				foreach (var o in Engine.all.Where(o => o.tag == words[1]))
					output.WriteLine(FormattableString.Invariant($"{o.name} ({o.transform.position.x:F2}, {o.transform.position.y:F2}, {o.transform.position.z:F2}) {(o.activeInHierarchy ? "active" : "inactive")} texture={o.renderer?.material.mainTexture?.name ?? "-"}"));
				break;
			case ("prefs", 1):
				output.WriteLine("prefs: " + List(PlayerPrefs.all.Select(p => $"{p.Key}={p.Value}"), " "));
				break;
			case ("swipe", 3) when float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float dx)
				&& float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float dy):
				string swiped = Swipe(dx, dy, 0.2f);
				output.WriteLine("swipe: " + (swiped == "" ? "-" : swiped));
				break;
			case ("quit", 1):
				Application.Quit();
				break;
			default:
				output.WriteLine(commands);
				break;
		}
		if (Application.quitCalled)
		{
			output.WriteLine("quit");
			return false;
		}
		output.WriteLine(Status());
		return true;
	}

	static bool OnScreen(GameObject target)
	{
		var point = Camera.main.WorldToScreenPoint(target.transform.position);
		return point.x >= 0 && point.x <= Screen.width && point.y >= 0 && point.y <= Screen.height;
	}

	public string Status()
	{
		var playing = Engine.all.Where(o => o.audio?.isPlaying == true).Select(o => o.name);
		var texts = Engine.labels.Concat(Engine.all.Where(o => o.activeInHierarchy && o.GetComponent<GUIText>()).Select(o => o.GetComponent<GUIText>().text));
		return FormattableString.Invariant($"level {Application.loadedLevel} | timeScale {Time.timeScale} | playing: {List(playing, ", ")} | text: {List(texts, " / ")}");
	}

	static string List(System.Collections.Generic.IEnumerable<string> items, string separator) =>
		items.Any() ? string.Join(separator, items) : "-";
}
