using System;
using UnityEngine; 


[Serializable]
public class AICar_Script : MonoBehaviour
{
	public GameObject[] carModels;
	
	//Stored values for tuning the car's behaviour
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public float[] GearRatio;
	public int CurrentGear;
	int AppropriateGear;
	private float maxSpeed = 20;
	
	public float EngineTorque = 600.0f;
	public float MaxEngineRPM = 3000.0f;
	public float MinEngineRPM = 1000.0f;
	private float EngineRPM = 0.0f;
	int i;
	int j;
	int c;
	
	//Variables for navigation
	public GameObject waypointContainer;
	private Transform[] wayPoints;
	public int currentWaypoint = 0;
	
	//Variables for inputs
	private float inputSteer;
	private float inputTorque;
	Transform wp;
	int type;
	int carInterval = 0;
	
	//Local variables
	private Vector3 RelativeWaypointPosition;
	
	
	/// <summary>
	/// A center of mass below the body resists rolling over in turns.
	/// </summary>
	public virtual void Start () {
		Vector3 centerOfMass = rigidbody.centerOfMass;
		centerOfMass.y = -0.5f;
		rigidbody.centerOfMass = centerOfMass;
		
		// WayPoints1 cars walk the indices upward. Any other container uses Map.wayPoints2 and
		// walks them downward.
		if(waypointContainer.name == "WayPoints1"){ wayPoints = Map.wayPoints1; type = 1;}
		else { wayPoints = Map.wayPoints2; type = 2; }
		
		//set car in position
		transform.position = wayPoints[currentWaypoint].position;
		// Needs at least currentWaypoint + 2 waypoints. ResetCar then overrides this placement.
		transform.LookAt(wayPoints[currentWaypoint + 1]);
		Vector3 position = transform.position;
		position.y = transform.position.y + 1.5f;
		transform.position = position;
		
		ResetCar();
	}
	
	public virtual void ResetCarModels () {
		for(c = 0; c < carModels.Length; c++){
			carModels[c].SetActive(false);
		}
	}
	
	public virtual void ResetCar () {
		carInterval = 30;
		
		//select random car model
		ResetCarModels();
		// Range(0,4) on ints gives 0 to 3, so carModels needs at least four entries.
		carModels[UnityEngine.Random.Range(0,4)].SetActive(true);
		
		//set car in position
		currentWaypoint = Player.curWP + carInterval;
		if(currentWaypoint >= wayPoints.Length - 1 || currentWaypoint > Player.curWP + 200) currentWaypoint = 30;
		transform.position = wayPoints[currentWaypoint].position;
		// Each car faces its travel direction: the next index on track 1, the previous one
		// otherwise.
		if(type == 1) transform.LookAt(wayPoints[currentWaypoint + 1]);
		else transform.LookAt(wayPoints[currentWaypoint - 1]);
		
		//move up 0.5
		Vector3 localPosition = transform.localPosition;
		localPosition.y += 0.5f;
		transform.localPosition = localPosition;
		
		//Reset velocity
		rigidbody.velocity = Vector3.zero;
	}
	
	
	public virtual void FixedUpdate () {
		// Drag grows with speed. At 25 units per second, drag is 0.1.
		rigidbody.drag = rigidbody.velocity.magnitude / 250;
		NavigateTowardsWaypoint();
		// Averages the front wheel rpm and applies the gear ratio. For example, 500 rpm at a ratio
		// of 4 gives 2000.
		EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm)/2 * GearRatio[CurrentGear];
		
		ShiftGears();
		
		// Lower ratios deliver more torque. For example, 600 / 4 × full throttle gives 150.
		FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * inputTorque;
		FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * inputTorque;
		// inputSteer lies in -1 to 1, so the steering angle stays within ±60 degrees.
		FrontLeftWheel.steerAngle = inputSteer * 60;
		FrontRightWheel.steerAngle = inputSteer * 60;
		
		if(rigidbody.velocity.magnitude > maxSpeed) rigidbody.velocity = rigidbody.velocity.normalized * maxSpeed;
		// The car respawns ahead once the player is more than playerGap waypoints past it.
		if(Player.curWP > currentWaypoint + Player.playerGap) ResetCar();
	}
	
	
	/// <summary>
	/// Upshift takes the lowest gear whose RPM falls under the max. Downshift takes the highest
	/// gear above the min. If no gear qualifies, the current gear is kept.
	/// </summary>
	public virtual void ShiftGears () {
		//this funciton shifts the gears of the vehcile, it loops through all the gears, checking which will make the engine RPM fall within the desired range. The gear is then set to this "appropriate" value.
		
		//Shift Up conditions: EngineRPM >= MaxEngineRPM
		if(EngineRPM >= MaxEngineRPM){
			AppropriateGear = CurrentGear;
			
			for(i = 0; i < GearRatio.Length; i++){
				if(FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM){
					AppropriateGear = i;
					break;
				}
			}
			CurrentGear = AppropriateGear;
		}
		
		//Shift down conditions: EngineRPM <= MinEngineRPM
		if(EngineRPM <= MinEngineRPM){
			AppropriateGear = CurrentGear;
			
			for(j = GearRatio.Length-1; j >= 0; j--){
				if(FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM){
					AppropriateGear = j;
					break;
				}
			}
			CurrentGear = AppropriateGear;
		}
	}
	
	
	
	public virtual void NavigateTowardsWaypoint () {
		//Direct the car towards the current waypoint, taking into account the waypoints like an aircraft flying between waypoints. When within 3m of the waypoint, the target moves to the subsequent waypoint.
		wp = wayPoints[currentWaypoint];
		
		// The target is flattened to the car's height, so height differences do not affect
		// steering.
		RelativeWaypointPosition = transform.InverseTransformPoint(new Vector3( wp.position.x, transform.position.y, wp.position.z ));
		inputSteer = RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude;
		
		// Steering of 0.5 or more cuts the throttle. Otherwise throttle is the forward share minus
		// the steer; for example, 0.95 - 0.3 gives 0.65.
		if(Mathf.Abs(inputSteer) < 0.5f)
			inputTorque = RelativeWaypointPosition.z / RelativeWaypointPosition.magnitude - Mathf.Abs(inputSteer);
		else
			inputTorque = 0;
		
		// Within 3 units the target advances. Track 1 wraps to 0, and the reverse track wraps to
		// Length - 5.
		if(RelativeWaypointPosition.magnitude < 3){
			if(type == 1){
				currentWaypoint++;
				if(currentWaypoint >= wayPoints.Length){
					currentWaypoint = 0;
				}
			} else {
				currentWaypoint--;
				if(currentWaypoint < 0){
					currentWaypoint = wayPoints.Length-5;
				}
					
			}
		}
		
		
	}
}
