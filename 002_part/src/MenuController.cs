/*
 * Moves focus through a list of buttons from gamepad or keyboard input and presses the focused
 * one. Start and CreateButtons give each button this controller and its index. Update wraps focus
 * up and down, sends the configured method names by SendMessage for left, right and back, and
 * presses curBut on confirm. FocusOn sets curBut.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MenuController: MonoBehaviour {
	public Button[] buttons;
	public Transform hl;
	public GameObject moveLeftTarget;
	public string moveLeftFunc;
	public GameObject moveRightTarget;
	public string moveRightFunc;
	public GameObject bButtonTarget;
	public string bButtonFunc;
	public Button curBut;
	public uint curButNum;
	private Moga_Input Input;

	public virtual void  Start () {
		int i;
		for(i = 0; i < buttons.Length; i++) {
			buttons[i].butController = this;
			buttons[i].controlID = i;
		}
	}

	public virtual void  CreateButtons (object _num) {
		int i;
		Button[] _temp = buttons;
		// The new length must not exceed the old one, since each slot copies from the old array at
		// the same index.
		buttons = new Button[RuntimeServices.UnboxInt32(_num)];
		
		for(i = 0; i < buttons.Length; i++) {
			buttons[i] = _temp[i];
			buttons[i].butController = this;
			buttons[i].controlID = i;
		}
	}

	public virtual void  UnFocusAll () {
		int i;
		for(i = 0; i < buttons.Length; i++) {
			buttons[i].UnFocus();
		}
	}

	public virtual void  SetPos () {
		int i;
		for(i = 0; i < buttons.Length; i++) {
			buttons[i].SetPos();
		}
	}

	public virtual void  Update () {
		if (Moga_Input.GetKeyDown(Moga.upButtonKeyCode) || Moga.GetLSUp()) {
			// curButNum is unsigned, so 0 minus 1 becomes uint.MaxValue. That casts to int -1, so
			// the check below wraps focus to the last button.
			curButNum = (uint)(curButNum - 1L);
			if ((int)(curButNum) < 0)
				curButNum = (uint)(buttons.Length - 1);
			UnFocusAll();
			FocusOn(curButNum);
		}

		if (Moga_Input.GetKeyDown(Moga.downButtonKeyCode) || Moga.GetLSDown()) {
			curButNum = (uint)(curButNum + 1L);
			if ((int)(curButNum) >= buttons.Length)
					curButNum = 0;
			UnFocusAll();
			FocusOn(curButNum);
		}

		if (Moga_Input.GetKeyDown(Moga.leftButtonKeyCode) || Moga.GetLSLeft()) {
			// An empty method name turns that direction off.
			if (!String.IsNullOrEmpty(moveLeftFunc)) {
				UnFocusAll();
				moveLeftTarget.SendMessage(moveLeftFunc);
			}
		}

		if (Moga_Input.GetKeyDown(Moga.rightButtonKeyCode) || Moga.GetLSRight()) {
			if (!String.IsNullOrEmpty(moveRightFunc)) {
				UnFocusAll();
				moveRightTarget.SendMessage(moveRightFunc);
			}
		}

		if (Moga_Input.GetKeyDown(KeyCode.Return) || Moga_Input.GetKeyDown(KeyCode.Space) || Moga_Input.GetKeyDown(Moga.aButtonKeyCode))
				curBut.OnPressed();

		if (Moga_Input.GetKeyDown(KeyCode.Escape) || Moga_Input.GetKeyDown(Moga.bButtonKeyCode)) {
			if (!String.IsNullOrEmpty(bButtonFunc))
					bButtonTarget.SendMessage(bButtonFunc);
		}

	}

	public virtual void  Disable () {
		UnFocusAll();
		enabled = false;
	}

	public virtual void  Enable () {
		enabled = true;
	}

	/// <summary>
	/// Toggles between two buttons: from button 0 it focuses 1, and from anything else it focuses
	/// 0.
	/// </summary>
	public virtual void  FocusOn () {
		if (curButNum == 0)
				FocusOn(1);
		else
			FocusOn(0);
	}

	public virtual void  FocusOn (uint _but) {
		curBut = buttons[(int)(_but)];
		curButNum = _but;
		curBut.Focus();
		// The highlight is optional. When assigned, it is shown and moved onto the focused button.
		if (hl) {
			hl.gameObject.SetActive(true);
			hl.position = curBut.transform.position;
		}

	}

}
