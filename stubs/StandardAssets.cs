// A plain stand-in for the two Standard Assets scripts that src/ uses, not their code: CharacterMotor
// walks its object with W/A/S/D at movement.maxForwardSpeed while enabled; MouseLook is only switched on and off.
using UnityEngine;

public class CharacterMotorMovement
{
	public float maxForwardSpeed = 10;
	public float maxGroundAcceleration = 30;
}

public class CharacterMotor : MonoBehaviour
{
	public CharacterMotorMovement movement = new CharacterMotorMovement();

	void Update()
	{
		float right = (Input.GetKey(KeyCode.D) ? 1 : 0) - (Input.GetKey(KeyCode.A) ? 1 : 0);
		float forward = (Input.GetKey(KeyCode.W) ? 1 : 0) - (Input.GetKey(KeyCode.S) ? 1 : 0);
		Vector3 way = transform.rotation * new Vector3(right, 0, forward);
		way.Normalize();
		transform.position += way * (movement.maxForwardSpeed * Time.deltaTime);
	}
}

public class MouseLook : MonoBehaviour { }
