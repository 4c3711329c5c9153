/*
 * Loads scene index 0 when this NGUI button is pressed.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button")]
public class backbut : UIButtonColor
{
	void OnPress (bool isPressed)
	{
		// Release events are ignored.
		if (isPressed)
		
		Application.LoadLevel (0);
	}
}
