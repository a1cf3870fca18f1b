/*
 * Drives level 1, the theme chooser, reading the x of the six slides Theme1 to Theme6 after next
 * and prev clicks, and the theme name stored when a slide is clicked.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

// The carousel's throttle reads DateTime.Now, so these tests run the frames in real time.
public class ThemeTests
{
	static float[] Slides() => Enumerable.Range(1, 6).Select(i => Tagged("Theme" + i).transform.position.x).ToArray();

	[Fact]
	public void Next_sends_the_slide_at_minus_18_to_27_and_bounces_the_others_9_left_once_2_s_have_passed()
	{
		var host = Level(1, realTime: true);
		host.Run("click next");
		// A click right after the load is ignored, so the slides keep their 9-unit spacing from
		// -18 to 27.
		Assert.Equal(new float[] { -18, -9, 0, 9, 18, 27 }, Slides());

		host.Wait(2.1f);
		host.Run("click next");
		host.Wait(1.2f);
		// After 2.1 s, next sends Theme1 from -18 to 27 and shifts the rest 9 left. The 1.2 s wait
		// covers the 1 s tween.
		Assert.Equal(new float[] { 27, -18, -9, 0, 9, 18 }, Slides());
		Assert.Equal(("Next_btn", "Prev_btn"), (Texture("next"), Texture("prev")));
		Assert.Contains(Engine.labels, text => text.Contains("Choose Theme"));
	}

	[Fact]
	public void Prev_wraps_the_slide_at_27_to_minus_18_and_ignores_a_click_within_2_s_of_the_shift()
	{
		var host = Level(1, realTime: true);
		host.Wait(2.1f);
		host.Run("click prev");
		host.Wait(1.2f);
		Assert.Equal(new float[] { -9, 0, 9, 18, 27, -18 }, Slides());

		host.Run("click prev");
		host.Wait(1.2f);
		// This prev comes within 2 s of the first shift, so nothing moves.
		Assert.Equal(new float[] { -9, 0, 9, 18, 27, -18 }, Slides());
	}

	[Fact]
	public void Clicking_the_slide_on_screen_stores_its_theme_and_loads_the_run()
	{
		Level(1).Run("click Theme3");

		Assert.Equal(("Theme3", 2), (PlayerPrefs.GetString("themeName"), Application.loadedLevel));
	}

	[Fact]
	public void Each_pair_of_slides_stores_one_theme_name()
	{
		// Select is lazy: each load and click happens only when Assert.Equal enumerates, one fresh
		// level per slide.
		var stored = Enumerable.Range(1, 6).Select(i =>
		{
			Level(1).Click(Tagged("Theme" + i));
			return PlayerPrefs.GetString("themeName");
		});

		Assert.Equal(new[] { "Theme1", "Theme2", "Theme3", "Theme1", "Theme2", "Theme3" }, stored);
	}
}
