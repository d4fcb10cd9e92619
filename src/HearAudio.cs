/*
 * Each frame, unmutes a looping audio source while the spawned player is within farDistance of
 * this object, and mutes it otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class HearAudio : MonoBehaviour
{
	public Vector2 pos = new Vector2();
	public Vector2 distance = new Vector2();
	public int farDistance = 0;
	public AudioSource audioSource = null;
	public virtual void Start()
	{
		audioSource = (AudioSource) GetComponent("AudioSource");
		audioSource.loop = true;
		audioSource.playOnAwake = true;
	}
	
	public virtual void Update()
	{
		// With no player object in the scene, the mute state stays as it was.
		if (GameObject.Find("Player(Clone)"))
		{
			pos = transform.position;
			distance = pos - (Vector2) GameObject.Find("Player(Clone)").transform.position;
			// With farDistance at 0, no distance is smaller, so the sound stays muted.
			if (Mathf.Abs(distance.magnitude) < farDistance)
			{
				audioSource.mute = false;
			}
			else
			{
				audioSource.mute = true;
			}
		}
	}
	
	public virtual void Main()
	{
	}
	
}
