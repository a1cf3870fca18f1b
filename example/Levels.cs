// The example host's builders: each makes in code the objects that a level's scripts look up and need.
// Textures are blank placeholders named after the fields they fill.
using UnityEngine;

public static class Levels
{
	public static void Register()
	{
		Engine.levels[0] = Menu;
		Engine.levels[1] = Themes;
	}

	/// <summary>Level 0: the menu buttons, the settings and developer panels, and StartGame.</summary>
	static void Menu()
	{
		MainCamera();
		Make("myMusic", null, 0, 0, 0).AddComponent<AudioSource>();
		Button("start", 0, 2, -1.5f, 4, 1.5f);
		Button("setting", 0, 0, -1.5f, 4, 1.5f);
		Button("developer", 0, -2, -1.5f, 4, 1.5f);
		var settingBox = Make("SettingBox", null, 0, 9, -2);
		settingBox.AddComponent<Renderer>();
		Button("check_music", 1.5f, 1, -0.5f, 1, 1, settingBox.transform);
		Button("check_sound", 1.5f, -0.5f, -0.5f, 1, 1, settingBox.transform);
		Button("cancel", 0, -2.5f, -0.5f, 3, 1, settingBox.transform);
		var developerBox = Make("DeveloperBox", null, -14, 0, -2);
		developerBox.AddComponent<Renderer>();
		Button("cancel", 0, -2.5f, -0.5f, 3, 1, developerBox.transform);
		var menu = Textured(Make("Menu", null, 0, 0, 0).AddComponent<StartGame>());
		menu.Setting_Box = settingBox.transform;
		menu.Developer_Box = developerBox.transform;
	}

	/// <summary>Level 1: six slides, next and prev in front of them, and ChooseTheme.</summary>
	static void Themes()
	{
		MainCamera().AddComponent<AudioSource>();
		var slides = new GameObject[6];
		for (int i = 0; i < 6; i++) slides[i] = Button("Theme" + (i + 1), 0, 0, 0, 8, 5);
		Button("next", 7, -3.5f, -1, 2, 1);
		Button("prev", -7, -3.5f, -1, 2, 1);
		Textured(Make("Themes", null, 0, 0, 0).AddComponent<ChooseTheme>()).Slides = slides;
	}

	static GameObject MainCamera()
	{
		var camera = Make("Main Camera", "MainCamera", 0, 0, -10);
		camera.AddComponent<Camera>();
		return camera;
	}

	/// <summary>A new object at x, y, z, counted from its parent's position when it has one.</summary>
	static GameObject Make(string name, string tag, float x, float y, float z, Transform parent = null)
	{
		var made = new GameObject(name) { tag = tag ?? "Untagged" };
		var at = new Vector3(x, y, z);
		made.transform.position = parent == null ? at : parent.position + at;
		made.transform.parent = parent;
		return made;
	}

	/// <summary>A clickable object named and tagged TAG: a Collider of the given size and a Renderer.</summary>
	static GameObject Button(string tag, float x, float y, float z, float width, float height, Transform parent = null)
	{
		var button = Make(tag, tag, x, y, z, parent);
		button.AddComponent<Collider>().size = new Vector2(width, height);
		button.AddComponent<Renderer>();
		return button;
	}

	/// <summary>Fills each Texture2D field of the script with a blank placeholder named after the field.</summary>
	static T Textured<T>(T script)
	{
		foreach (var field in typeof(T).GetFields())
			if (field.FieldType == typeof(Texture2D)) field.SetValue(script, new Texture2D { name = field.Name });
		return script;
	}
}
