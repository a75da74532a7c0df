/*
 * Drives the victory camera: once game.winner is set, the camera is parented to and turned toward
 * that winner's transform in transArray. It then moves forward at 50 units per second until within
 * dist of it, and spins the target.
 */
using UnityEngine;
using System;

[Serializable]
public class cam : MonoBehaviour
{
	public Transform target;
	public float damping;
	public float dist;
	public Transform[] transArray;
	
	public cam ()
	{
		damping=6;
	}
	
	public virtual void Start ()
	{
		target=null;
	}
	
	public virtual void LateUpdate ()
	{
		if(game.winner != 0)
		{
			target=transArray[game.winner];
			
			transform.parent=transArray[game.winner];
		}
		
		if(game.winner != 0 && target != null)
		{
			Quaternion lookRotation=Quaternion.LookRotation(target.position - transform.position);
			transform.rotation=Quaternion.Slerp(transform.rotation, lookRotation , Time.deltaTime*damping);
			
			float distance=Vector3.Distance(transform.position, transArray[game.winner].position);
			if(!(distance<=dist))
			{
				transform.Translate(0,0,50*Time.deltaTime);
			}
			
			transArray[game.winner].Rotate(0,20*Time.deltaTime,0);
		}
	}
	
}
