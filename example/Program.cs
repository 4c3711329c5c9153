// The engine host's part: registers the levels and prefabs, loads level 0 on the platform given as argument
// (Android by default), then runs the commands read from standard input, one a line, until it ends.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "Android");
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null) Run(line);
		return 0;
	}

	public static void Start(string platform)
	{
		Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), platform, true);
		Scene.Register();
		Engine.LoadLevel("0");
	}

	static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void Frames(int count)
	{
		for (int i = 0; i < count && !Application.quitRequested; i++) Engine.Frame();
	}

	public static void Run(string command)
	{
		string[] w = command.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		try
		{
			switch (w[0])
			{
				case "wait": Frames((int)Math.Round(Num(w[1]) * 60)); break;
				case "hold": Input.SetKey(Input.KeyByName(w[1]), true); break;
				case "release": Input.SetKey(Input.KeyByName(w[1]), false); break;
				case "press": Input.SetKey(Input.KeyByName(w[1]), true); Frames(1); Input.SetKey(Input.KeyByName(w[1]), false); Frames(1); break;
				case "axis": Input.SetAxis(w[1], Num(w[2])); break;
				case "tilt": Input.acceleration = new Vector3(Num(w[1]), 0, 0); break;
				case "touch": Input.SetTouch(int.Parse(w[1]), new Vector2(Num(w[2]), Num(w[3]))); break;
				case "lift": Input.LiftTouch(int.Parse(w[1])); break;
				case "click": Click(w[1]); break;
				case "moga": Moga_ControllerManager.connected = w[1] == "on"; break;
				case "show": Show(); break;
				default: Console.WriteLine("unknown command: " + command); break;
			}
		}
		catch (Exception e) { Console.WriteLine(e); }
	}

	/// <summary>The centre of the object (of its collider, where it has one) on the screen, as the GUI camera sees it.</summary>
	static Vector3 ScreenPoint(GameObject go)
	{
		Collider box = go.GetComponent<Collider>();
		Vector3 v = GameObject.Find("CameraNGUI").camera.WorldToViewportPoint(box ? box.bounds.center : go.transform.position);
		return new Vector3(v.x * Screen.width, v.y * Screen.height, 0);
	}

	/// <summary>Presses the mouse on the object for one frame and releases it on the next, with NGUI's messages.</summary>
	static void Click(string name)
	{
		GameObject go = GameObject.Find(name);
		if (!go) { Console.WriteLine("no active object " + name); return; }
		Vector3 at = ScreenPoint(go);
		Input.SetMouse(at, true);
		Engine.Send(go, "OnPress", new object[] { true }, false);
		Frames(1);
		Input.SetMouse(at, false);
		Engine.Send(go, "OnPress", new object[] { false }, false);
		Engine.Send(go, "OnClick", null, false);
		Frames(1);
	}

	static void Show()
	{
		foreach (Component c in UnityEngine.Object.FindObjectsOfType(typeof(Component)))
		{
			if (c is Button || c is ButtonControl)
			{
				Vector3 at = ScreenPoint(c.gameObject);
				Console.WriteLine("[{0}] {1:F0},{2:F0}", c.name, at.x, at.y);
			}
			else if (c is UILabel) Console.WriteLine("{0}: {1}", c.name, ((UILabel)c).text);
			else if (c is UISprite) Console.WriteLine("{0} <{1}>", c.name, ((UISprite)c).spriteName);
			else if (c is AudioSource && ((AudioSource)c).isPlaying && !AudioListener.pause && AudioListener.volume > 0) Console.WriteLine("{0} (playing)", c.name);
		}
	}
}
