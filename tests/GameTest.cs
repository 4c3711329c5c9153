using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game keeps its state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the example's scene fresh, with its own PlayerPrefs file, and drives it with the example's commands.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly StringWriter log = new StringWriter();
	readonly string prefs = Path.GetTempFileName();

	protected GameTest()
	{
		Console.SetOut(log);
		foreach (KeyCode key in Enum.GetValues(typeof(KeyCode))) Input.SetKey(key, false);
		foreach (string axis in new[] { "Accel", "Horizontal", "Vertical", "MogaHorizontal" }) Input.SetAxis(axis, 0);
		Input.SetMouse(Vector3.zero, false);
		Input.acceleration = Vector3.zero;
		Time.timeScale = 1;
		AudioListener.volume = 1;
		AudioListener.pause = false;
		Application.quitRequested = false;
		AdServer.down = false;
		Moga.hasMoga = Moga.unplugged = Moga_ControllerManager.connected = false;
		UnityEngine.Random.seed = 1;
		PlayerPrefs.path = prefs;
	}

	public void Dispose() { File.Delete(prefs); }

	/// <summary>Saved prefs first, then the program's start on that platform.</summary>
	protected void Boot(int controls = -1, string platform = "Android", int coins = 0)
	{
		PlayerPrefs.SetInt("ControlType", controls);
		PlayerPrefs.SetInt("CoinTotal", coins);
		PlayerPrefs.Save();
		Program.Start(platform);
	}

	protected void Run(params string[] commands) { foreach (string c in commands) Program.Run(c); }

	/// <summary>Title, Play, and the car on the start line with that scheme.</summary>
	protected void StartRun(int controls = 0, string platform = "Android", int coins = 0)
	{
		Boot(controls, platform, coins);
		Run("wait 3.5", "click Play");
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static string Text(string name) { return Find(name).GetComponent<UILabel>().text; }
	protected static Player Car { get { return Director.dir.player; } }
	protected static float Damage { get { return Director.dir.hud.damageBar.localScale.y; } }

	/// <summary>Draws pickups until that type comes up, then drives through it.</summary>
	protected static void Collect(PowerUp pup, int type)
	{
		Map.showHealth = type == 0;
		do pup.GetPup(); while (!pup.pups[type].activeSelf);
		pup.tf.position = Player.tf.position;
		Program.Run("wait 0.05");
	}

	/// <summary>The car put on the spot, at the height it drives at.</summary>
	protected static void Put(Vector3 at) { Player.tf.position = new Vector3(at.x, Player.tf.position.y, at.z); }
}
