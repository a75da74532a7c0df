/*
 * Holds the shared match state in static fields (turn, board array f, mode, dice result, remaining
 * throws, winner) that the dice, CPU and piece scripts read and write. Awake copies seat types and
 * the first turn from the setup object. Start then creates each active seat's four pieces and
 * destroys that object, so setup must be read first. Turn flow runs through CheckThrowNo,
 * ChangeMode and ChangePlayer, which also clear the CPU's flags so a computer seat acts again.
 * Update checks for a winner and forwards touches, and OnGUI draws the menu button and returns to
 * scene 0 five seconds after a win.
 */
using UnityEngine;
using System;
using Array = UnityScript.Lang.Array;

[Serializable]
public class game : MonoBehaviour
{
	/// <summary>
	/// Indexed by seat number 1 to 4 and compared with Player values; this script never reads index
	/// 0.
	/// </summary>
	public int[] players;
	public GameObject p1o;
	public GameObject p2o;
	public GameObject p3o;
	public GameObject p4o;
	[NonSerialized]
	public static int turn;
	[NonSerialized]
	public static int[] f;
	[NonSerialized]
	public static int[] p1start = new int[5];
	[NonSerialized]
	public static int[] p2start = new int[5];
	[NonSerialized]
	public static int[] p3start = new int[5];
	[NonSerialized]
	public static int[] p4start = new int[5];
	[NonSerialized]
	public static int gameMode;
	public string[] p1base;
	public string[] p2base;
	public string[] p3base;
	public string[] p4base;
	[NonSerialized]
	public static int diceNo;
	[NonSerialized]
	public static int throwNo;
	[NonSerialized]
	public static Array moveList;
	[NonSerialized]
	public static GameObject selection;
	[NonSerialized]
	public static Vector3 startPos;
	[NonSerialized]
	public static int cmove;
	[HideInInspector]
	public float counter;
	public Array p1pieces;
	public Array p2pieces;
	public Array p3pieces;
	public Array p4pieces;
	public dice diceScript;
	public CPU cpuScript;
	public GUISkin ludoSkin;
	[NonSerialized]
	public static int winner;
	public AudioClip pieceSound;
	public AudioClip diceSound;
	public AudioClip winSound;
	public LayerMask pieceLayer;
	public LayerMask diceLayer;
	public GameObject pluginController;
	
	public virtual void Awake ()
	{
		setup setupScript=(setup)GameObject.Find("setup").GetComponent("setup");
		players[1]=setupScript.p1set;
		players[2]=setupScript.p2set;
		players[3]=setupScript.p3set;
		players[4]=setupScript.p4set;
		
		turn=(int)setupScript.gTurn;
		
		winner=0;
		
		f=new int[57];
	}
	
	public virtual void Start ()
	{		
		diceScript = (dice)GameObject.Find("dice").GetComponent("dice");
		cpuScript = (CPU)GameObject.Find("CPU").GetComponent("CPU");
		CreatePlayers();
		CheckThrowNo(turn);
		gameMode=(int)Mode.dice;
		
		cpuScript.isThrow=false;
		cpuScript.isSelect=false;
		
		UnityEngine.Object.Destroy(GameObject.Find("setup"));
	}
	
	public virtual void Update ()
	{		
		if(winner==0)
		{
			CheckForWinner();
		}
		
		if(Input.touchCount>0){
			Ray tempRay=Camera.mainCamera.ScreenPointToRay(Input.touches[0].position);//ray cast to the touch point
			RaycastHit hit=new RaycastHit();
			// Pieces are tested first; the dice only receives the touch when no piece is hit
			// within 100 units.
			if(Physics.Raycast(tempRay, out hit, 100, pieceLayer)) //Assign the pieceLayer in the inspector
			{
				((piece1)hit.collider.gameObject.GetComponent(typeof(piece1))).OnMouseUp();
			}
			else if(Physics.Raycast(tempRay, out hit, 100, diceLayer)) //Assign the diceLayer in the inspector
			{
				((dice)hit.collider.gameObject.GetComponent(typeof(dice))).OnMouseUp();
			}
		}
	}
	
