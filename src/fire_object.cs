/*
 * Runs the player's gun. Up to five rounds refill one at a time every delay seconds. Clicking
 * Fire1 while the camera ray hits something launches a projectile, spends a round and reports the
 * new count to the player object through onShotFired; any other click plays the empty sound. The
 * owning player is found once by walking up the parents.
 */
using UnityEngine;

public class fire_object : MonoBehaviour {
	
	public float speed = 10.0f;
	public AudioClip fire_sound;
	public AudioClip empty;
	public bool canfire = true;
	public GameObject part;
	
	private GameObject player;
	public Rigidbody cannonBall;
	
	private float currentTime = 0.0f;
	private float executedTime = 0.0f;
	public Camera firstpersoncamera;
	public GameObject gun;
	public float delay = 5;
	public int bullet_count = 5;
	// Use this for initialization
	void Start () {
		executedTime = Time.time;
		player = GetPlayer(transform.parent);
	}
	
	/// <summary>
	/// Returns the nearest ancestor tagged Player, or null when the chain ends without one.
	/// </summary>
	GameObject GetPlayer (Transform theO) {
		while (theO != null) {
			if(theO.tag == "Player") {
				return theO.gameObject;
			} else {
				theO = theO.transform.parent;
			}
		}
		return null;
	}
	
	// Update is called once per frame
	void Update () {
		currentTime = Time.time;
		// executedTime changes only on a refill, or at Start, so firing does not restart the
		// refill clock.
		if((currentTime - executedTime) > delay && bullet_count<5) {
				
       			executedTime =  Time.time;
			currentTime = 0.0f;
   			bullet_count++;
			player.SendMessage("onShotFired", bullet_count, SendMessageOptions.DontRequireReceiver);
		}
		
		Vector3 direction = firstpersoncamera.ScreenToWorldPoint(Input.mousePosition + Vector3.forward) - firstpersoncamera.transform.position;
		
		direction.Normalize();
		
		RaycastHit hit;
			
		// A shot needs the ray to hit something within the far clip plane, so a click aimed at
		// empty sky takes the empty-sound branch.
		if(Physics.Raycast(firstpersoncamera.transform.position, direction, out hit, firstpersoncamera.farClipPlane) && canfire == true && bullet_count > 0) {
			
			if (Input.GetButtonDown("Fire1") && transform.root.GetComponent<pause_menu>().pause == false) {
				GameObject fireObject = Instantiate(cannonBall.gameObject, firstpersoncamera.transform.position, cannonBall.transform.rotation) as GameObject;
				fireObject.rigidbody.velocity = (transform.forward) * speed;
				
				bullet_count --;
				player.SendMessage("onShotFired", bullet_count, SendMessageOptions.DontRequireReceiver);
				
				transform.parent.animation.Play ("fire");
				audio.PlayOneShot(fire_sound);
				Instantiate(part, transform.position + transform.forward* 0.5f, part.transform.rotation);
			}
		} else {
			try{
				if(Input.GetButtonDown("Fire1") && player.GetComponent<pause_menu>().pause == false){
					audio.PlayOneShot(empty);
				}
			}catch(UnityException e) {
				audio.PlayOneShot(empty);
			}
      	}
	}
}
