using UnityEngine;

public class enemy_move_towards_player : MonoBehaviour {
	
	private GameObject player;
	private Transform target;
	public float speed;
	Vector3 vect;

	
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
		target = player.transform;
        // Scaled by deltaTime, so speed is in units per second.
        float step = speed * Time.deltaTime;
        transform.position = Vector3.MoveTowards(transform.position, player.transform.position, step);
		// Also tilts the enemy to face the player's pivot height.
		transform.LookAt(target);
	}
}
