/*
 * Draws one bullet texture per round left, stacked upward from the bottom-left corner; the count
 * starts at 5 and is replaced by each onShotFired message.
 */
using UnityEngine;

public class Bullets : MonoBehaviour {
	public GUIStyle style;
	public Texture2D texture;
	private float bullets;
	private Player player;
	public Rect group;
	
	// Use this for initialization
	private Rect normalized;
	void Start () {
		player = gameObject.GetComponent<Player>();
		normalized = new Rect(Screen.width/30, Screen.height-(Screen.height/30 + group.height), group.width, group.height);
		bullets = 5;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void onShotFired(int count) {
		bullets = count;
	}
	
	void OnGUI() {
		GUI.BeginGroup(normalized);
		
		for (int i = 0; i < bullets; i++) {
			// Icons rise 20 units apiece, so three bullets sit at y 102.5, 82.5 and 62.5 inside
			// the group.
			GUI.DrawTexture(new Rect(55, 102.5f-(20*i), 55, 20), texture);
		}
		
		GUI.EndGroup();
	}
}
