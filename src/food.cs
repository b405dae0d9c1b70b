/*
 * A pickup item carrying nutrient values. Walking into it, or clicking it within 5 units, adds it
 * to the player's inventory_new and destroys it. If the inventory lacks room, a capacity message
 * shows for delay seconds instead. Hovering shows the food's name, and calories and carbs are
 * derived from the nutrient fields and cached at Start.
 */
using UnityEngine;

public class Food : MonoBehaviour {
	public GUIStyle style;
	public float delay = 1;
	private bool inventory_full;
	public int amount_of = 1;
	public string foodname = string.Empty;
	public string description = string.Empty;
	private bool mouse_over;
	
	private float currentTime = 0.0f;
	private float executedTime = 0.0f;
	
	public Texture2D texture;
	public float sugar;
	public float protein;
	public float fiber;
	public float fat;
	public float points;	
	public float health;
	public float calories_;
	public float carbs_;
	
	public AudioClip pickup_sound;
	// Use this for initialization
	void Start () {
		executedTime = Time.time;
		calories_ = calories();
		carbs_ = carbs();
	}
	
	// Update is called once per frame
	void Update () {
		currentTime = Time.time;
		// Clears the full flag once delay seconds have passed since the last refused pickup; each
		// refused attempt restarts that clock.
		if((currentTime - executedTime) > delay && inventory_full == true) {
				
       			executedTime =  Time.time;
			currentTime = 0.0f;
   			inventory_full = false;
   		}
		
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag.Equals("Player")) {
			// Room check: with 9 of 10 slots used and amount_of 2, 11 exceeds 10 and the pickup is
			// refused.
			if(other.GetComponent<inventory_new>().inventory_amount + amount_of > other.GetComponent<inventory_new>().inventory_size) {
				inventory_full = true;
				executedTime = Time.time;
				currentTime = 0.0f;
			}
			else {
				other.GetComponent<inventory_new>().item_pickup(this);
				Destroy(gameObject);
				// PlayClipAtPoint creates its own temporary source, so the sound still plays after
				// this object is destroyed; transform stays readable because Destroy takes effect
				// at the end of the frame.
				AudioSource.PlayClipAtPoint(pickup_sound, transform.position);
			}
		}
	}
	
	public void setAmount(int amount) {
		amount_of = amount;
	}
	
	void OnGUI() {
		
		style.alignment= TextAnchor.MiddleCenter;
		style.normal.textColor = Color.white;
		style.fontSize = 14;
		
		if(inventory_full) {
			GUI.TextArea(new Rect(Screen.width/2-100, Screen.height/2-100, 200, 25), string.Empty );
			GUI.Label(new Rect(Screen.width/2-100, Screen.height/2-100, 200, 25), "Inventory Capacity Reached", style);
		}
		if(mouse_over) {
			GUI.TextArea(new Rect(Screen.width/2-100, Screen.height/2-100, 200, 25), string.Empty );
			GUI.TextArea(new Rect(Screen.width/2-100, Screen.height/2-100, 200, 25), foodname, style);
		}
	}

	public float calories() {
		// With fat 2 and sugar 5 this gives 18.24 + 20 = 38.24.
		return 9.12f*fat+4f*sugar;
	}
	public float carbs() {
		return sugar+fiber;
	}
	
	void OnMouseOver() {
		mouse_over = true;
	}
	
	void OnMouseExit() {
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		// Gives firing back to the gun when the cursor leaves the food.
		player.GetComponentInChildren<fire_object>().canfire = true;
		mouse_over = false;
	   }
	
	void OnMouseDown() {
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		// Straight-line distance to the player, the same value Vector3.Distance would return.
		float distance = Mathf.Sqrt((transform.position.x - player.transform.position.x) * (transform.position.x - player.transform.position.x) + (transform.position.y - player.transform.position.y) * (transform.position.y - player.transform.position.y) + (transform.position.z - player.transform.position.z) * (transform.position.z - player.transform.position.z));
		if(distance < 5) {
			itemCollected();		
		}
		player.GetComponentInChildren<fire_object>().canfire = true;	
	}
	
	
	
	void itemCollected() {
		GameObject player = GameObject.FindGameObjectWithTag("Player");
      	if(player.gameObject.tag.Equals("Player")) {
			if(player.GetComponent<inventory_new>().inventory_amount + amount_of > player.GetComponent<inventory_new>().inventory_size) {
				inventory_full = true;
				executedTime = Time.time;
				currentTime = 0.0f;
				
			}
			else {
				player.GetComponent<inventory_new>().item_pickup(this);
				Destroy(gameObject);
				AudioSource.PlayClipAtPoint(pickup_sound, transform.position);
			}
		}
	}
}
