using UnityEngine;

public class bullet_logic : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision col) {
		if (col.gameObject.tag == "Enemy") {
			Destroy(col.gameObject);
			Destroy(gameObject);
		}
	}
}