	/// <summary>
	/// Seats marked human or cpu get four pieces each, placed at the objects named by pXbase[1] to
	/// pXbase[4], so those name arrays need at least five entries. baseField records the slot 1 to
	/// 4, and pXstart marks that slot as filled.
	/// </summary>
	public virtual void CreatePlayers ()
	{
		int i=1;
		Vector3 tempPosition=new Vector3();
		GameObject tempObj=null;
		if(players[1]==(int)Player.human || players[1]==(int)Player.cpu)
		{
			p1pieces=new Array();
			i=1;
			while (i <= 4)
			{
				tempPosition=GameObject.Find(p1base[i]).transform.position;
				tempObj=(GameObject)UnityEngine.Object.Instantiate(p1o,tempPosition,Quaternion.identity);
				p1start[i]=1;
				p1pieces.Add(tempObj);
				((piece1)tempObj.GetComponent(typeof(piece1))).baseField=i;
				i++;
			}
		}
		
		if(players[2]==(int)Player.human || players[2]==(int)Player.cpu)
		{
			p2pieces=new Array();
			i=1;
			while (i <= 4)
			{
				tempPosition=GameObject.Find(p2base[i]).transform.position;
				tempObj=(GameObject)UnityEngine.Object.Instantiate(p2o,tempPosition,Quaternion.identity);
				p2start[i]=1;
				p2pieces.Add(tempObj);
				((piece1)tempObj.GetComponent(typeof(piece1))).baseField=i;
				i++;
			}
		}
		
		if(players[3]==(int)Player.human || players[3]==(int)Player.cpu)
		{
			p3pieces=new Array();
			i=1;
			while (i <= 4)
			{
				tempPosition=GameObject.Find(p3base[i]).transform.position;
				tempObj=(GameObject)UnityEngine.Object.Instantiate(p3o,tempPosition,Quaternion.identity);
				p3start[i]=1;
				p3pieces.Add(tempObj);
				((piece1)tempObj.GetComponent(typeof(piece1))).baseField=i;
				i++;
			}
		}
		
		if(players[4]==(int)Player.human || players[4]==(int)Player.cpu)
		{
			p4pieces=new Array();
			i=1;
			while (i <= 4)
			{
				tempPosition=GameObject.Find(p4base[i]).transform.position;
				tempObj=(GameObject)UnityEngine.Object.Instantiate(p4o,tempPosition,Quaternion.identity);
				p4start[i]=1;
				p4pieces.Add(tempObj);
				((piece1)tempObj.GetComponent(typeof(piece1))).baseField=i;
				i++;
			}
		}
	}
	
	/// <summary>
	/// A six keeps the same seat with one more throw, and any other value passes the turn. Either
	/// way the mode returns to dice and the CPU flags are cleared.
	/// </summary>
	public virtual void ChangeMode ()
	{
		if(diceNo==6)
		{
			gameMode=(int)Mode.dice;
			
			cpuScript.isThrow=false;
			cpuScript.isSelect=false;
			
			throwNo=1;
			
			return ;
		}
		else
		{
			ChangePlayer();
			gameMode=(int)Mode.dice;
			
			cpuScript.isThrow=false;
			cpuScript.isSelect=false;
		}
	}
	
	/// <summary>
	/// Tries the following seats in order with wraparound, taking the first human or cpu seat. From
	/// turn 3 it tries 4, then 3+2-4=1, then 2, and finally 3 itself. If no seat matches, turn
	/// stays unchanged.
	/// </summary>
	public virtual void ChangePlayer ()
	{
		int tempInt=0;
		int i=1;
		while (i < 5)
		{
			tempInt=turn;
			tempInt+=i;
			
			if(tempInt > 4)
			{
				tempInt-=4;
			}
			
			if(players[tempInt]==(int)Player.human || players[tempInt]==(int)Player.cpu)
			{
				turn=tempInt;
				CheckThrowNo(tempInt);
				break;
			}
			
			i++;
		}
		
		gameMode=(int)Mode.dice;
		
		cpuScript.isThrow=false;
		cpuScript.isSelect=false;
	}
	
