/*
 * Tests the run, level 2, after storing the theme and both mute flags. Before the tap nothing
 * moves. After "click taptostart" the tests advance simulated time with Wait, or one step with
 * Frame, and read the robot's body and position, spawned copies, the one drawn score label and the
 * loaded level. Place and Clones give direct access to pickups and copies, so effects can be
 * checked without waiting for the spawners.
 */
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;
using static Play;

public class RunTests
{
	/// <summary>
	/// The defaults give Theme1 with music and sound on, stored before level 2 loads.
	/// </summary>
	static Host Run(string theme = "Theme1", int music = 1, int sound = 1) => Level(2, () =>
	{
		PlayerPrefs.SetString("themeName", theme);
		PlayerPrefs.SetInt("muteMusic", music);
		PlayerPrefs.SetInt("muteSound", sound);
	});

	static Transform Robot => Tagged("Player").transform;
	static Rigidbody2D Body => Tagged("Player").rigidbody2D;
	static AudioSource Music => Tagged("MainCamera").audio;
	/// <summary>
	/// Single throws unless exactly one label is drawn. The label holds markup, so tests match
	/// "Score: n&lt;" or cut before "&lt;/".
	/// </summary>
	static string Score => Engine.labels.Single();

	/// <summary>
	/// As the tests below use them, index 0 of obj_power is the bonus, 1 the penalty and 2 the
	/// coin. dx and dy offset the copy from the robot.
	/// </summary>
	static GameObject Place(int pickup, float dx, float dy) =>
		(GameObject)Object.Instantiate(GameObject.Find("PowerSpawner").GetComponent<SpawnPower>().obj_power[pickup], Robot.position + new Vector3(dx, dy, 0), Quaternion.identity);

	/// <summary>
	/// Instantiate names copies with a "(Clone)" suffix, so this matches only copies and never the
	/// objects they were made from.
	/// </summary>
	static GameObject[] Clones(string name) => Engine.all.Where(o => o.name == name + "(Clone)").ToArray();

	[Theory]
	[InlineData("Theme1", "bgTexture_Forest", "_f", 1)]
	[InlineData("Theme4", "bgTexture_Forest", "_f", 0)]
	[InlineData("Theme2", "bgTexture_Snow", "_s", 1)]
	[InlineData("Theme5", "bgTexture_Snow", "_s", 0)]
	[InlineData("Theme3", "bgTexture_Desert", "_d", 1)]
	[InlineData("Theme6", "bgTexture_Desert", "_d", 0)]
	public void Each_theme_pair_skins_the_backgrounds_and_keeps_only_its_walls(string theme, string texture, string walls, int music)
	{
		// Theme4 to Theme6 reuse the skins and walls of Theme1 to Theme3. The music column only
		// sets muteMusic, which the last check reads.
		Run(theme, music);

		Assert.Equal((texture, texture), (GameObject.Find("Background1").renderer.material.mainTexture.name, GameObject.Find("Background2").renderer.material.mainTexture.name));
		var wallObjects = Engine.all.Where(o => o.tag.StartsWith("wall")).ToList();
		Assert.Equal(27, wallObjects.Count);
		// Of the 27 wall-tagged objects, exactly those whose tag ends in the theme's suffix are
		// active. For example, Theme5 keeps the "_s" walls and has the "_f" and "_d" ones
		// inactive.
		Assert.All(wallObjects, wall => Assert.Equal(wall.tag.EndsWith(walls), wall.activeInHierarchy));
		Assert.Equal(music == 1, Music.isPlaying);
	}

	[Fact]
	public void All_is_frozen_until_tap_to_start_then_pause_and_play_freeze_and_resume()
	{
		var host = Run();
		float x = Robot.position.x;
		host.Wait(1);
		// The slice runs from "Score" to the first "</", leaving just "Score: 0". A timeScale of 0
		// and an unchanged x show that nothing moved during the second of waiting.
		Assert.Equal((0f, x, "Score: 0"), (Time.timeScale, Robot.position.x, Score[Score.IndexOf("Score")..Score.IndexOf("</")]));

		host.Run("click taptostart");
		host.Wait(0.5f);
		Assert.Equal(1, Time.timeScale);
		// The camera keeps 6 units ahead of the robot, and the tap target is gone.
		Assert.Equal(Robot.position.x + 6, Tagged("MainCamera").transform.position.x);
		Assert.Null(Tagged("taptostart"));

		host.Run("click pause");
		x = Robot.position.x;
		host.Wait(0.5f);
		// Pause sets timeScale to 0, so half a second passes with no movement, and it also stops
		// the music.
		Assert.Equal((0f, x, false), (Time.timeScale, Robot.position.x, Music.isPlaying));

		host.Run("click play");
		host.Wait(0.1f);
		Assert.Equal((1f, true), (Time.timeScale, Music.isPlaying));
		Assert.True(Robot.position.x > x);
	}

