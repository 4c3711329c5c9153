// Replacement of the vehicle kit that drives the player car: CarControl, CarSound and CarVisuals.
using UnityEngine;

/// <summary>Drives the car's rigidbody along its forward axis from the inputs that Player and SwipeControl set.</summary>
public class CarControl : MonoBehaviour
{
	public bool up, down, left, right;
	public float steerInput, motorInput, brakeInput;
	public float maxSpeed = 60;
	public float steerMax = 30;
	public float acceleration = 12;
	public float braking = 30;
	public float wheelBase = 2.5f;

	void FixedUpdate()
	{
		Rigidbody rb = rigidbody;
		float dt = Time.deltaTime;
		float throttle = up ? 1 : motorInput;
		float brake = down ? 1 : brakeInput;
		float steer = left != right ? (left ? -1 : 1) : steerInput;
		float speed = transform.InverseTransformDirection(rb.velocity).z;

		speed += throttle * acceleration * dt;
		// Braking slows the car to a stop; braking from a stop reverses.
		if (brake > 0) speed = speed > 0 ? Mathf.Max(0, speed - brake * braking * dt) : speed - brake * acceleration * dt;
		speed = Mathf.Clamp(speed, -maxSpeed / 4, maxSpeed);

		// Turns like a car whose front wheels stand at steer x steerMax degrees.
		float wheelAngle = Mathf.Clamp(steer, -1, 1) * steerMax * Mathf.Deg2Rad;
		float yaw = speed * (float)System.Math.Tan(wheelAngle) / wheelBase * Mathf.Rad2Deg * dt;
		transform.rotation = Quaternion.AngleAxis(yaw, Vector3.up) * transform.rotation;

		rb.velocity = transform.forward * speed + new Vector3(0, rb.velocity.y, 0);
		// Input must be held: it is cleared each step; brakeInput shows the brake until the next step.
		brakeInput = down ? 1 : 0;
		motorInput = 0;
		up = down = left = right = false;
	}
}

/// <summary>Tells, each fixed step, whether the ground under the car is tagged "OffRoad".</summary>
public class CarSound : MonoBehaviour
{
	public static bool isOffRoad;

	void FixedUpdate()
	{
		RaycastHit hit;
		isOffRoad = Physics.Raycast(transform.position, Vector3.down, out hit, 100, ~(1 << gameObject.layer)) && hit.collider.tag == "OffRoad";
	}
}

public class CarVisuals : MonoBehaviour
{
}
