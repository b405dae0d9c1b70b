using UnityEngine;

public class Supplement : Food {

	// Use this for initialization
	void Start () {
		// Sets the object name, not foodname, so hover text is unchanged.
		name = "Supplement";
		sugar = 10;
		protein = 10;
		fiber = 10;
	}
	
}
