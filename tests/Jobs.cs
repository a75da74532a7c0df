// A test a job, played through the host's levels and frames.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class Setup : Play
{
	[Fact]
	public void SelectPlayerStepsOffHumanCpuAndWrapsRoundBothWays()
	{
		setup s = GameObject.Find("setup").GetComponent<setup>();
		// Each call steps a player's type through the three entries of pstatus, and the steps
		// wrap: 2 plus 1 gives 0, and 0 minus 1 gives 2.
		Assert.Equal(new[] { 1, 2, 0, 2, 0 }, new[] { s.SelectPlayer(0, 1), s.SelectPlayer(1, 1), s.SelectPlayer(2, 1), s.SelectPlayer(0, -1), s.SelectPlayer(1, -1) });
	}

	[Fact]
	public void ArrowsChangeTheTypesAndOkStartsTheBoardOnlyWithAPlayerIn()
	{
		setup s = GameObject.Find("setup").GetComponent<setup>();
		// Each tap runs one frame. After these two arrow taps, p1set and p2set are both 0, so no
		// player is in and OK must not start the board.
		Program.Tap(100, 260);
		Program.Tap(310, 460);
		Assert.Equal((0, 0), (s.p1set, s.p2set));
		Assert.Contains("sound nav", console.ToString());
		TapOk();
		Assert.Equal(0, Application.loadedLevel);
		// One more arrow tap brings a player in. The board then starts with turn 2.
		Program.Tap(100, 460);
		TapOk();
		Assert.Equal((1, 2), (Application.loadedLevel, game.turn));
	}
}

public class Board : Play
{
	[Fact]
	public void EachPlayerInTheGameHasFourPiecesOnItsBasesAndThreeThrows()
	{
		// The types index pstatus: P1 and P4 human, P2 CPU, P3 off.
		Board(1, 2, 0, 1);
		game g = GameObject.Find("game").GetComponent<game>();
		// Levels fills the base arrays from index 1, so index 0 is skipped.
		string[][] bases = { null, g.p1base, g.p2base, g.p3base, g.p4base };
		foreach (int p in new[] { 1, 2, 4 })
			Assert.Equal(bases[p].Skip(1).Select(b => GameObject.Find(b).transform.position),
				GameObject.FindGameObjectsWithTag("P" + p).Select(o => o.transform.position));
		Assert.Empty(GameObject.FindGameObjectsWithTag("P3"));
		Assert.Equal(3, game.throwNo);
	}
}

public class Dice : Play
{
	[Fact]
	public void ThrowsWithAllPiecesInBaseAreUsedUpThenTheTurnPassesAndASixLetsAPieceBeChosen()
	{
		Board(1, 1, 0, 0);
		// Throw(2) uses the first of three throws. The turn stays with P1 because all its pieces
		// are still in base.
		Throw(2);
		Assert.Equal((1, 2, 2, (int)Mode.dice), (game.turn, game.diceNo, game.throwNo, game.gameMode));
		Assert.Contains("sound dice", console.ToString());
		Throw(3);
		Throw(4);
		Assert.Equal((2, 3), (game.turn, game.throwNo));
		// After three throws with no six, the turn and the throws pass to P2. A six then waits for
		// a piece to be chosen.
		Throw(6);
		Assert.Equal((int)Mode.select, game.gameMode);
	}
}

public class Pieces : Play
{
	[Fact]
	public void ASixBringsATappedBasePieceToItsStartFieldAndAnotherThrow()
	{
		Board(1, 1, 0, 0);
		Throw(6);
		piece1 s = Piece(1, 0);
		Tap(s);
		// P1's start field is 14 × 0 + 1 = 1.
		Assert.Equal((PieceMode.ingame, 1, 1), (s.pMode, s.cField, game.f[1]));
		Assert.Equal(GameObject.FindWithTag("1").transform.position, s.transform.position);
		// The six gives one more throw.
		Assert.Equal((1, (int)Mode.dice, 1), (game.turn, game.gameMode, game.throwNo));
	}

