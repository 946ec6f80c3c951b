using UnityEngine;

/// <summary>
/// Drives the car from the pedals: gas speeds it up, the brake slows it and then reverses it, and
/// the handbrake holds it. The car turns by currentsteer in proportion to its speed.
/// </summary>
public class CarController : MonoBehaviour
{
	public enum ControllState
	{
		BUTTON,
	}

	public float currentSpeed = 0;
	public float currentsteer = 0;

	public float acceleration = 10f;
	public float brakeDeceleration = 20f;
	public float handBreakDeceleration = 40f;
	public float rollDeceleration = 4f;
	public float maxSpeed = 40f;
	public float maxReverseSpeed = 20f;
	public float turnFactor = 0.001f;

	private bool gas;
	private bool brake;
	private bool handBreak;

	public void makeGas(bool isDown)
	{
		gas = isDown;
	}

	public void makeBreak(bool isDown)
	{
		brake = isDown;
	}

	public void makeHandBreak(bool isDown)
	{
		handBreak = isDown;
	}

	void FixedUpdate()
	{
		float dt = Time.deltaTime;
		if(handBreak)
		{
			currentSpeed = Mathf.MoveTowards(currentSpeed, 0, handBreakDeceleration * dt);
		}
		else if(gas)
		{
			currentSpeed = Mathf.MoveTowards(currentSpeed, maxSpeed, acceleration * dt);
		}
		else if(brake)
		{
			// The brake stops the car first, and only a stopped car reverses.
			if(currentSpeed > 0)
			{
				currentSpeed = Mathf.MoveTowards(currentSpeed, 0, brakeDeceleration * dt);
			}
			else
			{
				currentSpeed = Mathf.MoveTowards(currentSpeed, -maxReverseSpeed, acceleration * dt);
			}
		}
		else
		{
			currentSpeed = Mathf.MoveTowards(currentSpeed, 0, rollDeceleration * dt);
		}
		
		transform.RotateAround(Vector3.up, currentsteer * currentSpeed * turnFactor * dt);
		transform.position = transform.position + transform.forward * (currentSpeed * dt);
	}
}
