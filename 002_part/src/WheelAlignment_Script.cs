using System;
using System.Collections;
using UnityEngine; 


[Serializable]
public class WheelAlignment_Script : MonoBehaviour
{
	//Store a reference to the current collider so we can work with it's WheelCollider.
	public WheelCollider CorrespondingCollider;
	
	//local variables
	private float RotationValue = 0.0f;
	
	
	public virtual void Awake () {
		// The wheel stays frozen until StartCount re-enables it after 3.25 seconds.
		enabled = false;
		StartCoroutine(StartCount());
	}
	
	public virtual IEnumerator StartCount () {
		yield return new WaitForSeconds(3.25f);
		enabled = true;
	}
	
	public virtual void Start () {
		
	}
	
	public virtual void FixedUpdate () {
		//Align the wheel to the collider with the rotation. 
		transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler( RotationValue, CorrespondingCollider.steerAngle, 0);
		
		//Adjust the rotation, so that the wheel actually looks as if it's spinning according to how fast it's moving
		RotationValue += CorrespondingCollider.rpm * 6 * Time.deltaTime;
	}
}
