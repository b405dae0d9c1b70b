/*
 * Shows five player stats as bars plus a status text in a panel near the top-right of the screen.
 * Start caches the Player and the panel rectangle, Update copies and clamps the stats, and OnGUI
 * draws only those cached copies, so the bars show the values read on the latest Update.
 */
using UnityEngine;

public class healthbars : MonoBehaviour {
	
	public GUIStyle style;
	public Rect group;
	public Texture2D[] textures;
	public Texture2D bar_frame;

	private Rect normalized;
	private Player player;
	private float health, sugar, fiber, protein, fat;

	// Use this for initialization
	void Start () {

		player = GetComponent<Player>();
		// The panel's x is the screen width minus group.x minus a margin of one thirtieth of the
		// width; for example, width 1200 and group.x 200 give 1200 - 200 - 40 = 960. It is
		// computed once, so later screen size changes do not move it.
		normalized = new Rect(Screen.width-group.x-Screen.width/30,Screen.height/30,group.width,group.height);
	}

	// Update is called once per frame
	void Update () {

		if(player!= null){
			GetVals();
		}

	}

	void GetVals(){

		health = player.Health;
		sugar = player.Sugar;
		protein = player.Protein;
		fiber = player.Fiber;
		fat = player.Fat;

		// Clamping to 0..100 keeps each fill inside its 100-pixel frame, because the fill starts 5
		// px in and is at most 90 px wide.
		health = Mathf.Clamp(health, 0, 100);
		sugar = Mathf.Clamp(sugar, 0, 100);
		protein = Mathf.Clamp(protein, 0, 100);
		fiber = Mathf.Clamp(fiber, 0, 100);
		fat = Mathf.Clamp(fat, 0, 100);

		status = player.status;

	}

	private string status;

	void OnGUI(){
		
		//background for group
		GUI.BeginGroup(normalized);
		GUI.DrawTexture(new Rect(50,0,100,25), bar_frame);
		GUI.DrawTexture(new Rect(50,25,100,25), bar_frame);
		GUI.DrawTexture(new Rect(50,50,100,25), bar_frame);
		GUI.DrawTexture(new Rect(50,75,100,25), bar_frame);
		GUI.DrawTexture(new Rect(50,100,100,25), bar_frame);

		// Fill width is value * 0.9, so health 50 draws 45 px. textures needs five entries, in the
		// order health, sugar, protein, fiber, fat.
		GUI.DrawTexture(new Rect(55,2.5f,health*0.9f, 20), textures[0]);
		GUI.DrawTexture(new Rect(55,27.5f,sugar*0.9f, 20), textures[1]);
		GUI.DrawTexture(new Rect(55,52.5f,protein*0.9f, 20), textures[2]);
		GUI.DrawTexture(new Rect(55,77.5f,fiber*0.9f, 20), textures[3]);
		GUI.DrawTexture(new Rect(55,102.5f, fat*0.9f, 20), textures[4]);
		
		GUI.Label (new Rect(50,130,100,20), status);
		
		GUI.Label (new Rect(0,5, 100,20), "Health", style);
		GUI.Label (new Rect(0,30,100,20), "Sugar", style);
		GUI.Label (new Rect(0,55, 100,20), "Protein", style);
		GUI.Label (new Rect(0,80.5f, 100,20), "Fiber", style);
		GUI.Label (new Rect(0,105.5f, 100,20), "Fat", style);
		GUI.Label (new Rect(0,130,100,20), "Status", style);
		GUI.EndGroup();
	}
}
