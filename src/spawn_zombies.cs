/*
 * Spawns zombie Rigidbodies at random points inside this object's scaled box once the Player's
 * pause_menu time passes spawn_delay.
 */
using UnityEngine;

public class spawn_zombies : MonoBehaviour {
	
	public Rigidbody zombie;
	public float time = 1;
	public int clamp_zombies = 50;
	public int clamp_total_zombies = 20;
	public int spawn_delay = 120;
	public int spawn_increment = 3;

	// Use this for initialization
	void Start () {
		time = GameObject.FindGameObjectWithTag("Player").GetComponent<pause_menu>().time + 1;
	}

	// Update is called once per frame
	void Update () {
		time = GameObject.FindGameObjectWithTag("Player").GetComponent<pause_menu>().time;
		if(time > spawn_delay){
			// Each spawnZom call doubles spawn_increment, and it is then clamped to clamp_zombies,
			// so batch sizes run 3, 6, 12, 24, 48, then 50.
			spawnZom();
			spawn_increment = Mathf.Clamp(spawn_increment,0,clamp_zombies);
		}

	}

	public void spawnZom(){

		GameObject[] zombies = GameObject.FindGameObjectsWithTag("Enemy");

		if(zombies.Length < clamp_total_zombies){
			// The Enemy search reruns after each spawn, so spawned zombies count toward
			// clamp_total_zombies only if they carry the Enemy tag.
			for(int j = 0; j < spawn_increment && zombies.Length < clamp_total_zombies; zombies = GameObject.FindGameObjectsWithTag("Enemy"), j++){
				float x,y,z;
				Vector3 Pos;
				// Each axis is chosen uniformly within the position plus or minus half the local
				// scale on that axis.
				x = Random.Range(transform.position.x - transform.localScale.x/2, transform.position.x + transform.localScale.x/2);
				y = Random.Range(transform.position.y - transform.localScale.y/2, transform.position.y + transform.localScale.y/2);
				z = Random.Range(transform.position.z - transform.localScale.z/2, transform.position.z + transform.localScale.z/2);
				Pos = new Vector3(x,y,z);
				Instantiate(zombie, Pos, zombie.rotation);
			}
		}
		spawn_increment += spawn_increment;
	}
	
}
