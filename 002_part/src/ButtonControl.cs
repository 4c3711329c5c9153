/*
 * Touch-only form of Button: once SetPos turns the collider bounds into a pixel rectangle, Update
 * sets down each frame to whether any current touch lies strictly inside it. It sends no messages
 * and raises no rollover hooks.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine; 


[Serializable]
public class ButtonControl : MonoBehaviour
{
	public bool manualSet;
	/// <summary>
	/// Awake does not look this camera up, so it must be assigned before SetPos reads it.
	/// </summary>
	public Camera cameraGUI;
	public GameObject funcObject;
	public string func;
	public int param = 0;
	public bool hide;
	public bool disableMouse;
	[NonSerialized]
	public MenuController butController;
	[NonSerialized]
	public int controlID = 0;
	public Transform tf;
	float x1;
	float x2;
	float y1;
	float y2;
	public bool down;
	bool over;
	int i = 0;
	Touch touch = new Touch();
	ButtonTrans buttonTrans;
	bool hasTrans;
	Vector2 lastMouse;
	[NonSerialized]
	public float alpha = 1;
	[NonSerialized]
	public bool hasFocus;
	public ICallable funt;
	
	public virtual void Awake () {
		tf = transform;
		
		if(gameObject.GetComponent(typeof(ButtonTrans))){
			buttonTrans = (ButtonTrans)gameObject.GetComponent(typeof(ButtonTrans));
			hasTrans = true;
		}
	}
	
	public virtual IEnumerator Start () {
		if(!manualSet){
			// For the first 0.05 seconds the rectangle is all zeros, so down stays false.
			yield return new WaitForSeconds(0.05f);
			SetPos();
		}
	}
	
	public virtual void Update () {
		MobilePress();
	}
	
	public virtual void MobilePress () {
		// Clearing down first makes it reflect only this frame's touches, never a latched earlier
		// press.
		down = false;
		for(i = 1; i <= Input.touchCount; ++i) {
			touch = Input.touches[i - 1];
			if(touch.position.x > x1)
			if(touch.position.x < x2)
			if(touch.position.y > y1)
			if(touch.position.y < y2)
				if(!down) down = true;
		}
	}
	
	public virtual void SetPos () {
		x1 = cameraGUI.WorldToViewportPoint(collider.bounds.min).x * Screen.width;
		x2 = cameraGUI.WorldToViewportPoint(collider.bounds.max).x * Screen.width;
		y1 = cameraGUI.WorldToViewportPoint(collider.bounds.min).y * Screen.height;
		y2 = cameraGUI.WorldToViewportPoint(collider.bounds.max).y * Screen.height;
		if(hide) collider.enabled = false;
	}
}