	[Fact]
	public void Pause_and_play_are_ignored_before_tap_to_start()
	{
		var host = Run();
		host.Run("click pause");
		// Before the tap, a pause click leaves the pause button at z 1 and the music playing. Play
		// is then put at z 0, and its click still does not start time.
		Assert.Equal((1f, true), (Tagged("pause").transform.position.z, Music.isPlaying));

		var play = Tagged("play").transform;
		play.position = new Vector3(play.position.x, play.position.y, 0);
		host.Run("click play");
		host.Wait(0.1f);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void The_robot_runs_at_max_speed_and_jumps_once_more_in_the_air_but_not_a_third_time()
	{
		var host = Run();
		host.Run("click taptostart");
		host.Wait(0.5f);
		// After 0.5 s the robot runs at the full 10 along x and rests at y -1.5.
		Assert.Equal((10f, -1.5f), (Body.velocity.x, Robot.position.y));

		host.Run("key space");
		host.Wait(0.3f);
		Assert.True(Robot.position.y > -1);
		float rising = Body.velocity.y;
		host.Run("key space");
		// A second jump in the air adds 8 to the rising speed, less one 0.02 s step of gravity at
		// 9.81. From 3.0 it would read 3 + 8 - 0.1962 = 10.8038, checked to 3 decimals.
		Assert.Equal(rising + 8 - 9.81f * 0.02f, Body.velocity.y, 3);

		rising = Body.velocity.y;
		host.Run("key space");
		// The third press adds nothing, so only gravity's 0.1962 comes off.
		Assert.Equal(rising - 9.81f * 0.02f, Body.velocity.y, 3);
	}

	[Fact]
	public void On_Android_a_touch_jumps()
	{
		var host = Run();
		host.Run("click taptostart");
		Application.platform = RuntimePlatform.Android;
		Input.touches = new[] { new Touch { phase = TouchPhase.Began } };
		// One frame with a Began touch on Android gives the full jump speed of 8.
		host.Frame();

		Assert.Equal(8, Body.velocity.y, 3);
	}

	[Fact]
	public void The_background_panels_scroll_left_and_leapfrog_22_ahead_and_the_ceiling_stays_above_the_camera()
	{
		var host = Run();
		host.Run("click taptostart");
		host.Wait(0.5f);
		Transform first = GameObject.Find("Background1").transform, second = GameObject.Find("Background2").transform;
		// At 0.5 s the panels sit 22 apart, at -1 and 21. After another second the first stands 22
		// ahead of the second, so the panel that scrolled past was moved ahead of the other. The
		// ceiling's x matches the camera's exactly.
		Assert.Equal((-1, 21), (Mathf.Round(first.position.x), Mathf.Round(second.position.x)));
		Assert.Equal(Tagged("MainCamera").transform.position.x, GameObject.Find("Ceiling").transform.position.x);

		host.Wait(1);
		Assert.Equal(second.position.x + 22, first.position.x, 3);
	}

	[Fact]
	public void Obstacles_of_the_theme_come_every_1_to_2_s_and_the_second_lane_joins_after_10_s()
	{
		var host = Run("Theme2");
		Body.isKinematic = true;
		var lanes = Enumerable.Range(1, 3).Select(i => GameObject.Find("ObstacleSpawner" + i)).ToArray();
		// Only the first lane spawns at first, and it has already made one snow rock before the
		// tap.
		Assert.Equal(new[] { true, false, false }, lanes.Select(lane => lane.GetComponent<SpawnScript>().enabled));
		Assert.Single(Clones("Rock_Snow"));

		host.Run("click taptostart");
		host.Wait(2);
		Assert.InRange(Clones("Rock_Snow").Length, 2, 3);
		Assert.Empty(Clones("Rock_Forest").Concat(Clones("Rock_Desert")));
		// Each snow rock stands either at the first lane's x or at x 30.
		Assert.DoesNotContain(Clones("Rock_Snow"), rock => rock.transform.position.x != lanes[0].transform.position.x && rock.transform.position.x != 30);

		// The ten seconds pass on the wall clock, not through Wait, before two more simulated
		// seconds. After that the second lane has a rock at its x.
		Thread.Sleep(10_000);
		host.Wait(2);
		Assert.Contains(Clones("Rock_Snow"), rock => rock.transform.position.x == lanes[1].transform.position.x);
	}

	[Fact]
	public void A_random_pickup_comes_every_1_to_2_5_s()
	{
		var host = Run();
		Body.isKinematic = true;
		string[] pickups = { "Powerup(Clone)", "Powerdown(Clone)", "Coin(Clone)" };
		host.Run("click taptostart");
		host.Wait(0.9f);
		// 0.9 s gives exactly one pickup, and 2.6 s in all gives two or three, which fits one
		// every 1 to 2.5 s.
		Assert.Single(Engine.all, o => pickups.Contains(o.name));

		host.Wait(1.7f);
		Assert.InRange(Engine.all.Count(o => pickups.Contains(o.name)), 2, 3);
	}

	[Fact]
	public void The_score_grows_a_point_a_second_a_bonus_adds_10_and_a_coin_leaves_its_effect()
	{
		var host = Run();
		host.Run("click taptostart");
		host.Wait(1);
		// The "<" after the number stops a score of 10 or 11 from matching "Score: 1".
		Assert.Contains("Score: 1<", Score);

		Place(0, 0, 0);
		host.Frame();
		host.Frame();
		// Two frames let the bonus placed on the robot be taken: 1 + 10 gives 11.
		Assert.Contains("Score: 11<", Score);
		Assert.True(Tagged("coinplus").audio.isPlaying);
		// Precision 0 rounds both x values to whole units before comparing.
		Assert.Equal(Robot.position.x, Clones("PlusEffect").Single().transform.position.x, 0);

		var coin = Place(2, 0.5f, 0);
		var at = coin.transform.position;
		host.Frame();
		host.Frame();
		// A destroyed UnityEngine.Object converts to false, so this checks that the coin is gone.
		// Its effect appears where the coin stood.
		Assert.False(coin);
		Assert.Equal(at.x, Clones("CoinEffect").Single().transform.position.x);
	}

	[Fact]
	public void A_penalty_takes_5_and_can_take_the_score_below_zero()
	{
		var host = Run();
		host.Run("click taptostart");
		Place(1, 0, 0);
		host.Frame();
		host.Frame();

		// A score below zero shows that the penalty is not clamped at 0.
		Assert.Contains("Score: -4<", Score);
		Assert.True(GameObject.Find("CoinMinusSound").audio.isPlaying);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(0)]
	public void Touching_an_obstacle_plays_the_crash_sound_when_sound_is_on_and_ends_the_run_0_5_s_later(int sound)
	{
		var host = Run(sound: sound);
		host.Run("click taptostart");
		host.Wait(1);
		// The rock is placed 1 ahead of the robot and 0.5 below it.
		var rock = (GameObject)Object.Instantiate(GameObject.Find("ObstacleSpawner1").GetComponent<SpawnScript>().obj_forest[0], Robot.position + new Vector3(1, -0.5f, 0), Quaternion.identity);
		host.Wait(0.1f);
		// The crash sound plays only when muteSound is 1.
		Assert.Equal(sound == 1, rock.audio.isPlaying);

		host.Wait(0.4f);
		// 0.5 s after the rock is placed, the level is still 2. By 0.6 s level 3 has loaded, and
		// Score holds the 1 point of one second of running.
		Assert.Equal(2, Application.loadedLevel);
		host.Wait(0.1f);
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("Score"));
	}

