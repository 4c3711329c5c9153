/*
 * Runs the in-run HUD: a countdown timer ticked once a second, coin and distance labels, a coin
 * multiplier display and a damage bar. ResetHUD restores the starting values with the timer at 12
 * and hidden. StartHUD shows the timer and starts the one-second UpdateTime repeat. Running out of
 * time hands control to the player's TimeDie, and filling the damage bar hands it to Director.Die.
 * timer is static, so every HUD instance shares it.
 */
using UnityEngine;

[System.Serializable]
public class HUD: Menu {
	public AudioSource sfx_coin;
	public UILabel txt_timer;
	[System.NonSerialized]
	public static int timer = 0;
	public UILabel txt_dist;
	public UILabel txt_coins;
	public TweenAlpha multBurst;
	public int minutes = Mathf.FloorToInt(timer / 60);
	public int seconds;
	private string displayTime;
	public GameObject mult;
	public UISprite multSprite;
	public TweenScale multTweenScale;
	public TweenRotation multTweenRot;
	public Material coinMat;
	public Transform damageBar;
	private float origDamageY = 0;
	private Vector3 multScale = Vector3.zero;
	private int multNum = 1;
	public Button butPause;
	public bool timesup = false;

	public HUD () {
		seconds = Mathf.FloorToInt(timer - minutes * 60);
	}

	/// <summary>
	/// Caches the multiplier's scale and the damage bar's full height. SetDamage uses origDamageY
	/// as the cap.
	/// </summary>
	public override void Awake () {
		multScale = mult.transform.localScale;
		origDamageY = damageBar.localScale.y;
	}
	
	public virtual void  StopTimer () {
		CancelInvoke();
	}

	public virtual void  PauseGame () {
		StartCoroutine (Menus.pause.Open());

	}

	public virtual void  ResetHUD () {
		timesup = false;
		butPause.SetPos();
		txt_coins.text = 0 + string.Empty;
		txt_dist.text = 0 + "m";
		multNum = 1;
		ChangeMult(1);
		multTweenRot.ResetToBeginning();
		multTweenRot.enabled = false;
		multSprite.transform.localEulerAngles = Vector3.zero;
		Vector3 scale = damageBar.localScale;
		scale.y = 0;
		damageBar.localScale = scale;


		// SetTime shows 0:12 before the label is hidden. CancelInvoke stops any UpdateTime repeat
		// left over from a previous run.
		timer = 12;
		SetTime();
		txt_timer.gameObject.SetActive(false);
		CancelInvoke();

	}

	public virtual void  StartHUD () {
		txt_timer.gameObject.SetActive(true);
		InvokeRepeating("UpdateTime", 0, 1.0f);

	}

	/// <summary>
	/// The first tick comes at once (delay 0), so a start of 12 shows 11 immediately. After 0 is
	/// shown, the next tick makes timer -1 and ends the run instead of displaying it.
	/// </summary>
	public virtual void  UpdateTime () {
		timer--;
		if (timer >= 0) {
				SetTime();
		} else {
				timesup = true;
				Director.dir.player.TimeDie();
		}

	}

	public virtual void  SetDist (int _num) {
		if (_num >= 0) {
				txt_dist.text = _num + "m";
		}

	}

	/// <summary>
	/// Multiplier 4 starts the spin tween, and any other value stops it and un-rotates the sprite.
	/// The burst and scale tweens play only when the value rises above the current multNum. Values
	/// outside 1 to 4 change neither the sprite nor the coin texture offset.
	/// </summary>
	public virtual void  ChangeMult (int _num) {
		if (_num == 4) {
				multTweenRot.enabled = true;
				multTweenRot.PlayForward();
		} else {
				multTweenRot.ResetToBeginning();
				multTweenRot.enabled = false;
				multSprite.transform.localEulerAngles = Vector3.zero;
		}

		if (_num > multNum) {
			multBurst.ResetToBeginning();
			multBurst.PlayForward();
			multTweenScale.ResetToBeginning();
			multTweenScale.PlayForward();
		}


		if (_num == 1) {
				coinMat.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
				multNum = 1;
				multSprite.spriteName = "mult_1";
		} else if (_num == 2) {
				coinMat.SetTextureOffset("_MainTex", new Vector2(0.25f, 0.5f));
				multNum = 2;
				multSprite.spriteName = "mult_2";
		} else if (_num == 3) {
				coinMat.SetTextureOffset("_MainTex", new Vector2(0.5f, 0.5f));
				multNum = 3;
				multSprite.spriteName = "mult_3";
		} else if (_num == 4) {
				coinMat.SetTextureOffset("_MainTex", new Vector2(0.5f, 0.5f));
				multNum = 4;
				multSprite.spriteName = "mult_4";
		}

	}

	/// <summary>
	/// For example, timer 75 gives minutes 1 and seconds 15, shown as 1:15. At 3 or less the text
	/// turns red and a beep plays on every call, including calls from GotCoin.
	/// </summary>
	public virtual void  SetTime () {
		minutes = Mathf.FloorToInt(timer / 60);
		seconds = Mathf.FloorToInt(timer - minutes * 60);
		displayTime = string.Format("{0:0}:{1:00}", minutes, seconds);
		if (timer <= 3) {
			txt_timer.color = Color.red;
			Audio.sfx.beep.Play();
		} else {
			txt_timer.color = Color.white;
		}
		txt_timer.text = displayTime;
	}

	public virtual void  GotCoin () {
		// Each coin adds a second up to 10; above that (the 12-second start) the timer is kept.
		if (timer < 10)
				timer++;
		sfx_coin.Play();
		// Each coin is worth multNum, so at multiplier 3 a coin adds 3.
		Score.coins += 1 * multNum;
		txt_coins.text = Score.coins.ToString();
		SetTime();
	}

	/// <summary>
	/// A flat 50 coins, not multiplied, and the timer is left alone.
	/// </summary>
	public virtual void  GotCoinPUP () {
		Score.coins += 50;
		txt_coins.text = Score.coins.ToString();
	}

	public virtual void  SetDamage (float _dmg) {
		if (!Player.dead) {
			// Damage is scaled by a resistance factor from upgrade slot 3: 1 minus 0.1 per level,
			// clamped to 0.5..1, then doubled. At level 2, _dmg 0.1 adds 0.1 * 0.8 * 2 = 0.16.
			// From level 5 on, the factor stays at 0.5.
			float newY = damageBar.localScale.y + 2 * (_dmg * Mathf.Clamp(1 - Mathf.Abs(PlayerData.curUpgrade[3] * 0.1f), 0.5f, 1));
			Vector3 scale = damageBar.localScale;
			scale.y = newY;
			damageBar.localScale = scale;
			// Reaching the cached full height clamps the bar there and ends the run. Nothing
			// happens at all once Player.dead is set.
			if (damageBar.localScale.y >= origDamageY) {
				scale = damageBar.localScale;
				scale.y = origDamageY;
				damageBar.localScale = scale;
				Director.dir.Die();
			}
		}

	}

}
