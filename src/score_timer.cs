/*
 * Counts down totalTime seconds on a GUIText in m:ss form and loads credits when the time runs out
 * or the static complete count equals the number of chest-tagged objects found at Start.
 */
using UnityEngine;

public class score_timer : MonoBehaviour {
	
	public static int score;
	public static int complete;
	public float totalTime = 120f;
	private float startTime;
	public GUIText timer;
	public GameObject[] chest;
	
	
	void Awake() {
		
	}
	
	// Use this for initialization
	void Start () {
		startTime = Time.time;
		chest = GameObject.FindGameObjectsWithTag("chest");
		
	}
	
	// Update is called once per frame
	void Update () {
		// The +0.5 rounds to the nearest second, so 65.4 seconds left shows as 1:05.
		int tempTime = (int)(totalTime + startTime - Time.time + 0.5f);
		
		timer.text = "" + tempTime/60 + ":" + (tempTime%60).ToString("D2");
		if (tempTime <= 0) {
			startTime = Time.time;
			Application.LoadLevel("credits");
			
		}
		checkForEnd();
	}
	

	void setScore(int sc) {
		score += sc;	
	}
	
	void checkForEnd() {
		if (complete == chest.Length) {
			Application.LoadLevel("credits");
		}
	}
					
				
}