	[Fact]
	public void The_score_is_stored_when_the_level_unloads()
	{
		var host = Run();
		host.Run("click taptostart");
		host.Wait(2.1f);

		Application.LoadLevel(0);
		host.Frame();
		// Loading level 0 and running one frame store the 2 points of 2.1 s, with no crash
		// involved.
		Assert.Equal(2, PlayerPrefs.GetInt("Score"));
	}

	[Fact]
	public void An_object_entering_an_obstacle_is_removed_with_its_parent_group()
	{
		var host = Run();
		host.Run("click taptostart");
		var rock = Object.Instantiate(GameObject.Find("ObstacleSpawner1").GetComponent<SpawnScript>().obj_forest[0], new Vector3(100, 10, 0), Quaternion.identity);
		var pickup = (GameObject)Object.Instantiate(GameObject.Find("PowerSpawner").GetComponent<SpawnPower>().obj_power[0], new Vector3(100, 10, 0), Quaternion.identity);
		var group = new GameObject("Group");
		var member = (GameObject)Object.Instantiate(pickup, new Vector3(100.2f, 10, 0), Quaternion.identity);
		member.transform.parent = group.transform;
		host.Frame();

		// Both pickup copies overlap the rock. The free one is removed, the one inside Group takes
		// the group with it, and the rock itself stays.
		Assert.Equal((false, false, false, true), (pickup ? true : false, group ? true : false, member ? true : false, rock ? true : false));
	}
}
