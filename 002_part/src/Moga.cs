/*
 * Wraps a Moga gamepad on top of the Moga_Input layer. Start finds the controller manager, copies
 * its player-one button and axis names into static fields, and polls the connection once per
 * second. The static GetLS methods turn the analogue stick into one-shot directional presses,
 * which LateUpdate clears each frame. Losing a connected pad pauses the game and shows an
 * unplugged notice until a touch, Escape or the A button dismisses it.
 */
using UnityEngine;

public class Moga : MonoBehaviour
{
	public static Moga_Input Input;
	public static bool hasMoga = false;
	public static bool unplugged = false;
	public static GameObject mogaUnplugged;
	
	public static KeyCode aButtonKeyCode;
	public static KeyCode bButtonKeyCode;
	public static KeyCode xButtonKeyCode;
	public static KeyCode yButtonKeyCode;
	public static KeyCode l1ButtonKeyCode;
	public static KeyCode r1ButtonKeyCode;
	public static KeyCode selectButtonKeyCode;
	public static KeyCode startButtonKeyCode;
	public static KeyCode l3ButtonKeyCode;
	public static KeyCode r3ButtonKeyCode;
	public static KeyCode l2ButtonKeyCode;
	public static KeyCode r2ButtonKeyCode;
	// named input buttons
	public static KeyCode upButtonKeyCode;
	public static KeyCode downButtonKeyCode;
	public static KeyCode leftButtonKeyCode;
	public static KeyCode rightButtonKeyCode;
	// named input axes
	public static string controllerHorizontal;
	public static string controllerVertical;
	public static string controllerLookHorizontal;
	public static string controllerLookVertical;
	public static string controllerL2;
	public static string controllerR2;

	private Moga_ControllerManager mogaControllerManager;
	private GameObject mogaControllerObject;

	/// <summary>
	/// The ls flags hold a stick press for the rest of the current frame. movedHor and movedVert
	/// block repeats until that axis returns to exactly zero.
	/// </summary>
	private static bool lsDown = false;
	private static bool lsUp = false;
	private static bool lsLeft = false;
	private static bool lsRight = false;
	private static bool movedHor = false;
	private static bool movedVert = false;
	
	public virtual void Start()
	{ 
		// GameObject.Find skips inactive objects, so the notice must be active in the scene here.
		// It is then hidden until a disconnect.
		mogaUnplugged = GameObject.Find("MogaUnplugged");
		mogaUnplugged.gameObject.SetActive ( false );

		Input = gameObject.GetComponent ( typeof( Moga_Input ) ) as Moga_Input;
		Moga_Input.RegisterMogaController();
		
		mogaControllerObject = GameObject.Find("MogaControllerManager");
		// Without the manager object or its component, no mappings are copied and CheckConnect is
		// never scheduled, so hasMoga stays false.
		if( mogaControllerObject != null ) 
		{
			mogaControllerManager = mogaControllerObject.GetComponent ( typeof( Moga_ControllerManager ) ) as Moga_ControllerManager;
			if (mogaControllerManager != null) 
			{
				controllerHorizontal = mogaControllerManager.p1AxisHorizontal;
				controllerVertical = mogaControllerManager.p1AxisVertical;
				controllerLookHorizontal = mogaControllerManager.p1AxisLookHorizontal;
				controllerLookVertical = mogaControllerManager.p1AxisLookVertical;
				controllerL2 = mogaControllerManager.p1AxisL2;
				controllerR2 = mogaControllerManager.p1AxisR2;
				aButtonKeyCode = mogaControllerManager.p1ButtonA;
				bButtonKeyCode = mogaControllerManager.p1ButtonB;
				xButtonKeyCode = mogaControllerManager.p1ButtonX;
				yButtonKeyCode = mogaControllerManager.p1ButtonY;
				l1ButtonKeyCode = mogaControllerManager.p1ButtonL1;
				r1ButtonKeyCode = mogaControllerManager.p1ButtonR1;
				upButtonKeyCode = mogaControllerManager.p1ButtonDPadUp;
				downButtonKeyCode = mogaControllerManager.p1ButtonDPadDown;
				leftButtonKeyCode = mogaControllerManager.p1ButtonDPadLeft;
				rightButtonKeyCode = mogaControllerManager.p1ButtonDPadRight;
				selectButtonKeyCode = mogaControllerManager.p1ButtonSelect;
				startButtonKeyCode = mogaControllerManager.p1ButtonStart;
				l3ButtonKeyCode = mogaControllerManager.p1ButtonL3;
				r3ButtonKeyCode = mogaControllerManager.p1ButtonR3;
				l2ButtonKeyCode = mogaControllerManager.p1ButtonL2;
				r2ButtonKeyCode = mogaControllerManager.p1ButtonR2;
				InvokeRepeating("CheckConnect", 0.12f, 1f);
			}
		}
	}
	/// <summary>
	/// Fires once per push. A full deflection (axis &gt;= 1) sets lsDown and movedVert, so later
	/// calls this frame return true. Next frame returns false until the axis is centred again. A
	/// held D-pad down suppresses it, and because up shares movedVert, a down push also blocks up.
	/// </summary>
	public static bool GetLSDown()
	{
		if( Moga_Input.GetAxis("Vertical") >= 1 && !movedVert && !Moga_Input.GetKey(downButtonKeyCode) )
		{
			movedVert = true;
			lsDown = true;
		}
		return lsDown;
	}

