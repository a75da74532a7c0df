/*
 * Rolls the die: a click from a human seat or a call from the CPU picks the result at once. Update
 * spins the die for about one second, and SetDice then shows the face, stores it in game.diceNo
 * and spends one throw. ChangeMode then decides between selecting a piece, throwing again or
 * passing the turn.
 */
using UnityEngine;
using System;

[Serializable]
public class dice : MonoBehaviour
{
	public System.Random _Random;
	[NonSerialized]
	public static int drop;
	public float counter;
	public bool count;
	public game gameScript;
	public CPU cpuScript;
	public AudioClip diceSound;
	
	public virtual void Start ()
	{
		gameScript = (game)GameObject.Find("game").GetComponent("game");
		cpuScript = (CPU)GameObject.Find("CPU").GetComponent("CPU");
		_Random =new System.Random();
	}
	
	public virtual void Update ()
	{		
		if(count)
		{
			// counter grows by 10 per second, so the spin ends after roughly one second, when
			// counter reaches 10.
			counter+=10*Time.deltaTime;
			transform.Rotate(1000*Time.deltaTime,1000*Time.deltaTime,1000*Time.deltaTime);
			
			if(counter>=10)
			{
				counter=0;
				count=false;
				gameScript.DiceSound();
				SetDice();
			}
		}
	}
	
	public virtual void OnMouseUp ()
	{
		if(game.gameMode == (int)Mode.dice && game.winner==0		
			&& gameScript.players[game.turn]==(int)Player.human		
			)
		{
			CPUDice();	
		}
	}
	
	public virtual void CPUDice ()
	{
		// The result is drawn when the roll starts, and Next(1,7) yields 1 to 6. Calls made while
		// the die is still spinning are ignored.
		if (!count)
		{
			drop = _Random.Next(1,7);			
			count=true;
		}
	}
	
	public virtual void SetDice ()
	{
		int tempInt=drop;
		if(tempInt == 1)
		{
			transform.eulerAngles=new Vector3(0,135,180);
		}
		else if(tempInt == 2)
		{
			transform.eulerAngles=new Vector3(90,45,0);
		}
		else if(tempInt == 3)
		{
			transform.eulerAngles=new Vector3(0,45,-90);
		}
		else if(tempInt == 4)
		{
			transform.eulerAngles=new Vector3(0,45,90);
		}
		else if(tempInt == 5)
		{
			transform.eulerAngles=new Vector3(-90,45,0);
		}
		else if(tempInt == 6)
		{
			transform.eulerAngles=new Vector3(0,135,0);
		}
		
		game.diceNo=drop;
		game.throwNo-=1;
		ChangeMode();
	}
	
	/// <summary>
	/// With no legal move, a six resets throwNo to 1 for another throw; otherwise any remaining
	/// throws keep the same seat. Example: a seat with no piece in play starts with 3, so three
	/// failed rolls bring it to 0 and ChangePlayer runs.
	/// </summary>
	public virtual void ChangeMode ()
	{
		if(CheckForMove())
		{
			game.gameMode=(int)Mode.select;
			cpuScript.isSelect=false;
		}
		else
		{
			if(game.diceNo==6)
			{
				game.throwNo=1;
			}
				
			if(game.throwNo>0)
				{		
				cpuScript.isThrow=false;
				cpuScript.isSelect=false;
			}
			else
			{
				gameScript.ChangePlayer();
			}
		}
	}
	
	public virtual bool CheckForMove ()
	{
		int player=0;
		GameObject[] tempArray=null;
		if(game.turn==1)
		{
			tempArray=GameObject.FindGameObjectsWithTag("P1");
			player=1;
		}
		else if(game.turn==2)
		{
			tempArray=GameObject.FindGameObjectsWithTag("P2");
			player=2;
		}
		else if(game.turn==3)
		{
			tempArray=GameObject.FindGameObjectsWithTag("P3");
			player=3;
		}
		else if(game.turn==4)
		{
			tempArray=GameObject.FindGameObjectsWithTag("P4");
			player=4;
		}
		
		foreach(GameObject piece in tempArray)
		{
			if(((piece1)piece.GetComponent(typeof(piece1))).CanIMove(drop, player))
			{
				return true;
			}
		}
		
		return false;
	}
	
}
