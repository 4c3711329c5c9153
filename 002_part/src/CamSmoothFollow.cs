using UnityEngine;

/// <summary>
/// Main camera: waits behind the car on the start line, then follows it smoothly once the run starts.
/// </summary>
[System.Serializable]
public class CamSmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 8;
	public float height = 3.5f;
	public float damping = 4;
	private bool following;

	public virtual void ResetCam () {
		following = false;
		transform.position = WantedPosition();
		transform.LookAt(target);
	}

	public virtual void StartCam () {
		following = true;
	}

	public virtual void LateUpdate () {
		if (following) {
			transform.position = Vector3.Lerp(transform.position, WantedPosition(), damping * Time.deltaTime);
			transform.LookAt(target);
		}
	}

	public virtual Vector3 WantedPosition () {
		return target.position - target.forward * distance + Vector3.up * height;
	}
}
