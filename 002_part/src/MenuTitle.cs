/*
 * Title screen. Open plays an intro of two tweens and music before showing the button menu. The
 * open methods disable the title before starting the options or upgrades coroutine, and Escape
 * quits the application.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class MenuTitle: Menu {
	public GameObject menu;
	public TweenPosition tweenFreeway;
	public TweenScale tweenFrenzy;


	public override void Awake () {
	}

	public virtual void Start () {
		ResetButtons();
	}

	// Update is called once per frame
	public virtual void  Update () {
		if (Input.GetKeyDown (KeyCode.Escape))
			Application.Quit();
	}

	public override IEnumerator  Open () {
		gameObject.SetActive(true);
		menu.SetActive(false);

		tweenFreeway.ResetToBeginning();
		tweenFrenzy.ResetToBeginning();
		tweenFrenzy.gameObject.SetActive(false);

		// The first tween runs 0.255 s. The second appears at 0.235 s, just before the first ends,
		// and the buttons show 0.55 s after that.
		tweenFreeway.duration = 0.255f;
		tweenFreeway.PlayForward();

		yield return new UnityEngine.WaitForSeconds(0.235f);
		tweenFrenzy.gameObject.SetActive(true);
		tweenFrenzy.PlayForward();
		// Music starts only if it is not already playing, so reopening the title does not restart
		// it.
		if (!Audio.sfx.music.isPlaying)	Audio.sfx.music.Play();
		yield return new UnityEngine.WaitForSeconds(0.55f);
	
		menu.SetActive(true);
	}

	public virtual void  OpenOptions () {
		Menus.title.Disable();
		StartCoroutine (Menus.options.Open());
	}

	public virtual void  OpenUpgrades () {
		Menus.title.Disable();
		StartCoroutine (Menus.upgrades.Open());
	}
}
