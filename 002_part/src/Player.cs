/*
 * Drives the player car. Each frame it turns keyboard, tilt, wheel, on-screen button or Moga input
 * into CarControl, advances along the Map waypoints, and sets the score multiplier from the
 * speedometer needle's position against the silver and gold marks. ResetPlayer parks the car
 * frozen with isReset set, Update waits for accelerate input to call StartGamePlay, and
 * StartPlayer releases the car. Falling off the map or timing out goes through Die to the
 * game-over menu.
 */
using System.Collections;
using UnityEngine;

public class Player : PlayerControls
{
    public static Transform tf, mag;
    public static Rigidbody rb;
    public static int curWP;
	public static bool dead = false;

    public GameObject nitro1, nitro2;
    public Button butPause;
    public HUD hud;
    public Map map;
    public SteeringWheel wheel;
	public CarControl carControl;
	public GameObject lightsRear;
	public Transform needle, silver, gold;
	public int multiplier;
	public ParticleSystem snowLeft, snowRight;
	public CarVisuals carDamage;
	public GameObject glass;
	public AudioSource[] crash;
	
	public int controlType;
	public ControlType[] controlTypes;
	public ControlType controls;
	public Transform _mag;
	
    private float goldSpeed = 47f;
    private float silverSpeed = 35.25f;

	private int lastMult;
    private Vector3 acceler;
    private Vector3 dir;
    public static Vector3 vel;
	private Moga_Input Input;

    private float wantedSteer;
    private float curSteer;
    private float xVelocity;

    private bool isReset;

    private float needleSpeed = 5f;
    private float multSpeed = 30;

    public static float playerGap = 15;

    private Transform wp;
    private Vector3 RelativeWaypointPosition;
    private float turnSpeed;
    public ParticleSystem glassSmash;
	public TweenScale timesup;
	
    public override void Awake()
    {
		Input = Moga.Input;
        tf = transform;
        rb = GetComponent( typeof( Rigidbody ) ) as Rigidbody;
		Player.mag = _mag;
	}

    public override void Start()
    {
		if( PlayerData.controlType != -1 )
			SetControlType( PlayerData.controlType );

		SetMultSpeed();
	}   
	 
	public virtual void SetControlType(int _num)
	{
		controlType = _num;
		for( int i = 0; i < controlTypes.Length; i++ )
		{
			controlTypes[i].gameObject.SetActive( false );
		}
		// Every layout is hidden first, and the chosen one is shown only without a Moga pad.
		// controls is still set either way, so Update and ResetPlayer can read its buttons.
		if( !Moga.hasMoga && !Equals( controlTypes[_num], -1 ) )
			controlTypes[_num].gameObject.SetActive( true );

		controls = controlTypes[_num];
	}

    public virtual void SetMultSpeed()
    {
        // Upgrade level 4 lowers the thresholds, e.g. level 2 gives gold 47 - 5 = 42 and silver
        // 31.5. A marker sits at -(speed * 5 + 30) degrees, so gold is at -240, read back as 120.
        // The needle at speed v sits at -5v, so it passes a marker only 6 units above that
        // marker's speed, e.g. 37.5 for silver.
        goldSpeed = 47 - (2.5f*PlayerData.curUpgrade[4]);
        silverSpeed = goldSpeed * 0.75f;

        float goldRot = -(goldSpeed * needleSpeed + multSpeed);
        gold.localEulerAngles = new Vector3(gold.localEulerAngles.x, gold.localEulerAngles.y, goldRot);
        float silverRot = -(silverSpeed * needleSpeed + multSpeed);
        silver.localEulerAngles = new Vector3(silver.localEulerAngles.x, silver.localEulerAngles.y, silverRot);
    }
	
	public virtual void StartPlayer()
	{
	  	butPause.gameObject.SetActive( true );
	  	butPause.SetPos();
		isReset = false;
		dead = false; 
		rb.constraints = RigidbodyConstraints.None;
		rb.useGravity = true;
		map.car1.ResetCar();
		map.car2.ResetCar();
	}

	public virtual void Brake( )
	{
	  	carControl.down = true;
	}
	
