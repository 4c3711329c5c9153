/*
 * Drives the whole game through the text commands that GameTest hands to Program. Each test boots
 * the scene and sends waits, clicks, key presses, axes and touches. It then checks the scene's
 * objects, the statics of Director, Player, Score, HUD, PowerUp and PlayerData, the saved
 * PlayerPrefs and the console log. Several tests set statics such as Player.curWP, Score.dist or
 * HUD.timer directly to reach far parts of the track or game over quickly, and the wait that
 * follows lets the game react. Platform calls such as score submits, achievements and opened links
 * are checked through the lines they write to the log.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>One test a job of shared/JOBS.md, run from the example's scene and commands.</summary>
public class JobTests : GameTest
{
	[Fact]
	public void StartUpShowsTheTitleAndEscapeQuits()
	{
		// Boot leaves ControlType at -1 and no coins. The title's buttons are not yet listed after
		// 2.5 seconds but are after 3.5, which is why the other tests wait 3.5 before clicking
		// Play.
		Boot();
		Run("wait 2.5", "show");
		Assert.DoesNotContain("[Play]", log.ToString());
		Run("wait 1", "show");
		Assert.Contains("[Play]", log.ToString());
		Assert.Contains("[Options]", log.ToString());
		Assert.Contains("[Upgrades]", log.ToString());
		Assert.True(Audio.sfx.music.isPlaying);
		Assert.All(new Menu[] { Menus.hud, Menus.gameOver, Menus.controls, Menus.options, Menus.pause, Menus.upgrades }, m => Assert.False(m.gameObject.activeSelf));
		// On the title, Escape sets the quit request that GameTest clears before each test.
		Run("press Escape");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void FirstRunPicksAControlSchemeThenLaterRunsSkipIt()
	{
		Boot();
		// With ControlType still -1 from Boot, Play opens the control chooser instead of the run.
		Run("wait 3.5", "click Play");
		Assert.True(Menus.controls.gameObject.activeSelf);
		Run("click Wheel");
		Assert.Equal(1, PlayerPrefs.GetInt("ControlType"));
		// Wheel is the second of Car.controlTypes, so 1 is saved and only that scheme is shown.
		Assert.Equal(new[] { false, true, false }, Car.controlTypes.Select(c => c.gameObject.activeSelf));
		Assert.Equal("0:12", Director.dir.hud.txt_timer.text);
		Assert.Equal("0m", Text("Distance"));
		Assert.Equal("0", Text("Coins"));
		// The second Play comes with a scheme already saved, so the chooser is skipped and the HUD
		// opens.
		Run("press UpArrow", "click Pause", "click PauseTitle", "wait 1", "click Play");
		Assert.False(Menus.controls.gameObject.activeSelf);
		Assert.True(Menus.hud.gameObject.activeSelf);
	}

	[Fact]
	public void CarWaitsForThrottleThenDrivesBrakesAndSteers()
	{
		// On WindowsPlayer the car is driven by keys and axes, so nothing moves until the Accel
		// axis is set.
		StartRun(0, "WindowsPlayer");
		Vector3 start = Player.tf.position;
		Run("wait 1");
		// The car stays on the start line, and the Timer label does not exist until the first
		// throttle.
		Assert.Equal(start, Player.tf.position);
		Assert.Null(Find("Timer"));
		Run("axis Accel 1", "wait 2", "axis Accel 0");
		Assert.True(Player.tf.position.z > start.z + 15);
		// Two seconds of driving take the twelve-second clock down to 0:10.
		Assert.Equal("0:10", Text("Timer"));
		Run("hold DownArrow", "wait 0.1");
		// One step with DownArrow held turns the brake lights on. A step after the release turns
		// them off again.
		Assert.True(Car.lightsRear.activeSelf);
		Run("release DownArrow", "wait 0.1", "axis Horizontal 1", "wait 0.5");
		Assert.False(Car.lightsRear.activeSelf);
		// A positive Horizontal axis steers right, towards larger x.
		Assert.True(Player.tf.position.x > start.x + 0.5f);
	}

	[Fact]
	public void EachWaypointPassedAddsOneAndTheLoopGoesOn()
	{
		StartRun();
		Run("hold UpArrow", "wait 3");
		Assert.True(Score.dist > 5);
		// Distance counts the waypoints passed beyond index 9: for example, curWP 15 shows 6m.
		Assert.Equal(Player.curWP - 9, Score.dist);
		Assert.Equal(Score.dist + "m", Text("Distance"));
		// On the loop's last straight, driving on over the start line.
		int last = Map.wayPoints.Length - 2, dist = Score.dist;
		// curWP must match the car's new spot so that the next second of driving crosses the
		// loop's seam from the second-to-last waypoint.
		Player.curWP = last;
		Put(Map.wayPoints[last].position);
		Run("wait 1");
		Assert.InRange(Player.curWP, 1, 15);
		// The seam adds the two waypoints up to the end plus the new index. For example, landing
		// on curWP 4 raises dist by 6.
		Assert.Equal(dist + 2 + Player.curWP, Score.dist);
		Assert.Equal(Score.dist + "m", Text("Distance"));
		// After the wrap, looping is off, new coins lie at waypoints 15 to 29, and traffic car 1
		// stands at lane-1 waypoint 30.
		Assert.False(Director.dir.map.looping);
		Assert.Contains(ActiveCoins(), c => c.wp >= 15 && c.wp < 30);
		Assert.Equal(Map.wayPoints1[30].position.z, Director.dir.map.car1.transform.position.z, 2);
	}

	[Fact]
	public void DrivingThroughACoinCountsItAndCapsTheTimer()
	{
		StartRun();
		Run("press UpArrow");
		// The coin with the lowest waypoint is the nearest one ahead. Putting the car on it and
		// stepping once collects it.
		Coin coin = ActiveCoins().OrderBy(c => c.wp).First();
		Put(coin.tf.position);
		Run("wait 0.05");
		Assert.Equal("1", Text("Coins"));
		Assert.Equal(11, HUD.timer);
		Assert.False(coin.gameObject.activeSelf);
		HUD.timer = 9;
		Director.dir.hud.GotCoin();
		Director.dir.hud.GotCoin();
		// From 9, two coins end at 10 and not 11, which is the cap the test name refers to.
		Assert.Equal(10, HUD.timer);
		// At curWP 40 the first coins lie more than playerGap waypoints behind, and the next step
		// removes them.
		Player.curWP = 40;
		Run("wait 0.05");
		Assert.DoesNotContain(ActiveCoins(), c => c.wp < Player.curWP - Player.playerGap);
		// The next cluster would start six waypoints before the end: it wraps to the start instead.
		Player.curWP = Map.wayPoints.Length - 36;
		// Length-21 plus the fifteen-waypoint gap to curWP at Length-36 gives Length-6, the start
		// that must wrap; no exception may reach the log.
		Director.dir.map.lastWP = Map.wayPoints.Length - 21;
		Run("wait 0.05");
		Assert.True(Director.dir.map.looping);
		Assert.DoesNotContain("Exception", log.ToString());
	}

	static Coin[] ActiveCoins() { return (Coin[])Object.FindObjectsOfType(typeof(Coin)); }

	[Fact]
	public void TimerTurnsRedAtThreeAndTheRunEndsOneTickAfterZero()
	{
		StartRun();
		// 12 less 8.5 leaves 3.5 seconds, shown as 0:03. This is where the label turns red and the
		// beep plays.
		Run("press UpArrow", "wait 8.5");
		Assert.Equal("0:03", Text("Timer"));
		Assert.Equal(Color.red, Director.dir.hud.txt_timer.color);
		Assert.True(Audio.sfx.beep.isPlaying);
		Run("wait 3");
		// Three seconds later the label reads 0:00 but the car lives; the run ends only on the
		// next one-second tick.
		Assert.Equal("0:00", Text("Timer"));
		Assert.False(Player.dead);
		Run("wait 1");
		Assert.True(Player.dead);
		Assert.True(Car.timesup.gameObject.activeSelf);
		Run("wait 2.7");
		Assert.True(Menus.gameOver.gameObject.activeSelf);
	}

	[Fact]
	public void SpeedPastTheMarksRaisesTheMultiplier()
	{
		StartRun();
		// 3.6 seconds at full throttle pass the first speed mark and one more second passes the
		// second. Each mark shows a further nitro effect.
		Run("hold UpArrow", "wait 3.6");
		Assert.Equal("mult_2", Director.dir.hud.multSprite.spriteName);
		Assert.True(Car.nitro1.activeSelf);
		Run("wait 1");
		Assert.Equal("mult_3", Director.dir.hud.multSprite.spriteName);
		Assert.True(Car.nitro2.activeSelf);
		int before = Score.coins;
		Director.dir.hud.GotCoin();
		// At mult_3 one coin counts three.
		Assert.Equal(before + 3, Score.coins);
	}

	[Fact]
	public void EachPowerUpTypeDoesItsWork()
	{
		StartRun();
		Run("press UpArrow");
		PowerUp pup = Director.dir.pup;
		// Collect draws until the wanted type shows, turning Map.showHealth on only for type 0,
		// the repair.
		Director.dir.hud.SetDamage(0.5f);
		Collect(pup, 0);
		Assert.Equal(0.5f, Damage, 3);
		Assert.True(pup.overlayRepair.activeSelf);
		Collect(pup, 1);
		Assert.True(PowerUp.magOn);
		Assert.True(pup.overlayMag.activeSelf);
		// The magnet and multiplier are checked as still on about 4.2 seconds after the second
		// magnet, and as off 2.1 seconds later.
		Run("wait 2");
		Collect(pup, 1);
		Collect(pup, 2);
		Run("wait 0.05");
		Assert.Equal("mult_4", Director.dir.hud.multSprite.spriteName);
		Collect(pup, 3);
		Assert.Equal("50", Text("Coins"));
		Run("wait 4");
		Assert.True(PowerUp.magOn);
		Run("wait 2.1");
		Assert.False(PowerUp.magOn);
		Assert.False(PowerUp.multOn);
	}

	[Fact]
	public void OffRoadFillsTheDamageBarAndAFrontHitCrashes()
	{
		StartRun();
		Run("press UpArrow");
		// Putting the car at x = 8 lands it on ground tagged OffRoad, which CarSound reports. Half
		// a second there fills the bar past 0.2.
		Put(new Vector3(8, 0, Player.tf.position.z));
		Run("wait 0.5");
		Assert.True(CarSound.isOffRoad);
		Assert.True(Car.snowLeft.isPlaying);
		Assert.True(Damage > 0.2f);
		Put(Map.wayPoints[0].position);
		Run("wait 0.1");
		Assert.False(Car.snowLeft.isPlaying);
		// Traffic car 1, put four units straight ahead, is hit head-on on the next step. The bar
		// then reads full at 2 and the car dies.
		Director.dir.map.car1.transform.position = Player.tf.position + Player.tf.forward * 4;
		Run("wait 0.1");
		Assert.Equal(2, Damage);
		Assert.True(Player.dead);
		Transform cam = Camera.main.transform;
		// After the crash the camera no longer looks straight at the car, off by more than 0.05
		// degrees.
		Assert.True(Quaternion.Angle(Quaternion.LookRotation(Player.tf.position - cam.position, Vector3.up), cam.rotation) > 0.05f);
		Assert.True(Car.glass.activeSelf);
		Assert.Contains(Car.crash, c => c.isPlaying);
		Assert.False(Menus.hud.gameObject.activeSelf);
		// Game over opens within 1.7 seconds of a crash; after time runs out it took one tick plus
		// 2.7 seconds.
		Run("wait 1.7");
		Assert.True(Menus.gameOver.gameObject.activeSelf);
	}

	[Fact]
	public void TrafficStandsThirtyAheadOnEachLaneAndComesBack()
	{
		StartRun();
		// The Van's start is taken before driving so that its later movement can be compared.
		Vector3 van = Find("Van").transform.position;
		Run("press UpArrow");
		AICar_Script car1 = Director.dir.map.car1, car2 = Director.dir.map.car2;
		// Each traffic car stands at waypoint 30 of its own lane, and car 1 shows exactly one of
		// its models.
		Assert.Equal(Map.wayPoints1[30].position.z, car1.transform.position.z, 2);
		Assert.Equal(Map.wayPoints1[30].position.x, car1.transform.position.x, 2);
		Assert.Equal(Map.wayPoints2[30].position.x, car2.transform.position.x, 2);
		Assert.Single(car1.carModels, m => m.activeSelf);
		// A player sixteen waypoints past car 1 makes it jump, on the next step, to thirty
		// waypoints ahead of the player.
		Player.curWP = car1.currentWaypoint + 16;
		Run("wait 0.05");
		Assert.Equal(Map.wayPoints1[Player.curWP + 30].position.z, car1.transform.position.z, 2);
		Run("wait 1");
		// The Van keeps its x and moves forward more than five units in a second.
		Assert.Equal(van.x, Find("Van").transform.position.x, 2);
		Assert.True(Find("Van").transform.position.z > van.z + 5);
		// Thirty ahead would be the last waypoint: the cars start over at 30.
		Player.curWP = Map.wayPoints1.Length - 31;
		Run("wait 0.05");
		Assert.Equal(30, car1.currentWaypoint);
		// The van goes on to the first waypoint after the last.
		foreach (Transform wp in Map.wayPoints)
		{
			// Each placement is followed by a step of about one sixtieth of a second, so the Van
			// is walked past the last waypoint.
			Find("Van").transform.position = wp.position;
			Run("wait 0.0167");
		}
		Run("wait 0.05");
		Assert.DoesNotContain("Exception", log.ToString());
	}

	[Fact]
	public void GameOverShowsTheScoreBanksCoinsAndSendsScoreAndAchievements()
	{
		StartRun();
		Run("press UpArrow", "wait 0.5");
		// 120 metres and 7 coins score ten points each: 1200 + 70 = 1270. The 7 coins are banked
		// as they are, and 1270 becomes the high score.
		Score.dist = 120;
		Score.coins = 7;
		Director.dir.Die();
		Run("wait 2.5", "show");
		Assert.Equal("1270", Text("Total"));
		Assert.Equal("1200", Text("GameOverDistance"));
		Assert.Equal("70", Text("GameOverCoins"));
		Assert.Contains("[Retry]", log.ToString());
		Assert.Equal(7, PlayerPrefs.GetInt("CoinTotal"));
		Assert.Equal(1270, PlayerPrefs.GetInt("HighScore"));
		Assert.Contains("submitScore YOUR_LEADERBOARD_ID 1270", log.ToString());
		// Each of the first two achievements is unlocked exactly once, and the third is not
		// reached at this score.
		Assert.Single(Regex.Matches(log.ToString(), "unlockAchievement ACHIEVEMENT_ID_1"));
		Assert.Single(Regex.Matches(log.ToString(), "unlockAchievement ACHIEVEMENT_ID_2"));
		Assert.DoesNotContain("ACHIEVEMENT_ID_3", log.ToString());
		Assert.Contains("LoadingScreen.LoadFake", log.ToString());
		Assert.Equal(300, Find("Banner").GetComponent<UITexture>().mainTexture.width);
	}

	[Fact]
	public void HouseAdClickOpensItsLinkAndRetryRemovesIt()
	{
		StartRun();
		Run("press UpArrow");
		Director.dir.Die();
		Run("wait 2.5", "click Banner");
		Assert.Contains("OpenURL http://www.example.com/house-ad/YOUR_BANNER_ID.", log.ToString());
		Run("wait 5.1");
		// About five seconds after game over a second ad request goes out, seen as two request
		// lines in the log.
		Assert.Equal(2, Regex.Matches(log.ToString(), "md.request.php").Count);
		Assert.NotNull(Find("housead"));
		// Retry removes the house ad, and leaving game over through Upgrades does so too.
		Run("click Retry", "wait 0.05");
		Assert.Null(Find("housead"));
		Run("press UpArrow");
		Director.dir.Die();
		Run("wait 2.5", "click GameOverUpgrades", "wait 0.05");
		Assert.Null(Find("housead"));
	}

	[Fact]
	public void HouseAdWithTheServerDownShowsAndOpensNothing()
	{
		// With the ad server down, the banner has no texture, and a click neither throws nor opens
		// a link.
		AdServer.down = true;
		StartRun();
		Run("press UpArrow");
		Director.dir.Die();
		Run("wait 2.5", "click Banner");
		Assert.DoesNotContain("Exception", log.ToString());
		Assert.DoesNotContain("OpenURL", log.ToString());
		Assert.Null(Find("Banner").GetComponent<UITexture>().mainTexture);
	}

	[Fact]
	public void PauseFreezesTheRunUntilResumeRetryOrTitle()
	{
		StartRun();
		// press taps UpArrow once to start the clock, while hold keeps it down through the pause.
		Run("press UpArrow", "hold UpArrow", "wait 1", "click Pause");
		string timer = Text("Timer");
		Vector3 at = Player.tf.position;
		Run("wait 2");
		Assert.Equal(timer, Text("Timer"));
		Assert.Equal(at, Player.tf.position);
		Run("click Resume", "wait 1.1");
		Assert.NotEqual(timer, Text("Timer"));
		Assert.True(Player.tf.position.z > at.z);
		// Retry from pause restores time scale 1 and the full twelve seconds, and closes the pause
		// menu.
		Run("click Pause", "click PauseRetry", "release UpArrow");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(12, HUD.timer);
		Assert.False(Menus.pause.gameObject.activeSelf);
		Run("press UpArrow", "click Pause", "click PauseTitle");
		Assert.True(Menus.title.gameObject.activeSelf);
		Assert.False(Menus.hud.gameObject.activeSelf);
	}

	[Fact]
	public void OptionsMuteAndChooseControlsThenGoBack()
	{
		Boot(0);
		// Sound mutes both volume and listener, and show then lists no playing source; a second
		// click brings the music back.
		Run("wait 3.5", "click Options", "click Sound");
		Assert.Equal(0, AudioListener.volume);
		Assert.True(AudioListener.pause);
		Run("show");
		Assert.DoesNotContain("(playing)", log.ToString());
		Run("click Sound", "show");
		Assert.Equal(1, AudioListener.volume);
		Assert.Contains("Music (playing)", log.ToString());
		Run("click Controls");
		Assert.True(Menus.controls.gameObject.activeSelf);
		// Choosing Buttons from Options saves ControlType 2 and returns to Options without
		// starting a run.
		Run("click Buttons");
		Assert.Equal(2, PlayerPrefs.GetInt("ControlType"));
		Assert.False(Menus.controls.gameObject.activeSelf);
		Assert.NotNull(Find("OptionsPanel"));
		Assert.False(Menus.hud.gameObject.activeSelf);
		// ControlsBack closes the chooser without a choice. Because a scheme is saved, Play then
		// starts the run directly.
		Run("click Controls", "click ControlsBack");
		Assert.False(Menus.controls.gameObject.activeSelf);
		Run("click OptionsBack", "click Play");
		Assert.True(Menus.hud.gameObject.activeSelf);
	}

	[Fact]
	public void UpgradesAreBoughtWithBankedCoinsWhileTheyLast()
	{
		Boot(0, coins: 1600);
		Run("wait 3.5", "click Upgrades");
		Assert.Equal("1600", Text("CoinTotal"));
		Assert.Equal("500", Text("Price1"));
		// Level 1 costs 500 and raises the next price to 1000.
		Run("click Buy1");
		Assert.Equal("1100", Text("CoinTotal"));
		Assert.Equal("1000", Text("Price1"));
		Assert.Equal("Power-up chance 40%", Text("Info1"));
		Assert.NotNull(Find("Notch1_1On"));
		Assert.Equal(1, PlayerPrefs.GetInt("CurUpgrade1"));
		// 1100 pays the 1000 for level 2 and leaves 100, below the next price. The third click
		// therefore buys nothing and the level stays 2.
		Run("click Buy1", "click Buy1");
		Assert.Equal("100", Text("CoinTotal"));
		Assert.Equal(2, PlayerData.curUpgrade[1]);
		Run("click UpgradesBack");
		Assert.False(Menus.upgrades.gameObject.activeSelf);
		Assert.True(Menus.title.enabled);
	}

	[Fact]
	public void LikeRewardIsGivenOnceAndStaysHiddenAfterARestart()
	{
		Boot(0);
		// Like pays 1000 coins once, opens the page and removes itself. A restart without Boot
		// keeps the saved prefs, so the button stays gone.
		Run("wait 3.5", "click Upgrades", "click Like");
		Assert.Equal(1000, PlayerData.coinTotal);
		Assert.Contains("OpenURL https://www.facebook.com/ExampleStudio", log.ToString());
		Assert.Null(Find("Like"));
		Program.Start("Android");
		Run("wait 3.5", "click Upgrades");
		Assert.Null(Find("Like"));
		Assert.Equal("1000", Text("CoinTotal"));
	}

	[Fact]
	public void BuyCoinsOpensTheStoreAndBackReturns()
	{
		Boot(0);
		// BuyCoins leaves the game scene, so the Director is gone; its Back button brings the
		// scene back.
		Run("wait 3.5", "click Upgrades", "click BuyCoins", "wait 0.05");
		Assert.NotNull(Find("Back"));
		Assert.Null(Find("Director"));
		Run("click Back", "wait 0.05");
		Assert.NotNull(Find("Director"));
	}

	[Fact]
	public void ControllerMovesTheFocusAndPressesButtons()
	{
		Boot(0);
		// JoystickButton13 puts the title's focus on Options, and the highlight moves to that
		// button.
		Run("wait 3.5", "press JoystickButton13");
		MenuController nav = Menus.title.GetComponent<MenuController>();
		Assert.Equal("Options", nav.curBut.name);
		Assert.Equal(nav.curBut.transform.position, nav.hl.position);
		// One step of Vertical at 1 moves the focus to Upgrades, and Return presses the focused
		// button.
		Run("axis Vertical 1", "wait 0.05", "axis Vertical 0", "wait 0.05");
		Assert.Equal("Upgrades", nav.curBut.name);
		Run("press Return");
		Assert.True(Menus.upgrades.gameObject.activeSelf);
		Run("click UpgradesBack", "click Play", "press UpArrow");
		Director.dir.Die();
		// On game over, JoystickButton15 focuses GameOverUpgrades, and JoystickButton1 then leads
		// back to the title.
		Run("wait 2.5", "press JoystickButton15");
		Assert.Equal("GameOverUpgrades", Menus.gameOver.GetComponent<MenuController>().curBut.name);
		Run("press JoystickButton1");
		Assert.True(Menus.title.gameObject.activeSelf);
	}

	[Fact]
	public void ControllerDrivesAndUnpluggingFreezesTheGame()
	{
		StartRun(0);
		// The controller is noticed within 1.1 seconds, and JoystickButton2 held acts as throttle
		// through the retry.
		Run("moga on", "wait 1.1");
		Assert.True(Moga.hasMoga);
		Run("hold JoystickButton2", "wait 0.5", "click Pause", "click PauseRetry");
		// With a controller, every on-screen control scheme is hidden.
		Assert.All(Car.controlTypes, c => Assert.False(c.gameObject.activeSelf));
		Vector3 start = Player.tf.position;
		Run("axis MogaHorizontal 1", "wait 1");
		Assert.True(Player.tf.position.z > start.z + 2);
		Assert.True(Player.tf.position.x > start.x);
		Run("moga off", "wait 1.1");
		// Unplugging freezes time and shows MogaUnplugged. A touch and lift resume the game and
		// remove the notice.
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Find("MogaUnplugged"));
		Run("release JoystickButton2", "touch 0 400 240", "wait 0.05", "lift 0", "wait 0.05");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Find("MogaUnplugged"));
	}

	[Fact]
	public void ProgressSurvivesARestart()
	{
		Boot(1);
		PlayerData.SetCoins(700);
		// Every value set here must come back after the restart that follows.
		PlayerData.SetUpgrade(3, 2);
		PlayerData.SetHighScore(900);
		PlayerData.SetLiked();
		PlayerData.SetControls(2);
		PlayerPrefs.path = PlayerPrefs.path;
		Program.Start("Android");
		Assert.Equal(2, PlayerData.controlType);
		Assert.Equal(700, PlayerData.coinTotal);
		Assert.Equal(2, PlayerData.curUpgrade[3]);
		Assert.Equal(900, PlayerData.highScore);
		Assert.Equal(1, PlayerData.GetLiked());
	}

	[Fact]
	public void DeveloperToolsRestartSwapShadersAndHideTheLand()
	{
		StartRun(0, "OSXPlayer");
		// On OSXPlayer two Escapes restart the run, with the timer back at 12 and the car on
		// waypoint 0.
		Run("press UpArrow", "wait 1", "press Escape", "press Escape");
		Assert.Equal(12, HUD.timer);
		Assert.Equal(Map.wayPoints[0].position.z, Player.tf.position.z, 2);
		Material road = Find("Road").GetComponent<Renderer>().sharedMaterial;
		// DevEcho toggles the road between two shaders, DevLand removes and restores Land, and
		// DevShaders switches the car's shader.
		Run("press UpArrow", "click DevEcho");
		Assert.Equal("echoLogin/Light/10-Fastest", road.shader.name);
		Run("click DevEcho");
		Assert.Equal("Mobile/VertexLit (Only Directional Lights)", road.shader.name);
		Run("click DevLand");
		Assert.Null(Find("Land"));
		Run("click DevLand");
		Assert.NotNull(Find("Land"));
		Run("click DevShaders");
		Assert.Equal("Mobile/VertexLit (Only Directional Lights)", Find("PlayerCar").GetComponent<Renderer>().sharedMaterial.shader.name);
		Assert.Equal("60.00", Text("Fps"));
	}

	[Fact]
	public void ScreenHelpersAnchorFaceSpinAndAnimate()
	{
		Boot(0);
		Material smoke = Find("Smoke").GetComponent<Renderer>().sharedMaterial;
		// One 0.02-second step is enough for the screen helpers to set their values.
		Run("wait 0.02");
		Assert.Equal(new Vector4(0, 7, 0, 0), smoke.vectors["_echoUV"]);
		Camera gui = Find("CameraNGUI").camera;
		// FpsAnchor sits at the GUI camera's screen origin.
		Assert.Equal(gui.ScreenToWorldPoint(Vector3.zero).x, Find("FpsAnchor").transform.position.x, 3);
		Assert.Equal(gui.ScreenToWorldPoint(Vector3.zero).y, Find("FpsAnchor").transform.position.y, 3);
		// The Tree turns to the main camera's yaw but stays upright.
		Assert.Equal(Camera.main.transform.eulerAngles.y, Find("Tree").transform.eulerAngles.y, 1);
		Assert.Equal(0, Find("Tree").transform.localEulerAngles.x, 1);
		Quaternion spin = Find("PowerUp").transform.rotation;
		Run("wait 0.2");
		// The PowerUp turns within 0.2 seconds, and Water is drawn at render queue 3100.
		Assert.NotEqual(spin, Find("PowerUp").transform.rotation);
		Assert.Equal(3100, Find("Water").GetComponent<Renderer>().sharedMaterial.renderQueue);
	}

	[Fact]
	public void PlatformsMapToKeyboardOrTouch()
	{
		foreach (RuntimePlatform p in new[] { RuntimePlatform.WindowsPlayer, RuntimePlatform.WindowsEditor, RuntimePlatform.OSXPlayer, RuntimePlatform.OSXEditor, RuntimePlatform.OSXWebPlayer, RuntimePlatform.NaCl, RuntimePlatform.FlashPlayer, RuntimePlatform.OSXDashboardPlayer })
		{
			// Desktop, editor and web platforms map to PLATFORM.IPHONE, while Android, iPhone, WP8
			// and Linux map to PLATFORM.ANDROID.
			Application.platform = p;
			Assert.Equal(PLATFORM.IPHONE, OS.getPlatform());
		}
		foreach (RuntimePlatform p in new[] { RuntimePlatform.Android, RuntimePlatform.IPhonePlayer, RuntimePlatform.WP8Player, RuntimePlatform.LinuxPlayer })
		{
			Application.platform = p;
			Assert.Equal(PLATFORM.ANDROID, OS.getPlatform());
		}
	}
}
