using UnityEngine;

public class zombie_logic : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider col){

		// A Bullet-tagged hit removes both the bullet and this zombie.
		if(col.gameObject.tag == "Bullet"){
			Destroy (col.gameObject);
			Destroy (gameObject);
		}


	}
}
