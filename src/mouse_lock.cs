/*
 * Keeps the cursor locked while mouseLock is true. lockToggle flips mouseLock and sets the
 * matching cursor lock and visibility.
 */
using UnityEngine;

public class mouse_lock : MonoBehaviour {

	public bool mouseLock = true;
	
	// Use this for initialization
	void Start () {
		Screen.showCursor = false;
	}
	
	// Update is called once per frame
	void Update () {
	
		// While Escape is held, the cursor is freed and shown even if mouseLock is true.
		if(Input.GetKey(KeyCode.Escape)){
			Screen.lockCursor = false;
			Screen.showCursor = true;
		}
		else if(mouseLock){
			Screen.lockCursor = true;
			Screen.showCursor = true;
		}

	}

	public void lockToggle(){

		if(!mouseLock){
			mouseLock = true;
			Screen.lockCursor = true;
			Screen.showCursor = false;
		}
		else if(mouseLock){
			mouseLock = false;
			Screen.lockCursor = false;
			Screen.showCursor = true;
		}
	}
}
