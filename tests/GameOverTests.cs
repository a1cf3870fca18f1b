using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class GameOverTests
{
	/// <summary>
	/// Scene 3 is game over. The score and high score are stored before it loads, and muteMusic 1
	/// keeps the music playing for the retry test.
	/// </summary>
	static Host GameOver(int score, int highScore) => Level(3, () =>
	{
		PlayerPrefs.SetInt("Score", score);
		PlayerPrefs.SetInt("HighScore", highScore);
		PlayerPrefs.SetInt("muteMusic", 1);
	});

	[Theory]
	[InlineData(7, 5, 7)]
	[InlineData(3, 9, 9)]
	public void Game_over_shows_the_score_and_a_high_score_that_a_lower_score_keeps(int score, int stored, int highScore)
	{
		var host = GameOver(score, stored);

		Assert.EndsWith($"text: Score: {score} / High Score: {highScore}", host.Status());
		Assert.Equal(highScore, PlayerPrefs.GetInt("HighScore"));
	}

	[Fact]
	public void Retry_goes_back_to_the_menu_keeping_the_music_object()
	{
		var host = GameOver(1, 2);
		var music = GameObject.Find("myMusic");

		host.Run("click retry");
		Assert.Equal(0, Application.loadedLevel);
		// A GameObject tests true only while it is not destroyed, so the music object survived the
		// level change.
		Assert.True(music);
		Assert.Same(music, GameObject.Find("myMusic"));
		Assert.True(music.audio.isPlaying);
	}

	[Fact]
	public void Exit_quits()
	{
		var output = new StringWriter();
		// Built by hand rather than through Level, so that what the host writes can be read.
		var host = new Host(output, realTime: false);
		host.Load(3);

		Assert.False(host.Run("click exit"));
		Assert.Equal("quit", output.ToString().Trim());
	}

	[Fact]
	public void A_quick_swipe_gives_its_direction()
	{
		var host = Level(0);

		var swiped = new[] { (-120, 10), (0, 200), (90, -30), (10, -60) }.Select(move => host.Swipe(move.Item1, move.Item2, 0.2f));
		Assert.Equal(new[] { "left", "up", "right", "down" }, swiped);
	}

	[Fact]
	public void A_swipe_too_short_or_too_slow_gives_nothing_and_a_diagonal_of_equal_sides_goes_to_the_vertical()
	{
		var host = Level(0);

		Assert.Equal("", host.Swipe(20, 20, 0.2f));
		Assert.Equal("", host.Swipe(200, 0, 0.6f));
		Assert.Equal("down", host.Swipe(-100, -100, 0.2f));
	}
}
