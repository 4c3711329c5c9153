/*
 * Pause menu. Opening it freezes the game by setting Time.timeScale to 0, and each exit (resume,
 * retry or back to title) sets it back to 1 before acting.
 */
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MenuPause: Menu {
	public Button butPause;
	public GameObject options;
	public GameObject controls;

	public override IEnumerator  Open () {


		Show();
		ResetButtons();
		PauseGame();

		return UnityRuntimeServices.EmptyEnumerator;
	}

	public virtual void  Resume () {
		Time.timeScale = 1;
		Hide();
	}

	public virtual void  BackToTitle () {
		Time.timeScale = 1;
		Director.dir.BackToTitle();
	}

	public virtual void  Retry () {
		Time.timeScale = 1;
		Director.dir.Retry();
	}

	public virtual void  PauseGame () {
		Time.timeScale = 0;
	}
}
