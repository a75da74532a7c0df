/*
 * Plays the turns of computer-controlled seats. Update waits throwDelay seconds and rolls through
 * the dice component, then later waits selectDelay seconds and calls SelectPiece. isThrow and
 * isSelect stop each step from repeating until the dice and game scripts clear them. SelectPiece
 * scores the current seat's four pieces with GetPieceScore and clicks the highest, so the weight
 * fields tune the computer's choices.
 */
using UnityEngine;
using System;

[Serializable]
public class CPU : MonoBehaviour
{
	public game gameScript;
	public dice diceScript;
	/// <summary>
	/// Shared by both waits and reset to 0 whenever either fires, so each delay counts seconds of
	/// frame time from that point.
	/// </summary>
	public float counter;
	public float throwDelay;
	public float selectDelay;
	public bool isThrow;
	public bool isSelect;
	public int newPiece;
	public int canEat;
	public int inHouse;
	public int roadValue;
	
	public virtual void Start ()
	{
		gameScript = (game)GameObject.Find("game").GetComponent("game");
		diceScript = (dice)GameObject.Find("dice").GetComponent("dice");
	}
	
	public virtual void Update ()
	{
		if(game.gameMode==(int)Mode.dice && game.winner==0 && gameScript.players[game.turn]==(int)Player.cpu && !isThrow)
		{
			if(counter<throwDelay)
			{
				counter+=1*Time.deltaTime;
			}
			else
			{
				counter=0;
				// CPUDice ignores the call while a roll is still spinning, and isThrow blocks
				// further calls until ChangeMode or ChangePlayer clears it.
				diceScript.CPUDice();
				isThrow=true;
			}
		}
		
		if(game.gameMode==(int)Mode.select && gameScript.players[game.turn]==(int)Player.cpu && !isSelect)
		{
			if(counter<selectDelay)
			{
				counter+=1*Time.deltaTime;
			}
			else
			{
				counter=0;
				SelectPiece();
				isSelect=true;
			}
		}
	}
	
	/// <summary>
	/// Each seat branch scores pieces 0 to 3 of that seat's array and keeps the first strict
	/// maximum, so ties go to the lower index. When every score is 0, piece 0 is clicked. Click
	/// receives the seat number 1 to 4.
	/// </summary>
	public virtual void SelectPiece ()
	{
		int[] tempIntArray = new int[4];
		int tempInt1=0;
		int bestScore=0;
		int number=0;
		GameObject currentPiece=null;
		int i=0;
		
		if(game.turn==1 && gameScript.players[1]==(int)Player.cpu)
		{
			i=0;
			while (i < 4)
			{
				tempIntArray[i] = GetPieceScore((GameObject)gameScript.p1pieces[i]);
				i++;
			}	
			
			i = 0;
			while (i < 4)
			{
				tempInt1 = tempIntArray[i];
				if(tempInt1 > bestScore)
				{
					bestScore=tempInt1;
					number = i;
				}
				i++;
			}
			
			isSelect=true;
			
			currentPiece=(GameObject)gameScript.p1pieces[number];
			((piece1)currentPiece.GetComponent(typeof(piece1))).Click(1);
			
			return;
		}
		
		if(game.turn==2 && gameScript.players[2]==(int)Player.cpu)
		{			
			i = 0;
			while (i < 4)
			{
				tempIntArray[i] = GetPieceScore((GameObject)gameScript.p2pieces[i]);
				i++;
			}
			
			i = 0;
			while (i < 4)
			{
				tempInt1 = tempIntArray[i];
				if(tempInt1 > bestScore)
				{
					bestScore=tempInt1;
					number = i;
				}
				i++;
			}
			
			isSelect=true;
			
			currentPiece=(GameObject)gameScript.p2pieces[number];
			((piece1)currentPiece.GetComponent(typeof(piece1))).Click(2);
			
			return;
		}
		
		if(game.turn==3 && gameScript.players[3]==(int)Player.cpu)
		{			
			i = 0;
			while (i < 4)
			{
				tempIntArray[i] = GetPieceScore((GameObject)gameScript.p3pieces[i]);
				i++;
			}
			
			i = 0;
			while (i < 4)
			{
				tempInt1 = tempIntArray[i];
				if(tempInt1 > bestScore)
				{
					bestScore=tempInt1;
					number = i;
				}
				i++;
			}
			
			isSelect=true;
			
			currentPiece=(GameObject)gameScript.p3pieces[number];
			((piece1)currentPiece.GetComponent(typeof(piece1))).Click(3);
			
			return;
		}
		
		if(game.turn==4 && gameScript.players[4]==(int)Player.cpu)
		{			
			i = 0;
			while (i < 4)
			{
				tempIntArray[i] = GetPieceScore((GameObject)gameScript.p4pieces[i]);
				i++;
			}
			
			i = 0;
			while (i < 4)
			{
				tempInt1 = tempIntArray[i];
				if(tempInt1 > bestScore)
				{
					bestScore=tempInt1;
					number = i;
				}
				i++;
			}
			
			isSelect=true;
			
			currentPiece=(GameObject)gameScript.p4pieces[number];
			((piece1)currentPiece.GetComponent(typeof(piece1))).Click(4);
			
			return;
		}
	}
	
	/// <summary>
	/// A piece that cannot be used with the current roll scores 0. Example with canEat 50 and
	/// roadValue 2: an in-game piece that can move, can capture, is not in the house and has road
	/// 10 scores 100 + 50 + 10*2 = 170.
	/// </summary>
	public virtual int GetPieceScore (GameObject piece)
	{
		int score=0;
		
		piece1 pieceScript=(piece1)piece.GetComponent("piece1");
		
		if(pieceScript.pMode == PieceMode.pack)
		{
			return 0;
		}
		
		// A base piece needs a six, and its start field in f must not already hold this seat's
		// number; then it earns newPiece.
		if(pieceScript.pMode == PieceMode.@base && game.diceNo == 6)
		{
			if(game.f[pieceScript.sField] != game.turn)
			{
				score += newPiece;
			}
			else
			{
				return 0;
			}
		}
		else if(pieceScript.pMode == PieceMode.@base && game.diceNo != 6)
		{
			return 0;
		}
		
		if(pieceScript.pMode == PieceMode.ingame)
		{
			// The flat 100 lifts every movable in-game piece above the 0 given to unusable pieces,
			// even when the other weights are 0.
			if(pieceScript.CanCPUMove())
			{
				score+=100;
				if(pieceScript.CanCPUEat())
				{
					score+=canEat;
				}
				
				if(pieceScript.IsCPUHouse())
				{
					score+=inHouse;
				}
				
				score+=pieceScript.road*roadValue;
			}
			else
			{
				return 0;
			}
		}
		
		return score;
	}
	
}
