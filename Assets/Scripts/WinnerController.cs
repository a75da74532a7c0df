/*
 * Unity component that announces the game's winner in an Android alert dialog.
 */
using UnityEngine;

public class WinnerController : MonoBehaviour {

	public void ShowWinner(int winner)
	{
		// For winner 2, the alert says "Player 2 wins!" with one OK button.
		EtceteraAndroid.showAlert("Game Over", "Player " + winner.ToString() + " wins!", "OK");
	}
}
