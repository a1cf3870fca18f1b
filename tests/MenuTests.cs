/*
 * Drives the main menu, level 0, through a Host started by Play.Level. Text commands such as
 * "click setting" go to host.Run, and Wait advances seconds. Each test then reads PlayerPrefs, the
 * texture names on the two toggles, whether the music plays and where the panels stand. Prefs set
 * in a test's stored action exist before the load, so they decide what the menu's first frame
 * finds.
 */
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
	/// <summary>The menu with the settings panel slid in.</summary>
	static Host SettingsOpen()
	{
		var host = Level(0);
		host.Run("click setting");
		host.Wait(1);
		return host;
	}

	[Fact]
	public void First_run_switches_music_and_sound_on_and_keeps_the_high_score()
	{
		// The stored action runs before the load, so the menu starts with HighScore 42 and no
		// other prefs. The checks show muteMusic and muteSound set to 1 while HighScore stays 42.
		Level(0, () => PlayerPrefs.SetInt("HighScore", 42));

		Assert.Equal((1, 1, 42), (PlayerPrefs.GetInt("muteMusic"), PlayerPrefs.GetInt("muteSound"), PlayerPrefs.GetInt("HighScore")));
		Assert.Equal(("chkImage", "chkImage"), (Texture("check_music"), Texture("check_sound")));
		Assert.True(GameObject.Find("myMusic").audio.isPlaying);
	}

	[Fact]
	public void Music_box_flips_its_image_stores_the_setting_and_stops_or_plays_the_music()
	{
		var host = SettingsOpen();

		host.Run("click check_music");
		// One click also leaves ifFirstTime at "no", the value that the last test shows keeps the
		// settings on a later start.
		Assert.Equal(("unchkImage", 0, "no"), (Texture("check_music"), PlayerPrefs.GetInt("muteMusic"), PlayerPrefs.GetString("ifFirstTime")));
		Assert.False(GameObject.Find("myMusic").audio.isPlaying);

		host.Run("click check_music");
		Assert.Equal(("chkImage", 1), (Texture("check_music"), PlayerPrefs.GetInt("muteMusic")));
		Assert.True(GameObject.Find("myMusic").audio.isPlaying);
	}

	[Fact]
	public void Sound_box_flips_its_image_and_stores_the_setting()
	{
		var host = SettingsOpen();

		host.Run("click check_sound");
		Assert.Equal(("unchkImage", 0), (Texture("check_sound"), PlayerPrefs.GetInt("muteSound")));
		host.Run("click check_sound");
		Assert.Equal(("chkImage", 1), (Texture("check_sound"), PlayerPrefs.GetInt("muteSound")));
	}

	[Fact]
	public void A_panel_slides_in_in_place_of_the_buttons_and_cancel_brings_them_back()
	{
		var host = Level(0);
		host.Run("click developer");
		host.Wait(1);
		Assert.Equal(14, Tagged("start").transform.position.x);
		// The box may end anywhere from x -0.5 to 0, not only at 0.
		Assert.InRange(GameObject.Find("DeveloperBox").transform.position.x, -0.5f, 0);

		host.Run("click cancel");
		// Two seconds cover the move back: the start button is at (0, 2), DeveloperBox is near its
		// start of -14 and SettingBox is near y 9.
		host.Wait(2);
		Assert.Equal((0f, 2f), (Tagged("start").transform.position.x, Tagged("start").transform.position.y));
		Assert.InRange(GameObject.Find("DeveloperBox").transform.position.x, -14, -13.5f);
		Assert.InRange(GameObject.Find("SettingBox").transform.position.y, 8.5f, 9);
	}

	[Fact]
	public void Start_loads_the_theme_chooser()
	{
		Level(0).Run("click start");

		// No wait is needed: the level index reads 1 right after the click.
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void The_toggles_read_back_the_shown_image()
	{
		var host = SettingsOpen();
		// Shows the unchecked image while muteMusic is still 1 from the first run. The click then
		// yields the checked image and 1, so the toggle goes by the texture on screen, not by the
		// stored value.
		Tagged("check_music").renderer.material.mainTexture = GameObject.Find("Menu").GetComponent<StartGame>().unchkImage;

		host.Run("click check_music");
		Assert.Equal(("chkImage", 1), (Texture("check_music"), PlayerPrefs.GetInt("muteMusic")));
	}

	[Fact]
	public void The_menu_buttons_do_not_answer_while_a_panel_is_open()
	{
		var host = SettingsOpen();

		// These clicks go through host.Click on the objects, not through a command. With the
		// settings panel in, neither click loads a level nor moves DeveloperBox from -14.
		host.Click(Tagged("developer"));
		host.Click(Tagged("start"));
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(-14, GameObject.Find("DeveloperBox").transform.position.x);
	}

	[Fact]
	public void A_stored_no_in_ifFirstTime_keeps_the_settings()
	{
		// Unlike the first test, the zeros are not reset to 1, because ifFirstTime already holds
		// "no".
		Level(0, () =>
		{
			PlayerPrefs.SetString("ifFirstTime", "no");
			PlayerPrefs.SetInt("muteMusic", 0);
			PlayerPrefs.SetInt("muteSound", 0);
		});

		Assert.Equal((0, 0), (PlayerPrefs.GetInt("muteMusic"), PlayerPrefs.GetInt("muteSound")));
		Assert.Equal(("unchkImage", "unchkImage"), (Texture("check_music"), Texture("check_sound")));
		Assert.False(GameObject.Find("myMusic").audio.isPlaying);
	}
}
