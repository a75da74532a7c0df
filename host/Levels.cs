// The two levels that the editor's scenes would hold, built as the Unity player loads them: the objects, their
// components and the inspector's values that the scripts look up. The scenes themselves are not written.
using System;
using System.Linq;
using UnityEngine;

public static class Levels
{
	const float cell = 6;
	const int pieceLayer = 8;
	const int diceLayer = 9;

	public static void Register()
	{
		Application.levels = new Action[] { Setup, Board };
	}

	// level 0: the setup screen
	static void Setup()
	{
		GameObject o = new GameObject("setup");
		o.AddComponent<AudioSource>();
		setup s = o.AddComponent<setup>();
		s.pstatus = new[] { "OFF", "HUMAN", "CPU" };
		s.navSound = new AudioClip { name = "nav" };
		s.title = new Texture2D { name = "title" };
		s.ludoSkin = new GUISkin { name = "ludo" };
	}

	// level 1: the board. Seen from above, four arms three cells wide reach five cells out from the centre, P1's
	// towards +z, then clockwise. Each quadrant's fields run in along an arm's right column, out along the next arm's
	// left column, then in along that arm's middle: the home column of the player whose start field follows.
	static void Board()
	{
		for (int q = 0; q < 4; q++)
			for (int j = 0; j < 14; j++)
				Place(new GameObject("field" + (14 * q + j + 1)) { tag = (14 * q + j + 1).ToString() },
					j < 5 ? Cell(q, 1, 6 - j) : j < 10 ? Cell(q + 1, -1, j - 3) : Cell(q + 1, 0, 16 - j));

		string[][] bases = new string[5][];
		for (int p = 1; p <= 4; p++)
		{
			bases[p] = new string[5];
			for (int i = 1; i <= 4; i++)
			{
				bases[p][i] = "p" + p + "base" + i;
				Place(new GameObject(bases[p][i]), Corner(p) + new Vector3(i % 2 == 1 ? -3 : 3, 0, i <= 2 ? -3 : 3));
			}
		}

		GameObject g = new GameObject("game");
		g.AddComponent<AudioSource>();
		game gs = g.AddComponent<game>();
		gs.players = new int[5];
		gs.p1base = bases[1];
		gs.p2base = bases[2];
		gs.p3base = bases[3];
		gs.p4base = bases[4];
		gs.p1o = Piece(1);
		gs.p2o = Piece(2);
		gs.p3o = Piece(3);
		gs.p4o = Piece(4);
		gs.pieceLayer = 1 << pieceLayer;
		gs.diceLayer = 1 << diceLayer;
		gs.ludoSkin = new GUISkin { name = "ludo" };
		gs.pieceSound = new AudioClip { name = "piece" };
		gs.diceSound = new AudioClip { name = "dice" };
		gs.winSound = new AudioClip { name = "win" };
		gs.pluginController = new GameObject("pluginController");
		gs.pluginController.AddComponent<WinnerController>();
		gs.pluginController.AddComponent<PluginController>();

		GameObject d = new GameObject("dice") { layer = diceLayer };
		d.AddComponent<Collider>();
		d.AddComponent<dice>();

		CPU cpu = new GameObject("CPU").AddComponent<CPU>();
		cpu.throwDelay = 1;
		cpu.selectDelay = 1;
		cpu.newPiece = 40;
		cpu.canEat = 60;
		cpu.inHouse = 50;
		cpu.roadValue = 1;

		GameObject pivot = new GameObject("campivot");
		pivot.AddComponent<campivot>().angles = new[] { 0, 0, 90, 180, 270 };
		GameObject camera = Place(new GameObject("camera") { tag = "MainCamera" }, new Vector3(0, 60, 0));
		camera.transform.parent = pivot.transform;
		camera.AddComponent<Camera>();
		cam c = camera.AddComponent<cam>();
		c.dist = 30;
		c.transArray = new Transform[5];
		for (int p = 1; p <= 4; p++)
			c.transArray[p] = Place(new GameObject("winner" + p), Corner(p)).transform;

		new GameObject("marker").AddComponent<selection>();
	}

	// a prefab of a player's piece, with the board as the scripts number it
	static GameObject Piece(int p)
	{
		GameObject o = new GameObject("P" + p, true) { tag = "P" + p, layer = pieceLayer };
		o.AddComponent<Collider>();
		piece1 s = o.AddComponent<piece1>();
		s.sField = 14 * (p - 1) + 1;
		s.homeFields = Enumerable.Range(Home(p), 4).ToArray();
		s.skipFields = new[] { 1, 2, 3, 4 }.Where(other => other != p).SelectMany(other => Enumerable.Range(Home(other), 4)).ToArray();
		s.fieldLimit = Home(p) + 3;
		s.roadLimit = 30;
		s.moveCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 2), new Keyframe(1, 0));
		return o;
	}

	// the first of a player's four home fields, which follow the track's last field before its start field
	static int Home(int p)
	{
		return 14 * ((p + 2) % 4) + 11;
	}

	// a cell of an arm: side -1, 0 or 1 across it, k cells out from the centre
	static Vector3 Cell(int arm, float side, float k)
	{
		int[] x = { 0, 1, 0, -1 };
		int[] z = { 1, 0, -1, 0 };
		return new Vector3((x[arm % 4] * k + z[arm % 4] * side) * cell, 0, (z[arm % 4] * k - x[arm % 4] * side) * cell);
	}

	// the middle of a player's base, in its corner
	static Vector3 Corner(int p)
	{
		return Cell(p - 1, 4.5f, 4.5f);
	}

	static GameObject Place(GameObject o, Vector3 position)
	{
		o.transform.position = position;
		return o;
	}
}