	public static bool GetLSUp()
	{
		if( Moga_Input.GetAxis("Vertical") <= -1 && !movedVert && !Moga_Input.GetKey(upButtonKeyCode) )
		{
			movedVert = true;
			lsUp = true;
		}
		return lsUp;
	}

	public static bool GetLSLeft()
	{
		if( Moga_Input.GetAxis("Horizontal") <= -1 && !movedHor && !Moga_Input.GetKey(leftButtonKeyCode) )
		{
			movedHor = true;
			lsLeft = true;
		}
		
		return lsLeft;
	}

	public static bool GetLSRight()
	{
		if( Moga_Input.GetAxis("Horizontal") >= 1 && !movedHor && !Moga_Input.GetKey(rightButtonKeyCode) )
		{
			movedHor = true;
			lsRight = true;
		}
		
		return lsRight;
	}

	public virtual void LateUpdate()
	{
		lsDown = false;
		lsUp = false;
		lsLeft = false;
		lsRight = false;

		// Only an exact zero re-arms the stick, so an axis resting slightly off centre keeps the
		// direction locked.
		if( Moga_Input.GetAxis("Vertical") == 0 )
		{
			movedVert = false;
		}

		if( Moga_Input.GetAxis("Horizontal") == 0 )
		{
			movedHor = false;
		}

		// LateUpdate still runs while timeScale is 0, so this dismissal check works during the
		// unplugged pause.
		if( unplugged )
		{
			if( Moga_Input.touchCount > 0 || Moga_Input.GetKeyDown( KeyCode.Escape ) || Moga_Input.GetKeyDown( aButtonKeyCode ) )
				UnplugDismiss();
		}
	}

	public virtual void CheckConnect()
	{
		// Runs only on Android. hasMoga latches true once the pad is seen, and the unplugged flag
		// makes a later disconnect call Unplugged just once.
		if(OS.platform == PLATFORM.ANDROID)
		  {
		 	if( mogaControllerManager.isControllerConnected() )
		  		hasMoga = true;
		
		 	if( !mogaControllerManager.isControllerConnected() && hasMoga && unplugged == false)
		  		Unplugged();
		  }
	}	

	public static void Unplugged()
	{
		// Freezes scaled time to pause play. UnplugDismiss sets timeScale back to 1.
		Time.timeScale = 0;
		mogaUnplugged.SetActive(true);
		unplugged = true;
		hasMoga = false;
	}

	public static void UnplugDismiss()
	{
		Time.timeScale = 1;
		mogaUnplugged.SetActive ( false );
		unplugged = false;
	}
}
