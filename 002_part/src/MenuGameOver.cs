/*
 * Game-over screen. Open instantiates resource prefabs, fills in the score labels, then plays a
 * fade and two slide-in tweens before revealing the button menu. SetScore also writes the total
 * and achievement ids into PlayerPrefs keys, instantiating a resource prefab after each write.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class MenuGameOver: Menu {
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

	public override IEnumerator Open () {
		
		Instantiate(Resources.Load("loadads"));
		menu.SetActive(false);
		SetScore();
		Show();

		tweenBlack.ResetToBeginning();
		tweenStats.ResetToBeginning();
		tweenScore.ResetToBeginning();
		tweenBlack.PlayForward();

		// Stats and score start sliding 0.3 s into the fade, and the buttons appear 0.325 s later,
		// about 0.625 s in all.
		yield return new UnityEngine.WaitForSeconds(0.3f);


		tweenStats.PlayForward();
		tweenScore.PlayForward();

		yield return new UnityEngine.WaitForSeconds(0.325f);

		ShowMenu();

	}

	public virtual void ShowMenu () {
		menu.SetActive(true);
		ResetButtons();
	}
	public virtual void  OpenUpgrades () {

		Destroy(GameObject.Find("housead"));
		Menus.gameOver.Disable();
		StartCoroutine (Menus.upgrades.Open());
	}

	public virtual void  SetScore () {
		// Distance and coins each count 10 points: dist 120 and coins 30 give 1200 + 300 = 1500.
		int _total = Score.dist*10 + Score.coins*10;

		txt_dist.text = Score.dist * 10 + string.Empty;
		txt_coins.text = Score.coins * 10 + string.Empty;
		txt_total.text = _total.ToString();
		print("show houseads");
		Instantiate(Resources.Load("housead"));

		PlayerPrefs.SetInt("tempscore", _total);
		Instantiate(Resources.Load("savescore"));

		
		// The first id is written on every game over. The others follow for each distance
		// threshold reached, so dist 1200 gives ids 1 to 3, each written just before its own
		// savearch instance.
		PlayerPrefs.SetString("temparch", "ACHIEVEMENT_ID_1");
		Instantiate(Resources.Load("savearch"));

		if (Score.dist >= 100) {
			PlayerPrefs.SetString("temparch", "ACHIEVEMENT_ID_2");
			Instantiate(Resources.Load("savearch"));
		}
		if (Score.dist >= 1000) {
			PlayerPrefs.SetString("temparch", "ACHIEVEMENT_ID_3");
			Instantiate(Resources.Load("savearch"));
		}
		if (Score.dist >= 5000) {
			PlayerPrefs.SetString("temparch", "ACHIEVEMENT_ID_4");
			Instantiate(Resources.Load("savearch"));
		}
		if (Score.dist >= 25000) {
			PlayerPrefs.SetString("temparch", "ACHIEVEMENT_ID_5");
			Instantiate(Resources.Load("savearch"));
		}
		if (Score.dist >= 100000) {
			PlayerPrefs.SetString("temparch", "ACHIEVEMENT_ID_6");
			Instantiate(Resources.Load("savearch"));
		}
		// The high score changes only when strictly beaten.
		if (_total > PlayerData.highScore)
				PlayerData.SetHighScore(_total);
	}

}
