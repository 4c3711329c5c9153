/*
 * Upgrade shop. Open shows the coin total and refreshes upgrade bars 1 to 4, and Back re-enables
 * both the game-over and title menus, since either can open it. A one-time like reward adds 1000
 * coins, records the liked flag and hides its button. Start hides that button if the flag is
 * already set.
 */
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MenuUpgrades: Menu {
	public UpgradeBar[] upgradeBars;
	public UILabel txt_coins;
	public GameObject likeButton;
	public GameObject buybutton;

	public override void Awake () {
	}

	public virtual void Start () {
		if (PlayerData.GetLiked() != 0)
						likeButton.SetActive(false);
	}

	public override IEnumerator  Open () {
		Show();
		UpdateCoins();
		GetUpgrades();
		ResetButtons();

		return UnityRuntimeServices.EmptyEnumerator;
	}

	public virtual void  UpdateCoins () {
		txt_coins.text = PlayerData.coinTotal.ToString();
	}

	public virtual void  GetUpgrades () {

		upgradeBars[1].GetUpgrade();
		upgradeBars[2].GetUpgrade();
		upgradeBars[3].GetUpgrade();
		upgradeBars[4].GetUpgrade();

	}

	public virtual void  Back () {
		Hide();
		Menus.gameOver.Enable();
		Menus.title.Enable();
	}

	public virtual void buycoins () {
		Debug.Log("buy coins");
		// Leaves for the scene named iap.
		Application.LoadLevel("iap");
	}

	public virtual void OpenLinkFB () {
			// Pays only while the liked flag is not 1, whereas Start hides the button for any
			// nonzero flag.
			if (PlayerData.GetLiked() != 1) {
				PlayerData.SetCoins(PlayerData.coinTotal + 1000);
					UpdateCoins();
					Application.OpenURL("https://www.facebook.com/ExampleStudio");
					PlayerData.SetLiked();
					likeButton.SetActive(false);
			}
	}
}
