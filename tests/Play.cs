// Plays the game through the host: boots level 0, passes taps in and runs the frames. The console's sound and
// alert lines are caught, and the dice's results are set through its public _Random.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Engine, Time, Input and Console are static, so each test boots a fresh world and the tests run
/// one at a time.
/// </summary>
public class Play
{
	protected readonly StringWriter console = new StringWriter();

	public Play()
	{
		Console.SetOut(console);
		Program.Start();
	}

	protected static void Tap(Component c)
	{
		// The camera's ray back from this point runs straight down through the object's centre, so
		// it meets its collider.
		Vector3 p = Camera.mainCamera.WorldToScreenPoint(c.transform.position);
		Program.Tap(p.x, p.y);
	}

	protected static void TapOk()
	{
		// Near the middle of the OK button, which is drawn at 370,300 and 57 wide.
		Program.Tap(398, 328);
		Engine.Frame();
	}

	// level 1, with the players' types set on the setup screen
	protected static void Board(int p1, int p2, int p3, int p4)
	{
		setup s = GameObject.Find("setup").GetComponent<setup>();
		s.p1set = p1;
		s.p2set = p2;
		s.p3set = p3;
		s.p4set = p4;
		TapOk();
	}

	protected static void Rolls(params int[] results)
	{
		GameObject.Find("dice").GetComponent<dice>()._Random = new Results(results);
	}

	// a human's throw: a tap on the dice, and the second that it rolls
	protected static void Throw(int result)
	{
		Rolls(result);
		Tap(GameObject.Find("dice").GetComponent<dice>());
		Program.Run(1.1f);
	}

	protected static piece1 Piece(int player, int index)
	{
		return GameObject.FindGameObjectsWithTag("P" + player)[index].GetComponent<piece1>();
	}

	// a piece put on a field, road fields on from its start field
	protected static piece1 Put(int player, int index, int field, int road)
	{
		piece1 s = Piece(player, index);
		s.pMode = PieceMode.ingame;
		s.cField = field;
		s.road = road;
		game.f[field] = player;
		s.transform.position = GameObject.FindWithTag(field.ToString()).transform.position;
		return s;
	}

	class Results : System.Random
	{
		readonly Queue<int> results;

		public Results(int[] results)
		{
			this.results = new Queue<int>(results);
		}

		public override int Next(int minValue, int maxValue)
		{
			// The range is ignored. Each call takes the next queued result, and the call after the
			// last one throws.
			return results.Dequeue();
		}
	}
}
