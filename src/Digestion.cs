/*
 * Adds a food's nutrients straight onto the player's stats when eaten, and on each digestion tick
 * moves the four nutrient values by their per-stat delta, enlarged by how far the player
 * controller has moved since last_pos was recorded. Health calls Digest; last_pos is shared state
 * rewritten on every stat update.
 */
using System;
using UnityEngine;

public class Digestion : MonoBehaviour
{
	private Player mPlayer;
	private Vector3 last_pos;
	
	// Use this for initialization
	void Start ()
	{
		mPlayer = GetComponent<Player> ();
		last_pos = GameObject.Find("First Person Controller").transform.position;
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
	
	public void Digest ()
	{
		// Each Player nutrient setter clamps the sum into 0 to 100.
		mPlayer.Sugar += UpdateVal(mPlayer.HealthStats["sugar"]);
		mPlayer.Fiber += UpdateVal(mPlayer.HealthStats["fiber"]);
		mPlayer.Protein += UpdateVal(mPlayer.HealthStats["protein"]);
		mPlayer.Fat += UpdateVal(mPlayer.HealthStats["fat"]);
	}
	
	private float UpdateVal(HealthStat aStat) {
		float		l_delta = aStat._Delta;
		
		float dist = Math.Abs(Vector3.Distance(GameObject.Find("First Person Controller").transform.position, last_pos));
		if (dist != 0) {
			// With delta -0.4 and a distance of 15: (15/1500)*(-0.4/-0.009) is about 0.444, so the
			// returned change is about -0.844.
			l_delta -= (dist / 1500) * (l_delta / -0.009f);
		}
		last_pos = GameObject.Find("First Person Controller").transform.position;
		return l_delta;
	}
	
	public void eatFood(Food theFood) {
		mPlayer.HealthStats["sugar"]._Value += theFood.sugar;
		mPlayer.HealthStats["protein"]._Value += theFood.protein;
		mPlayer.HealthStats["fiber"]._Value += theFood.fiber;
		mPlayer.HealthStats["fat"]._Value += theFood.fat;
		mPlayer.HealthStats["health"]._Value += theFood.health;
		
	}
	
}
