/*
 * Owns pausing and the in-game windows. P or Escape toggles pause, which freezes time, frees the
 * cursor and locks looking and movement. The flags menu, instructions, controls and dead choose
 * which window OnGUI draws, and the submenu buttons swap flags between menu and a submenu.
 * Player.die sets dead before pausing, so the game-over window shows. time tracks seconds since
 * level load and feeds both the HUD and calcScore.
 */
using UnityEngine;
using System.Collections.Generic;

public class pause_menu : MonoBehaviour {
	
	public string main_menu_name = "main";
	private Player player;
	public float score;
	public float time;
	public float timer;
	public GUIStyle style;
	public GUIStyle style2;
	public bool pause;
	private Rect windowRect;
	public Vector2 windowMargin;
	public bool menu;
	public bool instructions;
	public bool controls;
	public bool dead;
	
	// Use this for initialization
	void Start () {
		player = GetComponent<Player>();
		time = Time.timeSinceLevelLoad;
	}
	
	// Update is called once per frame
	void Update () {
		time = Time.timeSinceLevelLoad;
		if (Input.GetKeyDown(KeyCode.P) || Input.GetKeyDown(KeyCode.Escape)) {
			
			// Once dead, keys cannot unpause; only the game-over window's buttons leave the pause.
			if (!dead) {
				pauseToggle();
				
			}
		}
	}
	
	void OnGUI() {
		// Rebuilt every GUI pass, so it follows screen resizes; margins (50, 40) on an 800x600
		// screen give a 700x520 window at (50, 40).
		windowRect = new Rect(windowMargin.x, windowMargin.y, Screen.width - 2 * windowMargin.x, Screen.height - windowMargin.y * 2);
		// Every window also requires pause, so nothing is drawn after an unpause even while dead
		// stays set.
		if (pause && menu) {
			GUI.Window(0, windowRect, pauseMenu, "Pause Menu");
		}
		if (pause && instructions) {
			GUI.Window(1, windowRect, instructionsMenu, "Instructions");
		}
		if (pause && controls) {
			GUI.Window(2, windowRect, controlsMenu, "Controls");
		}
		if (pause && dead) {
			GUI.Window(3, windowRect, deathMenu, "Game Over");
		}
	}
	
	void pauseMenu(int windowID) {
		

		// Five buttons are stacked in steps of a tenth of the window height around the centre slot
		// (multiplier 0); with height 520 they sit at y 104, 156, 208, 260 and 312, each 47 tall.
		if (GUI.Button (new Rect(windowRect.width/2 - windowRect.width/5/2, windowRect.height/2 - windowRect.height/5/2-2*(windowRect.height/5/2), windowRect.width/5, windowRect.height/10-5), "Resume")) {
			pauseToggle();
		}
		if (GUI.Button (new Rect(windowRect.width/2 - windowRect.width/5/2, windowRect.height/2 - windowRect.height/5/2-1*(windowRect.height/5/2), windowRect.width/5, windowRect.height/10-5), "Restart")) {
			// Unpausing first puts timeScale back to 1; it is a global setting and would otherwise
			// stay 0 in the reloaded level.
			pauseToggle();
			Application.LoadLevel(Application.loadedLevel);
		}	
		if (GUI.Button (new Rect(windowRect.width/2 - windowRect.width/5/2, windowRect.height/2 - windowRect.height/5/2-0*(windowRect.height/5/2), windowRect.width/5, windowRect.height/10-5), "Instructions")) {
			menu = false;
			instructions = true;
		}
		if (GUI.Button (new Rect(windowRect.width/2 - windowRect.width/5/2, windowRect.height/2 - windowRect.height/5/2+1*(windowRect.height/5/2), windowRect.width/5, windowRect.height/10-5), "Controls")) {
			menu = false;
			controls = true;
		}
		if (GUI.Button (new Rect(windowRect.width/2 - windowRect.width/5/2, windowRect.height/2 - windowRect.height/5/2+2*(windowRect.height/5/2), windowRect.width/5, windowRect.height/10-5), "Quit")) {
			pauseToggle();
			// The cursor is shown again here because the pauseToggle just before it hid the
			// cursor.
			Screen.showCursor = true;
			GetComponent<mouse_lock>().lockToggle();
			Application.LoadLevel(main_menu_name);
		}
	}
	
