/*
 * Turns a collider into a screen-space button: SetPos converts its bounds into a pixel rectangle,
 * and Update tests the mouse against that rectangle. Entering raises OnOver, leaving raises OnOut,
 * and a release inside calls OnPressed, which sends the configured message to funcObject. Each
 * state change is passed on to a ButtonTrans if the object has one, and this button's controlID is
 * written into the MenuController's current button number. MobilePress offers a touch-driven path
 * over the same rectangle.
 */
using System;
using System.Collections;
using UnityEngine; 


[Serializable]
public class Button : MonoBehaviour
{
	public bool manualSet;
	public Camera cameraGUI;
	public GameObject funcObject;
	public string func;
	public int param = 0;
	public bool hide;
	public bool disable;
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
	int i;
	Touch touch;
	ButtonTrans buttonTrans;
	bool hasTrans;
	Vector2 lastMouse;
	[NonSerialized]
	public float alpha = 1;
	[NonSerialized]
	public bool hasFocus;
	
	public virtual void Awake () {
		// The GUI camera is always looked up by name here, replacing any camera assigned in the
		// inspector.
		cameraGUI = GameObject.Find("CameraNGUI").camera;
		tf = transform;
		
		if(gameObject.GetComponent(typeof(ButtonTrans))){
			buttonTrans = (ButtonTrans)gameObject.GetComponent(typeof(ButtonTrans));
			hasTrans = true;
		}
	}
	
	public virtual IEnumerator Start () {
		if(!manualSet){
			// Until SetPos runs, x1 to y2 are all zero, so no pointer position can lie strictly
			// inside the rectangle.
			yield return new WaitForSeconds(0.5f);
			SetPos();
		}
	}
	
	public virtual void Update () {
		if(cameraGUI.enabled && !disable){
			// The nested tests use strict comparisons, so points exactly on an edge count as
			// outside.
			if(Input.mousePosition.x > x1)
			if(Input.mousePosition.x < x2)
			if(Input.mousePosition.y > y1)
			if(Input.mousePosition.y < y2){
				// Over fires only when the mouse moved since last frame, so a still cursor does
				// not call OnOver again.
				if(Input.mousePosition != (Vector3)lastMouse){ over = true; OnOver(); }
				if(Input.GetMouseButtonDown(0) && !down) down = true;
				// OnPressed fires on any release inside the rectangle, and down is not checked
				// here.
				if(Input.GetMouseButtonUp(0)){ OnPressed(); down = false; }
			} else {
				if(over) OnOut();
			}
			
			//UNITY REMOTE MOUSEUP fAILSAFE
			if(OS.platform == PLATFORM.ANDROID && over && Input.touchCount == 0){
				over = false;
				OnOut();
			}
			
			lastMouse = Input.mousePosition;
		}
	}
	
	public virtual void Disable () {
		disable = true;
	}
	
	public virtual void Enable () {
		disable = false;
	}
	
	public virtual void Focus () {
		if(butController){
			// OnOver runs after UnFocusAll, so this button ends with hasFocus set.
			butController.curButNum = (uint)controlID;
			butController.UnFocusAll();
		}
		OnOver();
	}
	
	public virtual void UnFocus () {
		over = false;
		hasFocus = false;
		if(hasTrans) buttonTrans.UnFocus();
	}
	
	public virtual void OnOver () {
		hasFocus = true;
		if(hasTrans) buttonTrans.OnOver();
		if(butController) butController.curButNum = (uint)controlID;
	}
	
	public virtual void OnOut () {
		over = false;
		hasFocus = false;
		if(hasTrans) buttonTrans.OnOut();
	}
	
	public virtual void OnPressed () {
		if(butController) butController.curButNum = (uint)controlID;
		if(hasTrans) buttonTrans.OnPressed();
		
		// A param of 0 means no argument is sent, so 0 itself can never reach the target method.
		if(param != 0){
			if(funcObject) funcObject.SendMessage(func, param);
		} else {
			if(funcObject) funcObject.SendMessage(func);
		}
	}
	
	//this is used by MenuController.cs, It's basically the same as the update function but was used for the Android buton fix, which meant the button had to be pressed only for this button object
	public virtual void MobilePress () {
		if(Input.mousePosition.x > x1)
		if(Input.mousePosition.x < x2)
		if(Input.mousePosition.y > y1)
		if(Input.mousePosition.y < y2){
			// The first touch sets down and raises OnOver, and a touch in its Ended phase then
			// fires OnPressed.
			for(i = 1; i <= Input.touchCount; ++i) {
				touch = Input.touches[i - 1];
				if(!down){ 
					down = true; 
					OnOver();
				}
				if(touch.phase == TouchPhase.Ended)
					if(down) OnPressed();
			}
			
			if(Input.touchCount == 0) down = false;
			// OnOut ends every call made while the pointer is inside, so rollover state does not
			// carry over between calls.
			OnOut();
		}
	}
	
	public virtual void SetPos () {
		// Viewport x (0 to 1) times screen width gives pixels: a min x of 0.25 on an 800-pixel
		// screen sets x1 to 200.
		x1 = cameraGUI.WorldToViewportPoint(collider.bounds.min).x * Screen.width;
		x2 = cameraGUI.WorldToViewportPoint(collider.bounds.max).x * Screen.width;
		y1 = cameraGUI.WorldToViewportPoint(collider.bounds.min).y * Screen.height;
		y2 = cameraGUI.WorldToViewportPoint(collider.bounds.max).y * Screen.height;
		// The collider is disabled only after its bounds are read, so the rectangle survives
		// hiding.
		if(hide) collider.enabled = false;
	}
}