	[Fact]
	public void AMoveSkipsTheOtherHomeColumnsAndSendsTheOpponentItLandsOnBackToBase()
	{
		Board(1, 1, 0, 0);
		piece1 mine = Put(1, 0, 8, 7);
		piece1 theirs = Put(2, 0, 15, 0);
		// From 8, a throw of 3 goes to 9 and 10, skips P2's home fields 11 to 14, and lands on 15.
		// Road grows from 7 to 10.
		Throw(3);
		Tap(mine);
		Program.Run(1);
		Assert.Equal((15, 10, 1), (mine.cField, mine.road, game.f[15]));
		Assert.Equal((PieceMode.@base, 0), (theirs.pMode, theirs.cField));
		Assert.Equal(GameObject.Find("p2base1").transform.position, theirs.transform.position);
		Assert.Equal(2, game.turn);
	}

	[Fact]
	public void AMoveWrapsPastTheLastField()
	{
		Board(0, 1, 0, 0);
		piece1 s = Put(2, 0, 50, 28);
		Throw(6);
		Tap(s);
		// P2 skips P1's home fields 53 to 56 and wraps past the last field: 51, 52, then 1 to 4.
		Program.Run(2);
		Assert.Equal((4, 34, 0, 2), (s.cField, s.road, game.f[50], game.f[4]));
	}

	[Fact]
	public void AMoveOntoAnOwnPieceIsRefused()
	{
		Board(1, 0, 0, 0);
		piece1 s = Put(1, 0, 8, 7);
		Put(1, 1, 15, 10);
		Throw(3);
		Tap(s);
		Program.Run(1);
		Assert.Equal((8, (int)Mode.select), (s.cField, game.gameMode));
	}

	[Fact]
	public void APieceEntersItsHomeColumnAndIsPackedAtItsEnd()
	{
		Board(1, 0, 0, 0);
		// From 50, a throw of 6 goes 51, 52, then 53 to 56. Field 56 is fieldLimit (53 + 3), so
		// the piece is packed.
		piece1 s = Put(1, 0, 50, 36);
		Throw(6);
		Tap(s);
		Program.Run(2);
		Assert.Equal((56, PieceMode.pack), (s.cField, s.pMode));
	}
}

public class Cpu : Play
{
	[Fact]
	public void ACpuThrowsAndMovesByItselfAndPicksACaptureOverAPlainMove()
	{
		Board(2, 1, 0, 0);
		piece1 runner = Put(1, 0, 20, 15);
		piece1 eater = Put(1, 1, 4, 3);
		piece1 victim = Put(2, 0, 7, 0);
		// With a 3, eater can go from 4 to 7 and capture there, while runner could only go from 20
		// to 23. The CPU takes the capture.
		Rolls(3);
		Program.Run(5);
		Assert.Equal((20, 7), (runner.cField, eater.cField));
		Assert.Equal(PieceMode.@base, victim.pMode);
		Assert.Equal(2, game.turn);
	}
}

public class Winning : Play
{
	[Fact]
	public void FourPiecesInTheHomeColumnWinThenTheSetupScreenComesBack()
	{
		Board(1, 1, 0, 0);
		Put(1, 0, 54, 37);
		Put(1, 1, 55, 38);
		Put(1, 2, 56, 39);
		piece1 last = Put(1, 3, 50, 36);
		Transform camera = Camera.mainCamera.transform;
		Transform pivot = GameObject.Find("winner1").transform;
		// The last piece reaches 53, so all four pieces are in 53 to 56.
		Throw(3);
		Tap(last);
		Program.Run(1);
		Assert.Contains("sound win" + Environment.NewLine + "alert Game Over: Player 1 wins! [OK]", console.ToString());
		Assert.Equal(pivot, camera.parent);
		Assert.Equal(1, Application.loadedLevel); // the win sound and the winner camera have their time
		// Five more seconds return to level 0 with one alert only.
		Program.Run(5);
		Assert.Single(Regex.Matches(console.ToString(), "alert"));
		Assert.Equal(0, Application.loadedLevel);
	}
}

public class MainMenu : Play
{
	[Fact]
	public void TheMainMenuButtonReturnsToTheSetupScreen()
	{
		Board(1, 2, 0, 0);
		Program.Tap(30, 30);
		Engine.Frame();
		Assert.Equal(0, Application.loadedLevel);
		Assert.Null(GameObject.Find("game"));
		// TapOk's point (398, 328) lies inside this button.
		Assert.Contains("button okbutton \"\" (370,300 57x57)", GUI.drawn);
	}
}
