/*
 * Plays the animator's start trigger at each stored position in turn. Start copies this instance's
 * positions, animator and transform into statics and hides the object, so the static PlayCheer
 * needs no reference.
 */
using System.Collections.Generic;
using UnityEngine;

public class trigerAnim : MonoBehaviour {
	static Animator anim = null;
	static bool play;
	public List<Vector3> position;

	static List<Vector3> _position;
	static Transform _transform;
	static int count = 0;
	void Start () 
	{
		_position = position;
		anim = GetComponent<Animator> ();
		anim.SetTrigger ("start");
		_transform = transform;
		gameObject.SetActive (false);
	}

	void Update () {
	}


	public static void PlayCheer(){
		if (!play) {
			count = 0;
			_transform.position =  _position[count];
			anim.SetTrigger("start");
			play=true;
		}
		 
		else
		{	
			_transform.position =  _position[count];
			anim.SetTrigger("start");
			play=true;
		}

	}

	void end(){
		// Steps to the next position. After the last one, play clears, so the next PlayCheer
		// starts again at index 0.
		count++;
		if (count < _position.Count) {
			PlayCheer();
		}
		else
		{
			play = false;	
		}
	}
}
