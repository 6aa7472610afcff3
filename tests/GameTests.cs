/*
 * Drives a fresh Level through text actions and checks the status line and console output: orb
 * colour and countdown, the power-up running out, winning, escaping to the menu, falling, the
 * moving piece and the alpha fade.
 */
using System;
using System.IO;
using Xunit;

public class GameTests
{
	Level level;

	public GameTests()
	{
		level = new Level();
	}

	[Fact]
	public void AnOrbGivesItsColourWithATruncatedCountdown()
	{
		Assert.StartsWith("material Red, light RGBA(1, 0, 0, 1), countdown 10,", level.Do("orb 0"));
		// wait 6.53 runs 327 frames, 6.54 seconds, leaving 3.46 of the 10-second power-up, shown
		// as 3.4.
		Assert.Contains("countdown 3.4,", level.Do("wait 6.53"));
	}

	[Fact]
	public void ThePowerUpRunsOutToBlackWithWhiteLight()
	{
		level.Do("orb 1");
		Assert.StartsWith("material Black, light RGBA(1, 1, 1, 1), countdown ,", level.Do("wait 10.1"));
		level.Do("orb 1");
		Assert.StartsWith("material Black,", new Level().Show());
	}

	[Fact]
	public void CollectingEveryOrbWins()
	{
		var console = new StringWriter();
		Console.SetOut(console);
		level.Do("orb 0");
		level.Do("orb 0");
		Assert.EndsWith("hidden", level.Do("orb 1"));
		// Collecting orb 0 twice and orb 1 writes nothing; the winning message comes only with orb
		// 2.
		Assert.Equal("", console.ToString());
		Assert.EndsWith("level GameFinish", level.Do("orb 2"));
		Assert.Contains("Winner, Winner, Chicken Dinner", console.ToString());
	}

	[Fact]
	public void StartHidesTheCursorAndEscapeShowsItForTheMainMenu()
	{
		Assert.EndsWith("cursor hidden", level.Show());
		Assert.EndsWith("cursor shown, level MainMenu", level.Do("esc"));
	}

	[Fact]
	public void FallingResetsThePlayerWithParticles()
	{
		Assert.Contains("player (0, 1, 0), piece (0, 0, 30), particles (0, 1, 0),", level.Do("fall"));
	}

	[Fact]
	public void TheRoomTriggerMovesThePiece()
	{
		Assert.Contains("piece (0, 0, 30)", level.Do("wait 2"));
		level.Do("room");
		level.Do("wait 2");
		// The room frame passes no time, then 100 frames of 0.02 seconds at speed 2 lift the piece
		// 4 units.
		Assert.Equal(4, level.Piece.transform.position.y, 3);
		Assert.Contains("piece (0, 10, 30)", level.Do("wait 100"));
	}

	[Fact]
	public void MaterialAlphaFadesOutThenIn()
	{
		level.Do("orb 0");
		level.Do("wait 0.5");
		Assert.Equal(0.75, SessionManager.MaterialAlpha, 3);
		level.Do("wait 4.5");
		Assert.Equal(0, SessionManager.MaterialAlpha, 3);
		level.Do("wait 4");
		Assert.Equal(0.5, SessionManager.MaterialAlpha, 3);
		level.Do("wait 1.1");
		Assert.InRange(SessionManager.MaterialAlpha, 0, 1);
	}
}
