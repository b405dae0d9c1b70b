using UnityEngine;

public class kill_everything_on_contact : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Player-tagged colliders die. Every other object that enters is destroyed.
	/// </summary>
	void OnTriggerEnter(Collider col){

		if(col.tag=="Player") {
			col.GetComponent<Player>().die();
		} else {
			Destroy(col.gameObject);
		}
	}
}