	void instructionsMenu (int windowID) {
		GUI.Label(new Rect(windowRect.width/25, windowRect.height/25, windowRect.width - 2*(windowRect.width/25), windowRect.height - 5*(windowRect.height/25)), "Survive by avoiding zombies and eating healthy!\n\n\n\n\n\n\n\n\n\n\n\n\n\n\n\n\n", style);
		
		// Placed 4.7 steps below the centre slot, near the bottom: 208 + 4.7*52 is about 452 when
		// the height is 520.
		if (GUI.Button (new Rect(windowRect.width/2 - windowRect.width/5/2, windowRect.height/2 - windowRect.height/5/2+4.7f*(windowRect.height/5/2), windowRect.width/5, windowRect.height/10-5), "Back")) {
			menu = true;
			instructions = false;
		}
	}
	
	void controlsMenu (int windowID) {
		
		GUI.Label(new Rect(windowRect.width/25, windowRect.height/25, windowRect.width - 2*(windowRect.width/25), windowRect.height - 5*(windowRect.height/25)), "a = strafe left\ns = move backward\nw = move forward\nd = strafe right\np = pause menu\ni = inventory menu\nLeft click = fire handgun\n \n \n \n \n \n \n \n \n \n \n", style);
		
		if (GUI.Button (new Rect(windowRect.width/2 - windowRect.width/5/2, windowRect.height/2 - windowRect.height/5/2+4.7f*(windowRect.height/5/2), windowRect.width/5, windowRect.height/10-5), "Back")) {
			menu = true;
			controls = false;
		}
		
	}
	
	
	void deathMenu (int windowID) {
		
		// time is timeSinceLevelLoad, which follows timeScale, so it stops while paused.
		GUI.Label(new Rect(windowRect.width/25, windowRect.height/25, windowRect.width - 2*(windowRect.width/25), windowRect.height - 5*(windowRect.height/25)), "GAME OVER" + "\n" + "Time Survived: " + time.ToString() + " Seconds" + "\n" + "Score: " + score.ToString("N2") + "\n" ,style2);
		
		// Restart and Quit sit one button width plus a sixtieth of the window width to either side
		// of centre.
		if (GUI.Button (new Rect(windowRect.width/2 - windowRect.width/5/2 - windowRect.width/5 - windowRect.width/60, windowRect.height/2 - windowRect.height/5/2+4f*(windowRect.height/5/2), windowRect.width/5, windowRect.height/10-5), "Restart")) {
			pauseToggle();
			dead = false;
			Application.LoadLevel(Application.loadedLevel);
		}	
		if (GUI.Button (new Rect(windowRect.width/2 - windowRect.width/5/2 + windowRect.width/5 + windowRect.width/60, windowRect.height/2 - windowRect.height/5/2+4f*(windowRect.height/5/2), windowRect.width/5, windowRect.height/10-5), "Quit")) {
			pauseToggle();
			Screen.showCursor = true;
			GetComponent<mouse_lock>().lockToggle();
			Application.LoadLevel(main_menu_name);
		}
	}
	
	public void calcScore() {
		foreach (KeyValuePair<string, HealthStat> s in player.HealthStats) {
			score += Mathf.Abs(0.33f*s.Value._Value);
		}
		// Adds a third of each stat onto score, then scales by time/7: stats totalling 300 add 99,
		// and at 70 seconds the score becomes 990.
		score = score*time/7;
	}
	
	public void pauseToggle(){
		
		if (pause) {
			menu = false;
			instructions = false;
			controls = false;
			
			pause = false;
			
			Time.timeScale = 1;
			
			Screen.showCursor = false;
			//if its ON we don't want to toggle it simple
			if (!GetComponent<mouse_lock>().mouseLock) {
				GetComponent<mouse_lock>().lockToggle();
			}
			
			//toggle then the movement
			if (GetComponent<mouse_look_lock>().camera_lock) {
				GetComponent<mouse_look_lock>().toggleMouseLook();
			}
			
			if (GetComponent<mouse_look_lock>().movement_lock) {
				GetComponent<mouse_look_lock>().toggleMovement();
			}
			
			
		} else {
			menu = true;
			
			pause = true;		
			
			Screen.showCursor = true;
			if (GetComponent<inventory_new>().disp_inv == true) {
				GetComponent<inventory_new>().inventoryToggle();	
			}
			
			if (GetComponent<mouse_lock>().mouseLock) {
				GetComponent<mouse_lock>().lockToggle();
			}
			
			//toggle then the movement
			if (!GetComponent<mouse_look_lock>().camera_lock) {
				GetComponent<mouse_look_lock>().toggleMouseLook();
			}
			
			if (!GetComponent<mouse_look_lock>().movement_lock) {
				GetComponent<mouse_look_lock>().toggleMovement();
			}
			
			// At 0, scaled time and physics stop, so time and the survival count hold still while
			// paused.
			Time.timeScale = 0;	
		}
	}



}
