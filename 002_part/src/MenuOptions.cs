/*
 * Options screen. It swaps a controls sub-panel in place of the options panel and mutes or unmutes
 * all audio through AudioListener. Back hides it and re-enables the title menu that
 * MenuTitle.OpenOptions disabled.
 */
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MenuOptions: Menu {
	public GameObject options;
	public GameObject controls;
	
	public override void Awake () {
	}
		
	public override IEnumerator  Open () {

		Show();
		ResetButtons();

		return UnityRuntimeServices.EmptyEnumerator;
	}

	public virtual void  Back () {
		Hide();
		Menus.title.Enable();
	}

	public virtual void  OpenControls () {
		Menus.controls.Show();
		options.SetActive(false);
	}

	public virtual void  CloseControls () {
		Menus.controls.Hide();
		options.SetActive(true);
	}

	public virtual void  MuteSound () {
		// Any volume other than exactly 0 counts as sound on. Muting sets volume 0 and pauses, and
		// unmuting restores volume 1.
		if (AudioListener.volume == 0) {
			AudioListener.pause = false;
			AudioListener.volume = 1;
		} else {
			AudioListener.volume = 0;
			AudioListener.pause = true;
		}
	}
}
