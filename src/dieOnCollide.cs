/*
 * Reacts when the player enters this trigger. An object not tagged Enemy kills the player and
 * shows a "You Died" panel with a menu button; an Enemy-tagged one removes 30 health.
 */
using UnityEngine;

public class dieOnCollide : MonoBehaviour {
	
	public GUIStyle style;
	public string death_level = "ZombieMenuTest";
	public Rect group;
	private Rect normalized;
	private bool is_died;
	
	// Use this for initialization
	void Start () {
		// group.x and group.y are screen fractions for the panel's centre: 0.5 on an 800-wide
		// screen with width 100 gives x 350.
		normalized = new Rect(group.x*Screen.width-0.5f*group.width, group.y*Screen.height-0.5f*group.height, group.width, group.height);
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider col) {
		if (col.tag == "Player" && tag != "Enemy") {
			col.GetComponent<Player>().die();
			is_died = true;
		} else if (col.tag == "Player" && tag == "Enemy") {
			col.GetComponent<Player>().HealthStats["health"]._Value -= 30.0f;	
		}
	}
	
	void OnGUI() {
		GUI.BeginGroup(normalized);
		if (is_died) {
			GUI.Label(new Rect(0, 0, 100, 50), "You Died", style);
			if (GUI.Button(new Rect(0, 50, 100, 25), "Main Menu")) {
				Application.LoadLevel(death_level);
			}
		}
		
		GUI.EndGroup();
	}
}
