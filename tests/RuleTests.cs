/*
 * Drives the game through its GameTest helpers to check scoring, upgrades, damage, death, pickups,
 * coins, steering schemes and traffic wheels. Each test boots or starts a run, then feeds scripted
 * input through Run, sets positions, velocities or static fields directly, and asserts on UI text,
 * PlayerPrefs and object state. Upgrade levels are written to PlayerPrefs before Boot or StartRun,
 * so they are stored when the game starts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : GameTest
{
	[Fact]
	public void ScoreIsTenAPointAndTheHighScoreIsKeptUntilBeaten()
	{
		Boot(0);
		PlayerData.SetHighScore(5000);
		MenuGameOver gameOver = (MenuGameOver)Menus.gameOver;
		Score.dist = 20;
		Score.coins = 3;
		gameOver.SetScore();
		// Distance 20 plus 3 coins is 23 points, at ten each 230.
		Assert.Equal("230", gameOver.txt_total.text);
		// 230 does not beat the stored 5000, so the saved value stays.
		Assert.Equal(5000, PlayerPrefs.GetInt("HighScore"));
		Score.dist = 600;
		gameOver.SetScore();
		// 600 plus 3 is 603 points, so 6030 beats 5000 and is saved both in memory and in
		// PlayerPrefs.
		Assert.Equal(6030, PlayerData.highScore);
		Assert.Equal(6030, PlayerPrefs.GetInt("HighScore"));
	}

	[Fact]
	public void TheFifthLevelCostsEightThousandAndEndsTheBar()
	{
		// Level 4 is stored, so the next purchase is the fifth and last level.
		PlayerPrefs.SetInt("CurUpgrade2", 4);
		Boot(0, coins: 8100);
		Run("wait 3.5", "click Upgrades");
		Assert.Equal("8000", Text("Price2"));
		Assert.Equal("Power-up time 100%", Text("Info2"));
		Run("click Buy2");
		Assert.Equal("Fully upgraded", Text("Info2"));
		Assert.Null(Find("Buy2"));
		// 8100 minus the 8000 price leaves 100.
		Assert.Equal(100, PlayerData.coinTotal);
		// Starting again reads the saved level, so the maxed bar must still show without a Buy2
		// button.
		Program.Start("Android");
		Run("wait 3.5", "click Upgrades");
		Assert.Equal("Fully upgraded", Text("Info2"));
		Assert.Null(Find("Buy2"));
	}

	[Fact]
	public void UpgradeFourLowersTheMarksAndSlowingDownDropsTheMultiplier()
	{
		PlayerPrefs.SetInt("CurUpgrade4", 4);
		StartRun();
		Run("hold UpArrow", "wait 3.8");
		// Holding the gas for 3.8 seconds with upgrade 4 at level 4 reaches the third multiplier.
		Assert.Equal("mult_3", Director.dir.hud.multSprite.spriteName);
		Run("release UpArrow", "hold DownArrow", "wait 1.5");
		// Braking for 1.5 seconds drops back to the first multiplier, and both nitro effects are
		// off.
		Assert.Equal("mult_1", Director.dir.hud.multSprite.spriteName);
		Assert.False(Car.nitro1.activeSelf || Car.nitro2.activeSelf);
	}

	[Fact]
	public void FrontTriggersHitByTypeAndUpgradeThreeCutsDamage()
	{
		PlayerPrefs.SetInt("CurUpgrade3", 2);
		StartRun();
		Run("press UpArrow");
		Transform traffic = Director.dir.map.car1.transform;
		// Traffic placed 4 units ahead and 1.6 to the side hits the front trigger once; upgrade 3
		// at level 2 makes that hit 0.32.
		traffic.position = Player.tf.position + new Vector3(1.6f, 0, 4);
		Run("wait 0.3");
		Assert.Equal(0.32f, Damage, 3);
		traffic.position = Player.tf.position + new Vector3(2, 0, -1);
		Run("wait 0.5");
		// A car at the side and slightly behind adds damage over the half second, expected as 20
		// to 26 steps of 0.008 on top of 0.32.
		Assert.InRange(Damage, 0.32f + 20 * 0.008f, 0.32f + 26 * 0.008f);
		Assert.False(Player.dead);
	}

	[Fact]
	public void FallingBelowTheRoadEndsTheRunAtWaypointZero()
	{
		StartRun();
		Run("hold UpArrow", "wait 1", "release UpArrow");
		// Velocity is zeroed so the only cause of death is the drop to y = -2.
		Player.rb.velocity = Vector3.zero;
		Player.tf.position = new Vector3(-2.5f, -2, 80);
		Run("wait 0.05");
		Assert.True(Player.dead);
		// The dead player is moved back to the z of the first waypoint.
		Assert.Equal(Map.wayPoints[0].position.z, Player.tf.position.z, 1);
		Run("wait 1.7");
		Assert.True(Menus.gameOver.gameObject.activeSelf);
	}

	[Fact]
	public void PickupTurnsAlternateAndAHealthTurnOnlyGivesARepair()
	{
		Boot(0);
		Run("wait 0.5");
		Map map = Director.dir.map;
		PowerUp pup = Director.dir.pup;
		for (int turn = 0; turn < 6; turn++)
		{
			bool health = Map.showHealth;
			pup.inUse = false;
			// Each SetPUP(2) flips showHealth and places the pickup 8 waypoints past lastWP; on a
			// health turn it must show pups[0] or sit at the origin.
			map.SetPUP(2);
			Assert.Equal(!health, Map.showHealth);
			Assert.Equal(map.lastWP + 8, pup.wp);
			Assert.True(pup.tf.position == Vector3.zero || !health || pup.pups[0].activeSelf);
			map.SetPUP(1);
			Assert.Equal(!health, Map.showHealth);
		}
		// Moving the player 16 waypoints past the pickup lets ClearCoins release it.
		Player.curWP = pup.wp + 16;
		map.ClearCoins();
		Assert.False(pup.inUse);
	}

	[Fact]
	public void CoinsComeInClustersOfFourToSevenOnOneLane()
	{
		Boot(0);
		Run("wait 0.5");
		Coin[] first = ((Coin[])Object.FindObjectsOfType(typeof(Coin))).Where(c => c.wp >= 5 && c.wp < 15).ToArray();
		Assert.InRange(first.Length, 4, 7);
		// One distinct x means the whole cluster sits in one lane.
		Assert.Single(first.Select(c => c.tf.position.x).Distinct());
		// Coins float one unit above the waypoint they start at.
		Assert.Equal(Map.wayPoints1[5].position.y + 1, first[0].tf.position.y, 3);
	}

	[Fact]
	public void MagnetPullsNearCoinsOnly()
	{
		StartRun();
		Run("press UpArrow");
		Collect(Director.dir.pup, 1);
		Coin[] coins = ((Coin[])Object.FindObjectsOfType(typeof(Coin))).OrderBy(c => c.wp).ToArray();
		Coin near = coins[0], far = coins.Last();
		Vector3 nearAt = near.tf.position, farAt = far.tf.position;
		// The player sits 7 units behind the nearest coin, moving slowly, so only that coin is in
		// reach.
		Player.tf.position = nearAt + new Vector3(0, 0, -7);
		Player.rb.velocity = Player.tf.forward * 2;
		Run("wait 0.1");
		Assert.True(Vector3.Distance(near.tf.position, nearAt) > 0.1f);
		Assert.Equal(farAt, far.tf.position);
	}

	[Fact]
	public void EachTouchSchemeSteers()
	{
		string[][] schemes =
		{
			new[] { "tilt 0.5", "hold UpArrow" },
			new[] { "hold UpArrow", "touch 0 133 200", "wait 0.1", "touch 0 233 133" },
			new[] { "touch 1 740 96", "touch 0 150 96" },
			// SwipeControl's right zone above the pad, the gas finger down after it.
			new[] { "touch 0 150 200", "touch 1 740 96" },
		};
		for (int scheme = 0; scheme < 4; scheme++)
		{
			// Schemes 2 and 3 both start with control mode 2.
			StartRun(System.Math.Min(scheme, 2));
			Vector3 start = Player.tf.position;
			Run(schemes[scheme]);
			// Every finger, key and tilt is released so the next scheme starts clean.
			Run("wait 1", "lift 0", "lift 1", "release UpArrow", "tilt 0", "wait 0.05");
			Assert.True(Player.tf.position.z > start.z + 2);
			Assert.True(Player.tf.position.x > start.x + 0.1f, "scheme " + scheme);
		}
	}

	[Fact]
	public void TrafficWheelsFollowTheirCollidersAfterThreeSeconds()
	{
		Boot(0);
		Run("wait 0.5");
		AICar_Script car = Director.dir.map.car1;
		Transform wheel = Find("WheelFL").transform;
		// Shifting the car sideways makes its AI steer back.
		car.transform.position += new Vector3(1, 0, 0);
		Run("wait 0.5");
		Assert.NotEqual(0, car.FrontLeftWheel.steerAngle);
		Assert.Equal(0, wheel.localEulerAngles.y, 2);
		Run("wait 2.5");
		// localEulerAngles reports 0 to 360, so the steer angle is shifted into that range before
		// comparing.
		Assert.Equal((car.FrontLeftWheel.steerAngle + 360) % 360, wheel.localEulerAngles.y, 1);
	}
}
