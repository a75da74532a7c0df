/*
 * Eases the pivot's yaw each frame toward angles[game.turn], keeping a fixed 350-degree pitch.
 */
using UnityEngine;
using System;

[Serializable]
public class campivot : MonoBehaviour
{
	public int[] angles;
	
	public virtual void Update ()
	{
		float tempFloat=transform.localEulerAngles.y;
		transform.localEulerAngles=Vector3.Lerp(new Vector3(350,tempFloat,0),new Vector3(350,angles[game.turn],0),Time.deltaTime*2);
	}
	
}
