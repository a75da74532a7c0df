using UnityEngine;

//Here we're just setting the player go under the chess pieces.So it will be easyer to select the pieces.

[System.Serializable]
public class selection : MonoBehaviour {
	/// <summary>
	/// Runs each frame, so it keeps following game.turn.
	/// </summary>
	public void Update () {
		// Turn values outside 1 to 4 leave it where it last was.
		switch(game.turn){
			case 1:
				transform.position = new Vector3(27,0.1f,27);
				break;

			case 2:
				transform.position = new Vector3(27,0.1f,-27);
				break;

			case 3:
				transform.position = new Vector3(-27,0.1f,-27);
				break;

			case 4:
				transform.position = new Vector3(-27,0.1f,27);
				break;
		}	
	}
}
