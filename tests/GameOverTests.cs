/*
 * Runs level 3 through a Host with seeded PlayerPrefs scores, checking the shown text, the stored
 * high score, and what the retry and exit clicks do.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Play;

public class GameOverTests
{
	static Host GameOver(int score, int highScore) => Level(3, () =>
	{
		PlayerPrefs.SetInt("Score", score);
		PlayerPrefs.SetInt("HighScore", highScore);
		PlayerPrefs.SetInt("muteMusic", 1);
	});

	/// <summary>
	/// A score of 7 over a stored 5 becomes the high score; 3 under a stored 9 keeps 9.
	/// </summary>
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
		// Unity's bool check confirms the music object survived the level change.
		Assert.True(music);
		Assert.Same(music, GameObject.Find("myMusic"));
		Assert.True(music.audio.isPlaying);
	}

	[Fact]
	public void Exit_quits()
	{
		var output = new StringWriter();
		var host = new Host(output, realTime: false);
		host.Load(3);

		Assert.False(host.Run("click exit"));
		Assert.Equal("quit", output.ToString().Trim());
	}
}
