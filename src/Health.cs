/*
 * Runs the player's periodic health tick. Update counts frames, and every 101st frame it
 * recomputes health from the nutrient stats, then asks Digestion to drain those stats. Health
 * gains a base 0.66 and shifts by the delta of each stat outside its band, and sugar's band also
 * sets the motor's speed and acceleration. HealthStat holds one stat's value, band limits and
 * per-tick delta.
 */
using System.Collections.Generic;
using UnityEngine;

public class Health : MonoBehaviour
{
	public float mUpdateFreq;
	public float maxSpeedBase = 6.0f;
	public float maxAccelBase = 30.0f;
	public float speedDiff = 50.0f;
	public float accelDiff = 5.0f;
	
	private int	lastSpeed;
	private Digestion mGI;
	private float mTime;
	private CharacterMotor mMotor;
	private Player mPlayer;
	
	// Use this for initialization
	void Start ()
	{
		mTime = 0;
		// Start replaces any value set for mUpdateFreq in the Inspector with 100.
		mUpdateFreq = 100;
		lastSpeed = 0;
		mGI = GetComponent<Digestion>();
		mMotor = GetComponent<CharacterMotor>();
		mPlayer = GetComponent<Player>();

	}
	
	// Update is called once per frame
	void Update ()
	{
		// Counts frames, not seconds: mTime climbs from 0 to 100 and the tick fires on the
		// following frame, so the period depends on frame rate.
		if (mTime < mUpdateFreq) {
			mTime++;
		} else {
			mTime = 0;
			UpdateHealth();
			mGI.Digest();
		}
		 
	}
	
	private void UpdateHealth() {
		float deltaHealth = 0.66f;
		foreach (KeyValuePair<string, HealthStat> s in mPlayer.HealthStats) {
			deltaHealth += UpdateDelta(s.Value);
		}
		
		
		// With sugar at 85 (above its 80 limit) and every other stat in band, deltaHealth is 0.66
		// - 0.4 = 0.26, and the status becomes HEALTHY.
		mPlayer.HealthStats["health"]._Value += deltaHealth;
		mPlayer.HealthStats["health"]._Value = Mathf.Clamp(mPlayer.HealthStats["health"]._Value, 0, 100);
		if (deltaHealth > 0) {
			mPlayer.status = "HEALTHY";
		} else {
			mPlayer.status = "UNHEALTHY";
		}

		changeSpeed(mPlayer.HealthStats["sugar"]);
		

	}
	
	private float UpdateDelta(HealthStat aStat) {
		if (aStat.IsNormal()) {
			return 0;
		}
		return aStat._Delta;
	}
	
	private void changeSpeed(HealthStat theSugar) {
		
		if (theSugar.IsHigh()) {
			mMotor.movement.maxForwardSpeed = maxSpeedBase * 3;
			mMotor.movement.maxGroundAcceleration = maxAccelBase * 3;
		} else if (theSugar.IsLow()) {
			mMotor.movement.maxForwardSpeed = maxSpeedBase / 3;
			mMotor.movement.maxGroundAcceleration = maxAccelBase / 3; 
		} else {
			mMotor.movement.maxForwardSpeed = maxSpeedBase;
			mMotor.movement.maxGroundAcceleration = maxAccelBase;
		}
	}
}

public class HealthStat
{
	public float _High;
	public float _Low;
	public float _Value;
	public float _Delta;
	public float _MoveCost;

	public HealthStat (float valHi, float valLo, float valStart, float valDelta, float valMoveCost)
	{
		_High = valHi;
		_Low = valLo;
		_Value = valStart;
		_Delta = valDelta;
		_MoveCost = valMoveCost;		
	}

	public bool IsNormal() {
		return !IsHigh() && !IsLow();
	}
	
	public bool IsHigh() {
		return _Value > _High;
	}

	public bool IsLow() {
		return _Value < _Low;
	}
	
	public void Val(float aVal) {
		_Value = aVal;
	}
}
