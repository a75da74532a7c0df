// The Unity player's part on the console: it boots level 0, then takes a command a line from standard input,
// "tap X Y" (a tap at that screen point for one frame, then 3 seconds of frames) or "wait S" (S seconds of frames),
// and prints the view after each.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Start();
		Show();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			float x = 0, y = 0, seconds = 0;
			if (word.Length == 3 && word[0] == "tap" && float.TryParse(word[1], out x) && float.TryParse(word[2], out y))
			{
				Tap(x, y);
				Run(3);
			}
			else if (word.Length == 2 && word[0] == "wait" && float.TryParse(word[1], out seconds))
				Run(seconds);
			else
			{
				Console.WriteLine("commands: tap X Y, wait S");
				continue;
			}
			Show();
		}
	}

	// the player's start: level 0 loaded and its first frame run
	public static void Start()
	{
		Levels.Register();
		Engine.Boot();
		Engine.Frame();
	}

	// a tap at a screen point, for one frame
	public static void Tap(float x, float y)
	{
		Input.touches = new[] { new Touch { position = new Vector2(x, y) } };
		Engine.Frame();
	}

	public static void Run(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
			Engine.Frame();
	}

	static void Show()
	{
		Console.WriteLine("level " + Application.loadedLevel);
		foreach (string drawn in GUI.drawn)
			Console.WriteLine("  " + drawn);
		if (Application.loadedLevel != 1)
			return;
		Console.WriteLine("turn " + game.turn + ", gameMode " + game.gameMode + ", diceNo " + game.diceNo + ", throwNo " + game.throwNo + ", winner " + game.winner);
		Console.WriteLine("  dice at " + Point(GameObject.Find("dice")));
		for (int p = 1; p <= 4; p++)
			foreach (GameObject piece in GameObject.FindGameObjectsWithTag("P" + p))
			{
				piece1 s = piece.GetComponent<piece1>();
				Console.WriteLine("  P" + p + " on " + (s.pMode == PieceMode.@base ? "base" : s.cField.ToString()) + " at " + Point(piece));
			}
		Console.WriteLine("  camera pivot " + GameObject.Find("campivot").transform.localEulerAngles.y.ToString("0") + ", marker " + GameObject.Find("marker").transform.position);
	}

	// the screen point to tap
	static string Point(GameObject o)
	{
		Vector3 p = Camera.mainCamera.WorldToScreenPoint(o.transform.position);
		return p.x.ToString("0") + " " + p.y.ToString("0");
	}
}