    public virtual void ResetPlayer()
    {
    	lastMult = 1;
		nitro1.SetActive ( false );
		nitro2.SetActive ( false );
		if( PlayerData.controlType != -1 )
			SetControlType( PlayerData.controlType );
		carControl.steerInput = 0;
		if( controls != null )
			controls.ResetPress();

		glassSmash.gameObject.SetActive ( false );
		timesup.gameObject.SetActive ( false );
	  	butPause.gameObject.SetActive ( false );

        Score.ResetScore();

		needle.localEulerAngles = new Vector3(needle.localEulerAngles.x,needle.localEulerAngles.y, 359f);
		
        isReset = true;

		glass.SetActive( false );
		dead = false;
        curWP = 0;

        tf.position = Map.wayPoints[0].position;
        tf.position = new Vector3( tf.position.x, 17.93642f, tf.position.z );
        tf.localRotation = Map.wayPoints[0].localRotation;

        rb.velocity = Vector3.zero;
		
		lightsRear.SetActive(false);
		
		multiplier = 1;

		// Pins the car at the start until StartPlayer clears these constraints.
		rb.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;

		enabled = true;
    }

    public virtual void CheckWayPoint()
    {
        wp = Map.wayPoints[curWP];
        // The waypoint is flattened to the car's own height, so only horizontal distance counts.
        // Within 50 units the car moves on to the next waypoint, adds a distance point, and wraps
        // to 0 after the last.
        RelativeWaypointPosition = transform.InverseTransformPoint( new Vector3( wp.position.x, transform.position.y, wp.position.z ) );

        if( RelativeWaypointPosition.magnitude < 50 )
        {
            curWP++;
		    Score.dist++;
			hud.SetDist( Score.dist );
            if ( curWP >= Map.wayPoints.Length )
                curWP = 0;
        }

		map.ClearCoins();

		if(curWP == 0)
			map.ResetLoop();

		// Coins are extended in chunks of 15 waypoints. For example, with lastWP 30, reaching
		// waypoint 15 raises lastWP to 45 and places more coins. This is skipped while the map is
		// looping.
		if(curWP >= map.lastWP-15 && !map.looping)
		{
			map.lastWP += 15;
			map.UpdateCoins();
		}
    }
	
	public virtual void FixedUpdate()
	{
		CheckOffRoad();
	}
  	
