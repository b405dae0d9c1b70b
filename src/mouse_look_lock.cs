/*
 * Freezes and restores camera turning and movement for the object tagged Player. Start looks up
 * the MainCamera and Player tagged objects, so both must exist before the toggles run.
 */
using UnityEngine;

public class mouse_look_lock : MonoBehaviour {

	private MouseLook player_mouse_look, camera_mouse_look;
	private GameObject player;

	public bool camera_lock, movement_lock;

	// Use this for initialization
	void Start () {
		camera_mouse_look = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<MouseLook>();
		player_mouse_look = GameObject.FindGameObjectWithTag("Player").GetComponent<MouseLook>();
		player = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
	
	
	
	}
	/// <summary>
	/// Each toggle flips its flag and disables or re-enables the matching components, so calls must
	/// come in pairs to restore control.
	/// </summary>
	public void toggleMouseLook(){
		if(!camera_lock){
			camera_lock = true;
			player_mouse_look.enabled = false;
			camera_mouse_look.enabled = false;
		}
		else {
			camera_lock = false;
			player_mouse_look.enabled = true;
			camera_mouse_look.enabled = true;
		}
	}

	public void toggleMovement(){
		if(!movement_lock){
			movement_lock = true;
			player.GetComponent<CharacterMotor>().enabled = false;
		}
		else {
			movement_lock = false;
			player.GetComponent<CharacterMotor>().enabled = true;
		}
	}
}
