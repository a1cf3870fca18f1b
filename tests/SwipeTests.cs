/*
 * Checks the direction string Host.Swipe returns for an x and y move over a given duration, and
 * that rejected swipes return an empty string.
 */
using System.Linq;
using Xunit;
using static Play;

public class SwipeTests
{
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
		// Equal sides of 100 resolve to the vertical axis, giving down.
		Assert.Equal("down", host.Swipe(-100, -100, 0.2f));
	}
}