    public virtual void Update() 
    {
    	if ( !dead && !isReset )
    	{		
		    vel = tf.InverseTransformDirection (rb.velocity);

		    // Steering range shrinks with forward speed. At rest it is 30, at 20% of maxSpeed 0.55
		    // * 30 gives 16.5, and from about a third of maxSpeed the clamp holds it at 8.
		    turnSpeed = 1-((vel.z/(carControl.maxSpeed))*2.25f);
			carControl.steerMax = Mathf.Clamp(turnSpeed*30,8, 30);

			CheckWayPoint();

			if (!Moga.hasMoga)
			{
				if( Moga_Input.GetKey(KeyCode.UpArrow))
					carControl.up = true;
                if( Moga_Input.GetKey(KeyCode.DownArrow))
					carControl.down = true;

				if ( OS.platform == PLATFORM.IPHONE )
				{
					if ( Moga_Input.GetAxis ( "Accel" ) > 0 )
					    carControl.motorInput = Moga_Input.GetAxis("Accel") ;

					// A negative Accel value brakes with matching strength while moving forward,
					// and otherwise drives the motor in reverse.
					if ( Moga_Input.GetAxis ( "Accel" ) < 0 )
					{
					    if( vel.z > 0 )
					    {
						    carControl.down = true;
						    carControl.brakeInput = Moga_Input.GetAxis("Accel") * -1f;
					    }
					    else
					    {
						    carControl.motorInput = (Moga_Input.GetAxis("Accel")) ;
					    }
					}
					
					carControl.steerInput = Mathf.Clamp( Moga_Input.GetAxis ( "Horizontal" ) * 0.65f,-1f, 1f );
				}
				
				if ( OS.platform == PLATFORM.ANDROID && controlType == 0)
				{	
					if( controls.up.down ) carControl.up = true;
					if( controls.down.down ) carControl.down = true;
				  
				  	acceler = Moga_Input.acceleration;
				  	acceler = Vector3.Lerp(acceler, Moga_Input.acceleration, 150*Time.deltaTime);
				  	dir.x = acceler.x;
				  
				  	// Only x is ever set, so normalising clamps the tilt to ±1 and the steering to
				  	// ±1.525.
				  	if (dir.sqrMagnitude > 1)
					    dir.Normalize();
				
					carControl.steerInput = dir.x * 1.525f;
				}
					
				
				
				if( OS.platform == PLATFORM.ANDROID && controlType == 1 )
				{					
					if( controls.up.down ) carControl.up = true;
					if( controls.down.down ) carControl.down = true;
					
					carControl.steerInput = Mathf.Clamp(wheel.steerInput*1.5f, -1,1);
				}

				if( OS.platform == PLATFORM.ANDROID && controlType == 2 )
				{					
					if( controls.up.down ) carControl.up = true;
					if( controls.down.down ) carControl.down = true;
					
					// A held button eases steering toward full lock at rate 1.5, and releasing
					// both returns it to centre faster at rate 5.
					if( controls.left.down )
					{
						carControl.left = true;
						carControl.steerInput =  Mathf.Lerp(carControl.steerInput, -1f, 1.5f*Time.deltaTime);
					}	
					else if( controls.right.down )
					{
						carControl.right = true;
						carControl.steerInput = Mathf.Lerp(carControl.steerInput, 1f, 1.5f*Time.deltaTime);
					}
					else
                        carControl.steerInput =  Mathf.Lerp(carControl.steerInput, 0f, 5f*Time.deltaTime);
				}
			}

			// The pad's stick steers at half strength.
			if (Moga.hasMoga)
			{
			  	carControl.steerInput = Mathf.Clamp( Moga_Input.GetAxis ( "MogaHorizontal" ) * 0.5f,-1f, 1f );
				
				if( Moga_Input.GetKey ( Moga.xButtonKeyCode ) || Moga_Input.GetKey ( Moga.r1ButtonKeyCode ) || Moga_Input.GetKey ( Moga.r2ButtonKeyCode ) ) 
					carControl.up = true;

				if( Moga_Input.GetKey ( Moga.aButtonKeyCode ) || Moga_Input.GetKey ( Moga.l1ButtonKeyCode ) || Moga_Input.GetKey ( Moga.l2ButtonKeyCode ) )
					carControl.down = true;
			}						

			float needleRot = -vel.z*needleSpeed;
			needle.localEulerAngles = new Vector3(needle.localEulerAngles.x, needle.localEulerAngles.y, needleRot);

			// Reversing or standing still parks the needle at 359, above both markers, so
			// multiplier 1 applies.
			if( !(vel.z > 0.01f) )
			{
				needle.localEulerAngles = new Vector3(needle.localEulerAngles.x, needle.localEulerAngles.y, 359f);
			}
		    	
			// Needle angles fall as speed rises, so an angle at or below a marker means the car is
			// over that speed. The multiplier != checks make each tier change update the HUD and
			// nitro effects once. The nitro1 sound plays only when climbing from tier 1, and
			// nitro2 plays on every entry to tier 3.
			if( !PowerUp.multOn )
			{
				if( needle.localEulerAngles.z > silver.localEulerAngles.z  && multiplier != 1 )
				{
					multiplier = 1;
					
					hud.ChangeMult( multiplier );
					nitro1.SetActive ( false );
					nitro2.SetActive ( false );
					lastMult = multiplier;
				}
								
				if( needle.localEulerAngles.z <= silver.localEulerAngles.z  && needle.localEulerAngles.z > gold.localEulerAngles.z && multiplier != 2 )
				{
					multiplier = 2;
					
					if( lastMult < multiplier )
						Audio.sfx.nitro1.Play();

					nitro1.SetActive ( true );
					nitro2.SetActive ( false );
					hud.ChangeMult( multiplier );
					lastMult = multiplier;
				}
								
				if( needle.localEulerAngles.z <= gold.localEulerAngles.z && multiplier != 3 )
				{
					multiplier = 3;

					Audio.sfx.nitro2.Play();

					nitro2.SetActive ( true );
					nitro1.SetActive ( false );
					hud.ChangeMult( multiplier );
					lastMult = multiplier;
				}
			}
			else if( PowerUp.multOn && multiplier != 4 )
			{
				multiplier = 4;
				nitro2.SetActive ( true );
				hud.ChangeMult( multiplier );
			}			
			
			if( carControl.brakeInput > 0 )
			{
				lightsRear.SetActive ( true );
			}
			else
			{
				lightsRear.SetActive ( false );
			}
    	}
    	else if( dead )
    	{
		    vel = tf.InverseTransformDirection (rb.velocity);
			
			carControl.motorInput = 0;
			carControl.brakeInput = 1f;
    	}

		// While parked after a reset, any accelerate input starts the run. With a pad, only X, R1
		// or R2 count.
		if( isReset && controls != null )
		{
			if( Moga.hasMoga )
			{
				if( Moga_Input.GetKey ( Moga.xButtonKeyCode ) || Moga_Input.GetKey ( Moga.r1ButtonKeyCode ) || Moga_Input.GetKey ( Moga.r2ButtonKeyCode ) )
                    Director.dir.StartGamePlay();
			}
			else
			{
				if( Moga_Input.GetAxis ( "Accel" ) > 0 || controls.up.down || Moga_Input.GetKey(KeyCode.UpArrow) )
                    Director.dir.StartGamePlay();
			}
		}
	}
	
