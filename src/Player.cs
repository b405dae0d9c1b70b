/*
 * Holds the player's stat table keyed by name, with typed properties that read and write single
 * entries, and checks health each frame to end the run once. Death is handed to the pause_menu on
 * the same object, which shows the game-over window and computes the score.
 */
using System.Collections.Generic;
using UnityEngine;

public class Player : MonoBehaviour
{
	public Dictionary<string, HealthStat> HealthStats;
	public string status;
	private float points;
	private bool is_dead;
	
	// Use this for initialization
	void Start ()
	{
		HealthStats = new Dictionary<string, HealthStat> ();
		// Arguments are high, low, start, delta and move cost; sugar, for example, counts as
		// normal between 20 and 80 and starts at 75.
		HealthStats.Add("health", new HealthStat(100, 0, 100, 0, 0f));
		HealthStats.Add("sugar", new HealthStat (80, 20, 75, -0.4f, -0.0021f));
		HealthStats.Add("protein", new HealthStat (95, 5, 75, -0.4f, -7.5e-05f));
		HealthStats.Add("fiber", new HealthStat (90, 10, 75, -0.4f, -5.5e-05f));
		HealthStats.Add("fat", new HealthStat (70, 0, 30, -0.4f, -4.5e-06f));
	}
	
	void Update() {
		Debug.Log(Health.ToString() + "\n");
		// Zero or below triggers death once, after the pause menu is closed.
		if (Health <= 0 && !is_dead && !GetComponent<pause_menu>().pause) {
			is_dead = true;
			die();
		}
	}
	
	/// <summary>
	/// Order matters: dead is set before pauseToggle so the pause shows the game-over window and
	/// keys cannot unpause, and menu is cleared afterwards because pauseToggle turns it on.
	/// </summary>
	public void die() {
		GetComponent<pause_menu>().dead = true;
		GetComponent<pause_menu>().pauseToggle();
		GetComponent<pause_menu>().menu = false;
		GetComponent<pause_menu>().calcScore();
		
	}
	

	public float Health {
		get {
			return HealthStats ["health"]._Value;
		}
		set {
			if (value > 0) {
				HealthStats["health"]._Value = Mathf.Clamp (value, 0, 100);
			} else {
				is_dead = true;
			}
		}
	}

	public float Sugar {
		get {
			return HealthStats ["sugar"]._Value;
		}
		set {
			// Each nutrient setter clamps to 0 to 100, so Digest's negative deltas can never push
			// a stat below zero.
			HealthStats ["sugar"]._Value = Mathf.Clamp (value, 0, 100);
		}
	}

	public float Protein {
		get {
			return HealthStats ["protein"]._Value;
		}
		set {
			HealthStats ["protein"]._Value = Mathf.Clamp (value, 0, 100);
		}
	}

	public float Fiber {
		get {
			return HealthStats ["fiber"]._Value;
		}
		set {
			HealthStats ["fiber"]._Value = Mathf.Clamp (value, 0, 100);
		}
	}

	public float Fat {
		get {
			return HealthStats ["fat"]._Value;
		}
		set {
			HealthStats ["fat"]._Value = Mathf.Clamp (value, 0, 100);
		}
	}

	public float Points {
		get {
			return points;
		}
		set {
			points = value;
		}
	}
}