	/// <summary>
	/// A seat with no piece in play gets three throws to roll its way out; otherwise it gets one.
	/// </summary>
	public virtual void CheckThrowNo (int a)
	{
		int mode=0;
		string tag=null;
		int i=a;
		if(i == 1)
		{
			tag="P1";
		}
		else if(i == 2)
		{
			tag="P2";
		}
		else if(i == 3)
		{
			tag="P3";
		}
		else if(i == 4)
		{
			tag="P4";
		}
		
		GameObject[] gArray=GameObject.FindGameObjectsWithTag(tag);
		
		foreach(GameObject piece in gArray)
		{
			if(((piece1)piece.GetComponent(typeof(piece1))).pMode == PieceMode.ingame)
			{
				mode+=1;
			}
		}
		
		if(mode == 0)
		{
			throwNo=3;
		}
		else
		{
			throwNo=1;
		}
	}
	
	public virtual void OnGUI ()
	{
		GUI.skin=ludoSkin;
		// Scales all GUI drawing from an 800 by 550 layout to the current screen size.
		GUI.matrix=Matrix4x4.Scale(new Vector3(Screen.width/800f,Screen.height/550f,1));
		if(GUI.Button(new Rect(20,20,219,35),string.Empty,"mainmenu"))
		{
			Application.LoadLevel(0);
			UnityEngine.Object.Destroy(this.gameObject);
		}
		
		if(winner!=0)
		{
			// A counter of 0 means the winner sequence has not begun. On the first frame it stores
			// the time and sends ShowWinner once.
			if(counter==0)
			{
				counter=Time.time;
				pluginController.SendMessage("ShowWinner", winner);
			}
			
			if(Time.time-counter>=5) //the win sound and the winner camera first
			{
				Application.LoadLevel(0);
				UnityEngine.Object.Destroy(this.gameObject);
			}
		}
	}
	
	/// <summary>
	/// Checks seats in the order 1, 2, 3, 4 and stops at the first whose four fields all hold its
	/// number. Update only calls this while winner is 0, so the win sound plays once.
	/// </summary>
	public virtual void CheckForWinner ()
	{
		int count1=0;
		int count2=0;
		int count3=0;
		int count4=0;
		int homeField=0;
		int i=0;
		homeField=53;
		i=0;
		while (i < 4)
		{
			if(f[homeField+i]==1)
			{
				count1++;
			}
			i++;
		}
		if(count1==4)
		{
			winner=1;
			this.audio.PlayOneShot(winSound);
		}
		else
		{
			homeField=11;
			i=0;
			while (i < 4)
			{
				if(f[homeField+i]==2)
				{
					count2++;
				}
				i++;
			}
			if(count2==4)
			{
				winner=2;
				this.audio.PlayOneShot(winSound);
			}
			else
			{
				homeField=25;
				i=0;
				while (i < 4)
				{
					if(f[homeField+i]==3)
					{
						count3++;
					}
					i++;
				}
				if(count3==4)
				{
					winner=3;
					this.audio.PlayOneShot(winSound);
				}
				else
				{
					homeField=39;
					i=0;
					while (i < 4)
					{
						if(f[homeField+i]==4)
						{
							count4++;
						}
						i++;
					}
					if(count4==4)
					{
						winner=4;
						this.audio.PlayOneShot(winSound);
					}
				}
			}
		}
	}
	
	public virtual void MoveSound ()
	{
		this.audio.PlayOneShot(pieceSound);
	}
	
	public virtual void DiceSound ()
	{
		this.audio.PlayOneShot(diceSound);
	}
	
}
