// Stand-in of the Moga controller SDK (a device): input passes through to UnityEngine.Input, and the
// connection is a flag that the host sets.
using UnityEngine;

public class Moga_Input : MonoBehaviour
{
	public static bool GetKey(KeyCode key) { return Input.GetKey(key); }
	public static bool GetKeyDown(KeyCode key) { return Input.GetKeyDown(key); }
	public static float GetAxis(string name) { return Input.GetAxis(name); }
	public static int touchCount { get { return Input.touchCount; } }
	public static Vector3 acceleration { get { return Input.acceleration; } }
	public static void RegisterMogaController() { }
}

/// <summary>Player one's axis names, and each button (d-pad too) on its own joystick button code.</summary>
public class Moga_ControllerManager : MonoBehaviour
{
	public static bool connected;

	public string p1AxisHorizontal = "MogaHorizontal", p1AxisVertical = "MogaVertical";
	public string p1AxisLookHorizontal = "MogaLookHorizontal", p1AxisLookVertical = "MogaLookVertical";
	public string p1AxisL2 = "MogaL2", p1AxisR2 = "MogaR2";
	public KeyCode p1ButtonA = KeyCode.JoystickButton0, p1ButtonB = KeyCode.JoystickButton1;
	public KeyCode p1ButtonX = KeyCode.JoystickButton2, p1ButtonY = KeyCode.JoystickButton3;
	public KeyCode p1ButtonL1 = KeyCode.JoystickButton4, p1ButtonR1 = KeyCode.JoystickButton5;
	public KeyCode p1ButtonSelect = KeyCode.JoystickButton6, p1ButtonStart = KeyCode.JoystickButton7;
	public KeyCode p1ButtonL3 = KeyCode.JoystickButton8, p1ButtonR3 = KeyCode.JoystickButton9;
	public KeyCode p1ButtonL2 = KeyCode.JoystickButton10, p1ButtonR2 = KeyCode.JoystickButton11;
	public KeyCode p1ButtonDPadUp = KeyCode.JoystickButton12, p1ButtonDPadDown = KeyCode.JoystickButton13;
	public KeyCode p1ButtonDPadLeft = KeyCode.JoystickButton14, p1ButtonDPadRight = KeyCode.JoystickButton15;

	public bool isControllerConnected() { return connected; }
}
