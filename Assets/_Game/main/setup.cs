using UnityEngine;

[System.Serializable]
public enum Mode {
	start,
	setup,
	move,
	select,
	dice,
	win
}

//Here we're just defining the avilable modes for the game. 
//We manage these to update our actions in the way we want the game to be.

[System.Serializable]
public enum Player {
	off,
	human,
	cpu
}

//Players defining id's for other scripts to identify what is the player.

[System.Serializable]
public enum PieceMode {
	@base,
	ingame,
	pack
}

//There are 3 modes for pieces to work on.
//First one is where the piece is in its base.
//Second mode is where its in the game but not entered the home fields yet.
//Last one is where the game has entered its home fields.

[System.Serializable]
public enum PlayerTurn {
	P1 = 1,
	P2 = 2,
	P3 = 3,
	P4 = 4
}

//Here is a script to setup what players are in the game by its type. There are two types of players on here.
// 1) a human player
// 2) a cpu controlled player.
[System.Serializable]
public class setup : MonoBehaviour {
	//Default skin for the game. We're using this skin in other scripts.
	public GUISkin ludoSkin;
	//A texture file which were using to make the graphics on setup.cs muuch simpler.
	public Texture2D title;

	//Here we're stroring player values as ID's
	public int p1set = 0;
	public int p2set = 0;
	public int p3set = 0;
	public int p4set = 0;

	/// <summary>
	/// 0 means no starting seat has been chosen; PlayerTurn has no member for it.
	/// </summary>
	public PlayerTurn gTurn = 0;
	public string[] pstatus;

	public AudioClip navSound;

	//On game load we won't remove setup.cs just to manage the player scripts easyer.
	//we can change player types by it. We're also setting up the initial game turns in this script.
	public void Awake () {
		// Kept across the scene load so game.Awake can read p1set..p4set and gTurn; game.Start
		// destroys it afterwards.
		DontDestroyOnLoad(gameObject);
		gTurn = 0;
		// Player 1 is a Human Player
		// Player 2 is a CPU Player, Player 3 & Player 4 are off
		// We can always change it to change it as we want
		p1set = 1;
		p2set = 2;
		p3set = 0;
		p4set = 0;
	}

	//We're unloading unused assets before we load the game
	public void Start(){
		Resources.UnloadUnusedAssets();
	}
	public void OnGUI () {
		//Setting up the skin
		GUI.skin = ludoSkin;
		//scaling gui elements
		GUI.matrix = Matrix4x4.Scale(new Vector3 (Screen.width/800.0f, Screen.height/550.0f, 1));

		//Drawing the setup screen
		GUI.DrawTexture (new Rect (0,0,800,550), title , ScaleMode.ScaleToFit, true, 0);

		GUI.Label(new Rect(150, 120, 115, 115),"","red");
		GUI.Label(new Rect(150, 320, 115, 115),"","yellow");

		GUI.Label(new Rect(535, 120, 115, 115),"","green");
		GUI.Label(new Rect(535, 320, 115, 115),"","blue");

		//Here we're showing player modes in setup.cs. There are three types of modes.
		// 1) OFF - player is off for the game
		// 2) HUMAN - a player controlled by user
		// 3) CPU - a player controlled by program
		GUI.Label(new Rect(125, 240, 165, 40),pstatus[p1set],"info");
		GUI.Label(new Rect(125, 440, 165, 40),pstatus[p2set],"info");
		GUI.Label(new Rect(510, 240, 165, 40),pstatus[p3set],"info");
		GUI.Label(new Rect(510, 440, 165, 40),pstatus[p4set],"info");

		int st;

		if (GUI.Button (new Rect(85,240,35,40),"","lbutton")) {
			st = p1set;
			GetComponent<AudioSource>().PlayOneShot(navSound);
			p1set = SelectPlayer(st,-1);
		}

		if (GUI.Button (new Rect(295,240,35,40),"","rbutton")) {
			st = p1set;
			GetComponent<AudioSource>().PlayOneShot(navSound);
			p1set = SelectPlayer(st,1);
		}

		if (GUI.Button (new Rect(85,440,35,40),"","lbutton")) {
			st = p2set;
			GetComponent<AudioSource>().PlayOneShot(navSound);
			p2set = SelectPlayer(st,-1);
		}

		if (GUI.Button (new Rect(295,440,35,40),"","rbutton")) {
			st = p2set;
			GetComponent<AudioSource>().PlayOneShot(navSound);
			p2set = SelectPlayer(st,1);
		}

		if (GUI.Button (new Rect(470,250,35,40),"","lbutton")) {
			st = p3set;
			GetComponent<AudioSource>().PlayOneShot(navSound);
			p3set = SelectPlayer(st,-1);
		}

		if (GUI.Button (new Rect(680,240,35,40),"","rbutton")) {
			st = p3set;
			GetComponent<AudioSource>().PlayOneShot(navSound);
			p3set = SelectPlayer(st,1);
		}

		if (GUI.Button (new Rect(470,440,35,40),"","lbutton")) {
			st = p4set;
			GetComponent<AudioSource>().PlayOneShot(navSound);
			p4set = SelectPlayer(st,-1);
		}

		if (GUI.Button (new Rect(680,440,35,40),"","rbutton")) {
			st = p4set;
			GetComponent<AudioSource>().PlayOneShot(navSound);
			p4set = SelectPlayer(st,1);
		}

		if (GUI.Button (new Rect(370,300,57,57),"","okbutton")) {
			// Here we're checking for the game turns. We're setting the first player in the game
			if(p1set>0){
				gTurn = PlayerTurn.P1;
			}else if( p2set>0){
				gTurn =PlayerTurn.P2;
			}else if(p3set>0){
				gTurn = PlayerTurn.P3;
			}else if(p4set>0){
				gTurn = PlayerTurn.P4;
			}
			GetComponent<AudioSource>().PlayOneShot(navSound);
			if(gTurn>0){
				Application.LoadLevel(1);
			}
		}
	}

	/// <summary>
	/// Cycles a seat through 0..2, matching Player off, human and cpu, and wraps both ways: 2 + 1
	/// gives 0 and 0 - 1 gives 2.
	/// </summary>
	public int SelectPlayer(int a, int b){
		a+=b;
		if(a>2){
			a=0;
		}
		if(a<0){
			a=2;

		}
		return a;
	}
}
