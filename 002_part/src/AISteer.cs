/*
 * Moves the object along Map.wayPoints at a constant local forward speed of 6, turning at 20
 * degrees per second toward each waypoint's rotation and stepping to the next within 2 units,
 * wrapping to the first.
 */
using System;
using UnityEngine; 


[Serializable]
public class AISteer : MonoBehaviour
{
	public Transform pointer;
	//wheels
	public Transform WL;
	public Transform WR; 
	public float speed = 25;
	int nextWP;
	Rigidbody rb;
	float maxSpeed = 500;
	
	public virtual void Awake () {
		rb = rigidbody;
	}
	
	public virtual void Update () {
		
		transform.rotation = Quaternion.RotateTowards(transform.rotation, Map.wayPoints[nextWP].rotation, 20*Time.deltaTime);
		if(Vector3.Distance(transform.position, Map.wayPoints[nextWP].position) <= 2f) nextWP = (nextWP + 1) % Map.wayPoints.Length;
		
		rb.velocity = transform.TransformDirection(new Vector3(0, 0, 6)); 
	}
}
