/*
 * A pack holding at most 9 Food items; Start sets capacity to 9, replacing any inspector value.
 * Picking up stores the Food and destroys its game object. foodeat sends the indexed item to
 * eatFood through SendMessage and then removes it from the pack.
 */
using UnityEngine;
using System.Collections;

public class my_Inventory : MonoBehaviour {

	private ArrayList thePack;
	public int capacity;

	// Use this for initialization
	void Start () {

		capacity = 9;
		thePack = new ArrayList();
	
	}


	void foodpickup(Food aFood) {
		if (thePack.Count < capacity) {
			thePack.Add(aFood);
			Destroy(aFood.gameObject);
		}
	}
	void foodeat(int aIndex) {
		if (aIndex >= 0 && aIndex < capacity && aIndex < thePack.Count && thePack[aIndex] != null ) {
			SendMessage ("eatFood", thePack[aIndex]);
			thePack.RemoveAt(aIndex);
		}
	}
}
