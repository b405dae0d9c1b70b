using UnityEngine;

public class Spawn : MonoBehaviour {

	public Rigidbody theBody;
	public int count;
	int time;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// One body every 91 frames; the >= 0 test makes count+1 spawns in total.
		if (time == 90 && count >= 0) {
			Instantiate(theBody, transform.position, transform.rotation);
			count--;
			time = 0;
		} else if (count >= 0) {
			time++;
		}
	}
}
