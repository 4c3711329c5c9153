/*
 * Each frame turns the object to face the way the camera faces, defaulting to the main camera,
 * then zeroes any locked local Euler axes.
 */
using System;
using UnityEngine; 


[Serializable]
public class Billboard : MonoBehaviour
{
	public Camera cam;
	public bool lockX;
	public bool lockY;
	public bool lockZ;
	
	
	public virtual void Awake () {
		if( cam == null ) cam = Camera.main;
	}
	
	public virtual void Update () {
		// -Vector3.back equals Vector3.forward, so the object looks along the camera's forward
		// axis with the camera's up.
		transform.LookAt( transform.position + cam.transform.rotation * -Vector3.back,
		cam.transform.rotation * Vector3.up );
		
		Vector3 angles;
		if(lockX){ angles = transform.localEulerAngles; angles.x = 0; transform.localEulerAngles = angles; }
		if(lockY){ angles = transform.localEulerAngles; angles.y = 0; transform.localEulerAngles = angles; }
		if(lockZ){ angles = transform.localEulerAngles; angles.z = 0; transform.localEulerAngles = angles; }
	}
}
