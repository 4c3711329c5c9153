using UnityEngine;

/// <summary>
/// Shakes the main camera's rotation; the intensity falls by decay each frame, then the rotation is put back.
/// </summary>
[System.Serializable]
public class CameraShake : MonoBehaviour
{
	private float intensity;
	private float decay;
	private Quaternion origRot;

	public static void Shake (float _decay, float _intensity) {
		CameraShake shake = Camera.main.GetComponent<CameraShake>();
		shake.origRot = shake.transform.rotation;
		shake.decay = _decay;
		shake.intensity = _intensity;
	}

	public virtual void LateUpdate () {
		if (intensity > 0) {
			// 0.35 intensity tilts up to 3.5 degrees on each axis.
			transform.rotation = origRot * Quaternion.Euler(Random.Range(-intensity, intensity) * 10, Random.Range(-intensity, intensity) * 10, Random.Range(-intensity, intensity) * 10);
			intensity -= decay;
			if (intensity <= 0) {
				intensity = 0;
				transform.rotation = origRot;
			}
		}
	}
}
