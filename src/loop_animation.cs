/*
 * Gives each instance a random start delay, then loops the "walk" animation and the first clip in
 * sounds. Once the delay runs out, random becomes true, and every Update replays the walk and
 * restarts the audio whenever it stops.
 */
using UnityEngine;
using System;

public class loop_animation : MonoBehaviour {
	
	public AudioClip[] sounds;

	private float Delay;
	public bool random;
	
	//zombie settings
	public float maxDelay = 3.3f;
	void Start () {
	
		Delay = maxDelay;
		
		Delay = UnityEngine.Random.Range (0, maxDelay);
		
		audio.clip = sounds [0];
	}
	
	// Update is called once per frame
	void Update () {
		
		Delay -= Time.deltaTime;
		if (Delay < 0 && !random) {
			
			random = true;
			Delay = UnityEngine.Random.Range (0, maxDelay);
			animation.Play ("walk");
			audio.Play ();
		} else if (random) {
			animPlay ();
			if (!audio.isPlaying) {
				audio.Play ();
			}
		}
	}
	
	void animPlay() {
		animation.Play ("walk");
	}
}