	public virtual void CheckOffRoad()
	{
		if( CarSound.isOffRoad )
		{
			// Damage is applied once per physics step, so its rate follows the fixed timestep.
			// Snow particles move at 0.75 of forward speed.
			if(!dead)
				hud.SetDamage(0.005f);

			if(!snowLeft.isPlaying)
			{
				snowLeft.Play();
				snowRight.Play();
			}

			snowLeft.startSpeed = vel.z*0.75f;
			snowRight.startSpeed = vel.z*0.75f;
		}
		else
		{
			snowLeft.Stop();
			snowRight.Stop();
		}

		// Below y = -1 the car counts as fallen: Die starts once and the car is moved back to the
		// first waypoint.
		if( tf.position.y < -1f )
		{
			if(!dead)
				StartCoroutine( Die() );

			tf.position = Map.wayPoints[0].position;
			tf.localRotation = Map.wayPoints[0].localRotation;
		}
	}
	
    public virtual void TimeDie()
    {
		StartCoroutine( Die() );
	}

    public virtual IEnumerator Die()
    {
		// dead is set before the first yield, so repeated calls during the wait do nothing.
		if(!dead)
		{
	        nitro1.SetActive ( false );
		    nitro2.SetActive ( false );

		    butPause.gameObject.SetActive( false );
		  
			Director.inGame = false;

			wheel.enabled = false;

			Director.dir.pup.ResetPUP();

			hud.StopTimer();

			dead = true;
			
			Menus.hud.Hide();

			// A crash shows broken glass, shakes the camera and plays crash[0] or crash[1] (Range
			// excludes 2), then waits 1.6 s. A time-out plays the timesup tween for 2.6 s instead.
			if(!hud.timesup)
			{
				glass.SetActive(true);
				glassSmash.gameObject.SetActive ( true );
				glassSmash.Play();
				
				CameraShake.Shake(0.0025f,0.35f);

				crash[UnityEngine.Random.Range(0,2)].Play();

				yield return new WaitForSeconds( 1.6f );
			}
			else
			{
				timesup.gameObject.SetActive ( true );
				timesup.ResetToBeginning();
				timesup.PlayForward();
				yield return new WaitForSeconds( 2.6f );
				timesup.gameObject.SetActive ( false );
			}
				
	        PlayerData.SetCoins( PlayerData.coinTotal + Score.coins );
	        StartCoroutine( Menus.gameOver.Open() );
		}
    }
}
