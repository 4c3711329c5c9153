/*
 * Groups four directional touch buttons so their rectangles can be remeasured together and their
 * down flags cleared at once.
 */
using System;
using UnityEngine; 


[Serializable]
public class ControlType : MonoBehaviour
{
	public ButtonControl up;
	public ButtonControl down;
	public ButtonControl left;
	public ButtonControl right;
	
	
	public virtual void SetPos () {
		up.SetPos();
		down.SetPos();
		left.SetPos();
		right.SetPos();
	}
	
	public virtual void ResetPress () {
		up.down = false;
		down.down = false;
		left.down = false;
		right.down = false;
	}
	
}
