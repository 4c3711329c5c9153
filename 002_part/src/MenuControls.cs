/*
 * Control-scheme picker. It applies the choice to the player and stores it, then returns to the
 * options panel if options is open, or otherwise restarts the run.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class MenuControls: Menu {
	public GameObject menu;

	public UILabel txt_total;
	public UILabel txt_dist;
	public UILabel txt_timer;
	public UILabel txt_coins;

	public TweenPosition tweenStats;
	public TweenPosition tweenScore;
	public TweenAlpha tweenBlack;

	public override void Awake () {
	}

	public override IEnumerator  Open () {
		Show();

		return UnityRuntimeServices.EmptyEnumerator;
	}

	public virtual void  SetControlType (int _num) {
		// _num is one-based, so button 1 selects control type 0.
		Director.dir.player.SetControlType(_num-1);
		PlayerData.SetControls(_num-1);

		if(Menus.options.isOpen) {
			Hide();
			menu.SetActive(true);
		} else {
			Director.dir.Retry();
			Hide();
		}
	}
}
