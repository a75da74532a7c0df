// The rules that the moves rest on: where a throw takes a piece, which pieces may move, and what the CPU scores.
using UnityEngine;
using Xunit;

public class Rules : Play
{
	[Fact]
	public void AThrowThatMeetsAnotherHomeColumnGoesOnPastItAndWrapsPastTheLastField()
	{
		Board(1, 0, 1, 0);
		// For player 1, 10 + 6 gives 20. For player 3, 52 + 6 wraps to 6.
		Assert.Equal((20, 6), (Piece(1, 0).GetTargetField(10, 6), Piece(3, 0).GetTargetField(52, 6)));
	}

	[Fact]
	public void APieceMayMoveOnlyToAFieldWithoutAnOwnPieceAndNotPastItsHome()
	{
		Board(1, 0, 0, 0);
		piece1 home = Put(1, 0, 54, 37);
		Put(1, 1, 1, 0);
		Engine.Frame();
		// A six would take piece 2 onto field 1, which its own piece holds. From 54, a 2 reaches
		// the end at 56 and a 3 passes it.
		Assert.Equal((false, true, false), (Piece(1, 2).CanIMove(6, 1), home.CanIMove(2, 1), home.CanIMove(3, 1)));
	}

	[Fact]
	public void TheCpuScoresABasePieceOnlyOnASixAndAPackedPieceNever()
	{
		Board(2, 0, 0, 0);
		CPU cpu = GameObject.Find("CPU").GetComponent<CPU>();
		piece1 packed = Put(1, 0, 56, 39);
		Engine.Frame();
		game.diceNo = 6;
		Assert.Equal((0, cpu.newPiece), (cpu.GetPieceScore(packed.gameObject), cpu.GetPieceScore(Piece(1, 1).gameObject)));
		game.diceNo = 5;
		Assert.Equal(0, cpu.GetPieceScore(Piece(1, 1).gameObject));
	}
}
