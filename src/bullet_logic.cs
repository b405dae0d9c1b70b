using UnityEngine;

public class bullet_logic : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Unity calls OnCollisionEnter, not this name, so this never runs from the engine.
	/// </summary>
	void OnCollision(Collision col) {
		if (col.gameObject.tag == "Enemy") {
			Destroy(col.gameObject);
			Destroy(gameObject);
		}
	}
}
