using UnityEngine;

public class HUD : MonoBehaviour {
	public GUIStyle style;
	public GUIStyle style2;
	public GUITexture crosshair;
	
	// Use this for initialization
	void Start () {
		
		crosshair.color = Color.green;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnGUI() {
		
		//Ammo Ui
		// Reads the gun's count every GUI pass, so it always shows the current ammo.
		GUI.Label(new Rect(Screen.width/30, Screen.height/30, 100, 25), "Bullets: " + transform.GetComponentInChildren<fire_object>().bullet_count.ToString(), style);
		
		//Survival Time
		float tempTime = GetComponent<pause_menu>().time;
		GUI.Label(new Rect(Screen.width/30+150, Screen.height/30, 100, 25), "Time Survived: " + ((int)tempTime).ToString(), style);
		// Draws the same text twice, layering the two styles.
		GUI.Label(new Rect(Screen.width/30+150, Screen.height/30, 100, 25), "Time Survived: " + ((int)tempTime).ToString(), style2);
	}
}
