// The engine host's part: builds, the way the engine would load them, the main scene (level 0), the store
// scene "iap" and the prefabs, with every field that the game's scripts read. Art is blank placeholders.
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// 5 is Unity's built-in UI layer, and 8 and 9 are the first user layers. Obj copies a parent's
	/// layer to each child as it is made, so objects made under gui get 5 and the player car's
	/// children get 8. RoadLayer gives map.mask 1 &lt;&lt; 9 = 512.
	/// </summary>
	const int UILayer = 5, CarLayer = 8, RoadLayer = 9;
	// The road's centre line goes round a rectangle, x 0 to Width and z Bottom to Top, the start line on its x = 0 side.
	// Lane 1 is 890.6 long: 148 waypoints, each slot filled (890.6 / 6 is not whole); 148 mod 15 is 13, so coins stay
	// on the lap; and the traffic's last placement in a lap lies past its end, so it starts over at 30.
	const float RoadY = 17.4f, RoadStart = 50, Bottom = 20, Top = 300, Width = 160, Cut = 4;
	/// <summary>
	/// BuildMain and BuildStore each set these anew, and Pad and Menu read them, so gui and guiCam
	/// must be set before any pad or menu is made.
	/// </summary>
	static Transform gui;
	static Camera guiCam;

	/// <summary>
	/// Levels go in by index and name, and Program loads level "0". Each prefab is a factory that
	/// builds a fresh object tree; the last three are one object with one component.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterLevel(0, "main", BuildMain);
		Engine.RegisterLevel(1, "iap", BuildStore);
		Engine.RegisterPrefab("housead", BuildHouseAd);
		Engine.RegisterPrefab("savescore", () => Obj("SaveScore", null).AddComponent<gameservice_save>().gameObject);
		Engine.RegisterPrefab("savearch", () => Obj("SaveArch", null).AddComponent<gameserverarchief>().gameObject);
		Engine.RegisterPrefab("loadads", () => Obj("LoadAds", null).AddComponent<FakeAdLoader>().gameObject);
	}

	/// <summary>
	/// The parent is set before the position, so x, y and z are local to the parent. The layer is
	/// copied only here, so a later change to the parent's layer does not reach children made
	/// before it.
	/// </summary>
	static GameObject Obj(string name, Transform parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) { go.transform.parent = parent; go.layer = parent.gameObject.layer; }
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static Collider Box(GameObject go, float x, float y, float z, bool trigger = false)
	{
		Collider box = go.AddComponent<Collider>();
		box.size = new Vector3(x, y, z);
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// Each call makes a new material with its own blank texture, textureSize pixels square. To
	/// share a material, reuse the returned object, as vertexLit is shared by the road, ground and
	/// tree.
	/// </summary>
	static Material Mat(string shader, int textureSize = 64)
	{
		return new Material(Shader.Find(shader)) { mainTexture = new Texture2D(textureSize, textureSize) };
	}

	static Renderer Draw(GameObject go, Material mat)
	{
		Renderer r = go.AddComponent<Renderer>();
		r.sharedMaterial = mat;
		return r;
	}

	static UILabel Label(string name, Transform parent, float x, float y, string text = "")
	{
		UILabel label = Obj(name, parent, x, y).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static UISprite Sprite(string name, Transform parent, float x, float y, string sprite)
	{
		UISprite s = Obj(name, parent, x, y).AddComponent<UISprite>();
		s.spriteName = sprite;
		return s;
	}

	/// <summary>
	/// Tweens start disabled so they hold still until game code plays them. If one were left
	/// enabled, UITweener.Update would start moving factor on the first frame.
	/// </summary>
	static T Tween<T>(GameObject go, float duration) where T : UITweener, new()
	{
		T tween = go.AddComponent<T>();
		tween.duration = duration;
		tween.enabled = false;
		return tween;
	}

	/// <summary>
	/// Reads the object's current local position as the end point, so call it only after the object
	/// is placed. For LogoFreeway at y 0.6, Slide(…, 1, 0.255f) runs from y 1.6 down to 0.6 in
	/// 0.255 s.
	/// </summary>
	static TweenPosition Slide(GameObject go, float fromY, float duration)
	{
		TweenPosition tween = Tween<TweenPosition>(go, duration);
		tween.to = go.transform.localPosition;
		tween.from = tween.to + new Vector3(0, fromY, 0);
		return tween;
	}

	static Button Btn(string name, Transform parent, float x, float y, GameObject target, string func, int param = 0)
	{
		// Every button gets the same 0.6 by 0.16 box. The Button keeps the target object, the
		// method name and param as given, with param 0 unless a caller passes one.
		GameObject go = Obj(name, parent, x, y);
		Box(go, 0.6f, 0.16f, 0.1f);
		go.AddComponent<ButtonTrans>();
		Button b = go.AddComponent<Button>();
		b.funcObject = target;
		b.func = func;
		b.param = param;
		return b;
	}

	/// <summary>A touch control at pixel px, py of the 800 x 480 screen.</summary>
	static ButtonControl Pad(string name, Transform parent, float px, float py)
	{
		// Maps 0 to 800 pixels onto x -5/3 to 5/3, and 0 to 480 onto y -1 to 1, which keeps the
		// 5:3 screen shape. The gas pad at 740, 96 lands at x 1.417, y -0.6.
		GameObject go = Obj(name, parent, (px / 800 - 0.5f) * 10 / 3, (py / 480 - 0.5f) * 2);
		Box(go, 0.35f, 0.35f, 0.1f);
		ButtonControl b = go.AddComponent<ButtonControl>();
		// The pad takes whatever guiCam holds at creation, so it must already be the GUI camera.
		b.cameraGUI = guiCam;
		return b;
	}

	static ControlType Controls(string name, Transform parent)
	{
		ControlType type = Obj(name, parent).AddComponent<ControlType>();
		// Gas and brake sit at the bottom right and steering at the bottom left, all 96 pixels up.
		// Each control scheme gets its own four pads, named after the scheme.
		type.up = Pad(name + "Gas", type.transform, 740, 96);
		type.down = Pad(name + "Brake", type.transform, 640, 96);
		type.left = Pad(name + "Left", type.transform, 50, 96);
		type.right = Pad(name + "Right", type.transform, 150, 96);
		return type;
	}

	/// <summary>A lane's closed path, clockwise from the start line, d units outside the road's centre line, its corners cut.</summary>
	static Vector3[] Lane(float d)
	{
		// A positive d moves the lane outward. Lane(2.5) spans x -2.5 to 162.5 and z 17.5 to
		// 302.5: 900 round, less 2.34 at each of the four cut corners, about 890.6. Lane(-2.5)
		// runs inside at about 850.6. The points lie 8 above the road, at y 25.4.
		float x0 = -d, x1 = Width + d, z0 = Bottom - d, z1 = Top + d, y = RoadY + 8;
		// The first and last points coincide at (x0, RoadStart), and from there the path runs up
		// the x0 side.
		return new[] { new Vector3(x0, y, RoadStart), new Vector3(x0, y, z1 - Cut), new Vector3(x0 + Cut, y, z1), new Vector3(x1 - Cut, y, z1), new Vector3(x1, y, z1 - Cut), new Vector3(x1, y, z0 + Cut), new Vector3(x1 - Cut, y, z0), new Vector3(x0 + Cut, y, z0), new Vector3(x0, y, z0 + Cut), new Vector3(x0, y, RoadStart) };
	}

	static AudioSource Sound(string name, Transform parent) { return Obj(name, parent).AddComponent<AudioSource>(); }

	/// <summary>
	/// Each menu is placed under gui and takes its layer, so in BuildMain every menu must be made
	/// after gui is set.
	/// </summary>
	static T Menu<T>(string name) where T : Menu, new() { return Obj(name, gui).AddComponent<T>(); }

	/// <summary>
	/// Build order matters here: each object is made before a field is pointed at it, the GUI
	/// camera exists before any pad or menu, and Menus gets its menus only at the end.
	/// </summary>
	static void BuildMain()
	{
		// Services, saved data and sound.
		Obj("OS", null).AddComponent<OS>();
		Obj("PlayerData", null).AddComponent<PlayerData>();
		Obj("Score", null).AddComponent<Score>();
		Obj("Links", null).AddComponent<Links>();
		Audio audio = Obj("Audio", null).AddComponent<Audio>();
		audio.music = Sound("Music", audio.transform);
		audio.nitro1 = Sound("Nitro1Sound", audio.transform);
		audio.nitro2 = Sound("Nitro2Sound", audio.transform);
		audio.gotPup = Sound("GotPupSound", audio.transform);
		audio.gotPup3 = Sound("GotPup3Sound", audio.transform);
		audio.ching = Sound("ChingSound", audio.transform);
		audio.whoosh = Sound("WhooshSound", audio.transform);
		audio.beep = Sound("BeepSound", audio.transform);
		GameObject moga = Obj("Moga", null);
		moga.AddComponent<Moga>();
		moga.AddComponent<Moga_Input>();
		Obj("MogaControllerManager", null).AddComponent<Moga_ControllerManager>();

		// Cameras: the GUI lies far from the world, so that no GUI collider touches it.
		GameObject mainCam = Obj("MainCamera", null);
		mainCam.AddComponent<Camera>();
		CamSmoothFollow follow = mainCam.AddComponent<CamSmoothFollow>();
		mainCam.AddComponent<CameraShake>();
		// Program finds this object by the name CameraNGUI to turn object positions into screen
		// points, so the name must stay.
		gui = Obj("CameraNGUI", null, 10000, 0, -5).transform;
		gui.gameObject.layer = UILayer;
		guiCam = gui.gameObject.AddComponent<Camera>();

		// The world: a two-lane road round the rectangle, its four straights overlapping at the corners, over off-road
		// ground that lies below the road surface, round the road and inside it.
		Material vertexLit = Mat("Mobile/VertexLit (Only Directional Lights)");
		GameObject land = Obj("Land", null);
		for (int i = 0; i < 4; i++)
		{
			bool side = i < 2;
			// Straights 0 and 1 run along z at x 0 and x 160; straights 2 and 3 run along x at z
			// 20 and z 300. Each is 10 wide and 10 longer than its side, so at the bottom-left
			// corner both cover x -5 to 5, z 15 to 25. Taking sizes as full extents, as with
			// Unity's BoxCollider, a box 1 high centred at RoadY - 0.5 has its top at RoadY, 17.4.
			GameObject road = Obj("Road", land.transform, side ? i * Width : Width / 2, RoadY - 0.5f, side ? (Bottom + Top) / 2 : (i == 2 ? Bottom : Top));
			road.layer = RoadLayer;
			Box(road, side ? 10 : Width + 10, 1, side ? Top - Bottom + 10 : 10);
			Draw(road, vertexLit);
		}
		// The ground's top is at 16.9, half a unit below the road, and it spans x -50 to 210 and z
		// -30 to 350, which is 45 beyond the road's outer edges.
		GameObject ground = Obj("Ground", land.transform, Width / 2, RoadY - 1, (Bottom + Top) / 2);
		// Only the ground carries the OffRoad tag; the road boxes keep the default.
		ground.tag = "OffRoad";
		Box(ground, Width + 100, 1, Top - Bottom + 100);
		Draw(ground, vertexLit);
		GameObject tree = Obj("Tree", land.transform, -12, RoadY + 3, RoadStart + 40);
		tree.AddComponent<Billboard>().lockX = true;
		Draw(tree, vertexLit);
		GameObject smoke = Obj("Smoke", null, 12, RoadY + 2, RoadStart + 80);
		Draw(smoke, Mat("echoLogin/Particles/Add", 512));
		smoke.AddComponent<SpriteSheetEcho>();
		GameObject water = Obj("Water", null, -20, RoadY - 0.2f, RoadStart + 300);
		Draw(water, Mat("Mobile/Particles/Alpha Blended"));
		// 3100 is past Unity's Transparent queue of 3000, so the water draws after ordinary
		// transparent objects.
		water.AddComponent<SetRenderQueue>().queue = 3100;

		// The map: two lane splines, the waypoint prefab, the coin pool and the power-up.
		Map map = Obj("Map", null).AddComponent<Map>();
		// trackPath1 gets the outer lane and trackPath2 the inner one. Below, traffic car 1
		// follows container 1 and car 2 follows container 2.
		map.trackPath1 = Obj("Track1", null).AddComponent<Spline>();
		map.trackPath1.points = Lane(2.5f);
		map.trackPath2 = Obj("Track2", null).AddComponent<Spline>();
		map.trackPath2.points = Lane(-2.5f);
		map.wayPoint = Engine.Prefab(() => Obj("WayPoint", null));
		map.wayPointContainer1 = Obj("WayPoints1", null).transform;
		map.wayPointContainer2 = Obj("WayPoints2", null).transform;
		map.mask = 1 << RoadLayer;
		// The pool starts at y -100 and the coin at y -50, both below the ground at 16.9.
		map.coinPool = Obj("CoinPool", null, 0, -100, 0).AddComponent<ObjectPool>();
		map.coinPool.total = 40;
		GameObject coin = Obj("Coin", null, 0, -50, 0);
		Material coinMat = Mat("Mobile/Unlit");
		Draw(coin, coinMat);
		coin.AddComponent<Spin>();
		Coin coinScript = coin.AddComponent<Coin>();
		// @object is the field named object, escaped because object is a C# keyword.
		map.coinPool.@object = coin;
		PowerUp pup = Obj("PowerUp", null).AddComponent<PowerUp>();
		pup.gameObject.AddComponent<Spin>();
		pup.bubbleMat = Mat("Mobile/Particles/Additive");
		pup.pupMat = Mat("Mobile/Unlit");
		pup.pups = new[] { Obj("PupRepair", pup.transform), Obj("PupMagnet", pup.transform), Obj("PupMultiplier", pup.transform), Obj("PupCoins", pup.transform) };
		map.pup = pup;

		// Traffic: one car a lane, four models each, wheels that follow their colliders; and the van on lane 2.
		AICar_Script[] traffic = new AICar_Script[2];
		for (int i = 0; i < 2; i++)
		{
			// Each traffic car starts at y -20, below the ground, with a 2 by 1 by 4 box like the
			// player's.
			GameObject car = Obj("TrafficCar" + (i + 1), null, 0, -20, 0);
			car.AddComponent<Rigidbody>();
			Box(car, 2, 1, 4);
			AICar_Script ai = car.AddComponent<AICar_Script>();
			ai.waypointContainer = (i == 0 ? map.wayPointContainer1 : map.wayPointContainer2).gameObject;
			ai.GearRatio = new[] { 3.5f, 2.5f, 1.8f, 1.3f, 1f };
			ai.carModels = new GameObject[4];
			for (int m = 0; m < 4; m++) ai.carModels[m] = Obj("Model" + m, car.transform);
			// Only the front wheels get colliders. Each visual wheel sits at the same local point
			// as its collider: x -0.9 on the left, 0.9 on the right.
			ai.FrontLeftWheel = Obj("ColliderFL", car.transform, -0.9f, -0.3f, 1.4f).AddComponent<WheelCollider>();
			ai.FrontRightWheel = Obj("ColliderFR", car.transform, 0.9f, -0.3f, 1.4f).AddComponent<WheelCollider>();
			Obj("WheelFL", car.transform, -0.9f, -0.3f, 1.4f).AddComponent<WheelAlignment_Script>().CorrespondingCollider = ai.FrontLeftWheel;
			Obj("WheelFR", car.transform, 0.9f, -0.3f, 1.4f).AddComponent<WheelAlignment_Script>().CorrespondingCollider = ai.FrontRightWheel;
			traffic[i] = ai;
		}
		map.car1 = traffic[0];
		map.car2 = traffic[1];
		// The van starts at x 2.5, on the inner lane's line (Lane(-2.5) has x0 = 2.5), 90 past the
		// start line.
		GameObject van = Obj("Van", null, 2.5f, RoadY + 0.5f, RoadStart + 90);
		van.AddComponent<Rigidbody>();
		van.AddComponent<AISteer>();

		// The on-screen wheel starts before Director resets it.
		SteeringWheel wheel = Obj("SteeringWheel", null).AddComponent<SteeringWheel>();

		// The player car with its three front triggers.
		GameObject carGo = Obj("PlayerCar", null, -2.5f, RoadY + 0.54f, RoadStart);
		// The layer is set before the children are made, so the triggers and markers below inherit
		// layer 8.
		carGo.layer = CarLayer;
		carGo.AddComponent<Rigidbody>();
		Box(carGo, 2, 1, 4);
		Draw(carGo, Mat("Mobile/Bumped Specular (1 Directional Light)"));
		CarControl carControl = carGo.AddComponent<CarControl>();
		carGo.AddComponent<CarSound>();
		Player player = carGo.AddComponent<Player>();
		player.carControl = carControl;
		player.carDamage = carGo.AddComponent<CarVisuals>();
		// The types come from array order: 0 is the narrow front trigger, 1 the corner strip and 2
		// the long side box.
		TrigFront[] trigs = { Obj("TrigFront", carGo.transform, 0, 0, 2.3f).AddComponent<TrigFront>(), Obj("TrigCorners", carGo.transform, 0, 0, 2.05f).AddComponent<TrigFront>(), Obj("TrigSides", carGo.transform).AddComponent<TrigFront>() };
		// The car box's front is at z 2. Against it, the front trigger spans z 2.0 to 2.6 and is
		// 0.8 wide. The corner strip spans z 1.9 to 2.2 and is 2.1 wide. The side box is 2.3 wide,
		// reaching 0.15 past each side, and 3.4 long.
		Box(trigs[0].gameObject, 0.8f, 0.6f, 0.6f, true);
		Box(trigs[1].gameObject, 2.1f, 0.6f, 0.3f, true);
		Box(trigs[2].gameObject, 2.3f, 0.6f, 3.4f, true);
		for (int t = 0; t < 3; t++) trigs[t].type = t;
		player._mag = Obj("Mag", carGo.transform, 0, 0, 1).transform;
		player.lightsRear = Obj("LightsRear", carGo.transform, 0, 0, -2);
		player.nitro1 = Obj("Nitro1", carGo.transform, 0, 0, -2.2f);
		player.nitro2 = Obj("Nitro2", carGo.transform, 0, 0, -2.2f);
		player.snowLeft = Obj("SnowLeft", carGo.transform, -1, -0.5f, -1.5f).AddComponent<ParticleSystem>();
		player.snowRight = Obj("SnowRight", carGo.transform, 1, -0.5f, -1.5f).AddComponent<ParticleSystem>();
		player.crash = new[] { Sound("CrashSound1", carGo.transform), Sound("CrashSound2", carGo.transform) };
		player.map = map;
		// CamSmoothFollow.ResetCam needs this target. With the car facing +z at (-2.5, 17.94, 50),
		// the wanted position is 8 behind and 3.5 up, at (-2.5, 21.44, 42).
		follow.target = carGo.transform;

		// Director, menus and developer tools.
		Director director = Obj("Director", null).AddComponent<Director>();
		director.player = player;
		director.map = map;
		director.pup = pup;
		director.cam = follow;
		Menus menus = Obj("Menus", null).AddComponent<Menus>();

		// The GUI: the HUD first, with the on-screen controls made after Player and Director.
		HUD hud = Menu<HUD>("HUD");
		Transform h = hud.transform;
		// The developer tools sit in the HUD: Escape restarts a run, while on the title it quits.
		_DEV dev = Obj("DEV", h).AddComponent<_DEV>();
		dev.land = land;
		hud.sfx_coin = Sound("CoinSound", h);
		hud.txt_timer = Label("Timer", h, 0, 0.85f);
		hud.txt_dist = Label("Distance", h, -0.8f, 0.85f);
		hud.txt_coins = Label("Coins", h, 0.8f, 0.85f);
		hud.mult = Obj("Mult", h, 0.8f, 0.65f);
		// MultBurst and the multiplier sprite below are both children of mult, so scaling mult
		// scales both.
		hud.multBurst = Tween<TweenAlpha>(Obj("MultBurst", hud.mult.transform), 0.3f);
		hud.multTweenScale = Tween<TweenScale>(hud.mult, 0.2f);
		// The scale pops from 1.5 down to the default of one over 0.2 s.
		hud.multTweenScale.from = new Vector3(1.5f, 1.5f, 1);
		hud.multSprite = Sprite("Multiplier", hud.mult.transform, 0, 0, "mult_1");
		hud.multTweenRot = Tween<TweenRotation>(hud.multSprite.gameObject, 1);
		// One full turn about z, 0 to 360 degrees, over 1 s.
		hud.multTweenRot.to = new Vector3(0, 0, 360);
		hud.coinMat = coinMat;
		hud.damageBar = Obj("DamageBar", h, -1.5f, -0.2f).transform;
		// The bar is 0.1 wide and 2 high. pup.healthBar below is this same transform.
		hud.damageBar.localScale = new Vector3(0.1f, 2, 1);
		hud.butPause = Btn("Pause", h, 1.5f, 0.85f, h.gameObject, "PauseGame");
		// butPause stays first in the array; the three developer buttons call methods on dev.
		hud.buttons = new[] { hud.butPause, Btn("DevEcho", h, -1.3f, 0.55f, dev.gameObject, "ChangeToEcho"), Btn("DevLand", h, -1.3f, 0.35f, dev.gameObject, "HideLand"), Btn("DevShaders", h, -1.3f, 0.15f, dev.gameObject, "SwitchShaders") };
		player.needle = Obj("Needle", h, 1.3f, -0.2f).transform;
		player.silver = Obj("SilverMark", h, 1.3f, -0.2f).transform;
		player.gold = Obj("GoldMark", h, 1.3f, -0.2f).transform;
		// The array order gives index 0 to tilt, 1 to wheel and 2 to buttons. The swipe control
		// goes on scheme 2 and the wheel sprite under scheme 1.
		player.controlTypes = new[] { Controls("ControlsTilt", h), Controls("ControlsWheel", h), Controls("ControlsButtons", h) };
		SwipeControl swipe = player.controlTypes[2].gameObject.AddComponent<SwipeControl>();
		swipe.carcon = carControl;
		wheel.wheelGUI = Obj("WheelSprite", player.controlTypes[1].transform, -1.4f, -0.45f).transform;
		wheel.NGUIWheel = wheel.wheelGUI.gameObject.AddComponent<UISprite>();
		wheel.NGUIWheel.spriteName = "wheel";
		wheel.guiCam = guiCam;
		wheel.wheelTexture = new Texture2D(256, 256);
		pup.healthBar = hud.damageBar;
		pup.overlayMag = Obj("OverlayMagnet", h);
		pup.magColorTween = Tween<TweenColor>(pup.overlayMag, 0.5f);
		pup.overlayMult = Obj("OverlayMultiplier", h);
		pup.multColorTween = Tween<TweenAlpha>(pup.overlayMult, 0.5f);
		pup.overlayCoin = Obj("OverlayCoins", h);
		pup.coinColorTween = Tween<TweenAlpha>(pup.overlayCoin, 0.5f);
		pup.overlayRepair = Obj("OverlayRepair", h);
		pup.repairColorTween = Tween<TweenAlpha>(pup.overlayRepair, 0.5f);
		coinScript.hud = hud;
		foreach (TrigFront trig in trigs) trig.hud = hud;
		player.hud = hud;
		player.butPause = hud.butPause;
		player.wheel = wheel;
		director.hud = hud;
		director.wheel = wheel;

		// Overlays outside the HUD, which is hidden when the car dies.
		player.timesup = Tween<TweenScale>(Obj("TimesUp", gui), 0.5f);
		player.timesup.from = Vector3.zero;
		player.glass = Obj("Glass", gui);
		player.glassSmash = Obj("GlassSmash", gui).AddComponent<ParticleSystem>();
		Label("MogaUnplugged", gui, 0, 0, "Controller disconnected: touch or press A to go on");
		GameObject fpsAnchor = Obj("FpsAnchor", gui);
		// Anchors the fps label's parent to the bottom left of the screen, through the GUI camera.
		GUI_3D anchor = fpsAnchor.AddComponent<GUI_3D>();
		anchor.posX = X.left;
		anchor.posY = Y.bottom;
		anchor.cameraGUI = guiCam;
		UILabel fps = Label("Fps", fpsAnchor.transform, 0.2f, 0.05f);
		// The counter writes into the same label it sits on.
		fps.gameObject.AddComponent<_FramesPerSecond>().txt_timer = fps;

		// Title.
		MenuTitle title = Menu<MenuTitle>("TitleMenu");
		title.menu = Obj("TitlePanel", title.transform);
		title.tweenFreeway = Slide(Obj("LogoFreeway", title.transform, 0, 0.6f), 1, 0.255f);
		title.tweenFrenzy = Tween<TweenScale>(Obj("LogoFrenzy", title.transform, 0, 0.45f), 0.3f);
		// LogoFrenzy scales up from zero to one over 0.3 s.
		title.tweenFrenzy.from = Vector3.zero;
		Transform tp = title.menu.transform;
		// Play calls StartGame on the Director; Options and Upgrades call the title menu itself.
		title.buttons = new[] { Btn("Play", tp, 0, 0.1f, director.gameObject, "StartGame"), Btn("Options", tp, 0, -0.2f, title.gameObject, "OpenOptions"), Btn("Upgrades", tp, 0, -0.5f, title.gameObject, "OpenUpgrades") };
		MenuController titleNav = title.gameObject.AddComponent<MenuController>();
		// The nav holds the same array object as title.buttons, not a copy.
		titleNav.buttons = title.buttons;
		titleNav.hl = Obj("TitleHighlight", title.transform).transform;

		// Options, with the controls menu over them.
		MenuOptions options = Menu<MenuOptions>("OptionsMenu");
		options.options = Obj("OptionsPanel", options.transform);
		MenuControls controls = Menu<MenuControls>("ControlsMenu");
		options.controls = controls.gameObject;
		// The two menus point at each other: options.controls is the controls object, and
		// controls.menu is the options panel.
		controls.menu = options.options;
		Transform panel = options.options.transform;
		options.buttons = new[] { Btn("Sound", panel, 0, 0.3f, options.gameObject, "MuteSound"), Btn("Controls", panel, 0, 0, options.gameObject, "OpenControls"), Btn("OptionsBack", panel, 0, -0.3f, options.gameObject, "Back") };
		// Tilt, Wheel and Buttons pass 1, 2 and 3, in the same order as player.controlTypes 0 to
		// 2. ControlsBack calls CloseControls on the options menu, not on controls.
		controls.buttons = new[] { Btn("Tilt", controls.transform, -1, 0.2f, controls.gameObject, "SetControlType", 1), Btn("Wheel", controls.transform, 0, 0.2f, controls.gameObject, "SetControlType", 2), Btn("Buttons", controls.transform, 1, 0.2f, controls.gameObject, "SetControlType", 3), Btn("ControlsBack", controls.transform, 0, -0.6f, options.gameObject, "CloseControls") };

		// Pause.
		MenuPause pause = Menu<MenuPause>("PauseMenu");
		pause.butPause = hud.butPause;
		// Every button name differs from every other (Retry and PauseRetry, for example), because
		// Program's click command finds objects by name.
		pause.buttons = new[] { Btn("Resume", pause.transform, 0, 0.3f, pause.gameObject, "Resume"), Btn("PauseRetry", pause.transform, 0, 0, pause.gameObject, "Retry"), Btn("PauseTitle", pause.transform, 0, -0.3f, pause.gameObject, "BackToTitle") };

		// Upgrades shop: four bars of five notches.
		MenuUpgrades upgrades = Menu<MenuUpgrades>("UpgradesMenu");
		Transform u = upgrades.transform;
		upgrades.txt_coins = Label("CoinTotal", u, 0, 0.85f);
		// Bars and notches are numbered from 1 (upgradeType 1 to 4, notch 1 to 5), so each array
		// is one longer than it needs and slot 0 stays empty. info[0] is blank for the same
		// reason.
		upgrades.upgradeBars = new UpgradeBar[5];
		string[] info = { "", "Power-up chance ", "Power-up time ", "Armour ", "Nitro ", };
		Button[] shopButtons = new Button[7];
		for (int i = 1; i <= 4; i++)
		{
			// The rows step down by 0.3, from y 0.6 for bar 1 to -0.3 for bar 4; the notches run
			// from x 0.1 to 0.5.
			float y = 0.9f - 0.3f * i;
			UpgradeBar bar = Obj("UpgradeBar" + i, u, 0, y).AddComponent<UpgradeBar>();
			bar.upgradeType = i;
			bar.subText = info[i];
			bar.subTextLabel = Label("Info" + i, bar.transform, -0.8f, 0);
			bar.notches = new UpgradeNotch[6];
			for (int n = 1; n <= 5; n++)
			{
				bar.notches[n] = Obj("Notch" + i + "_" + n, bar.transform, 0.1f * n, 0).AddComponent<UpgradeNotch>();
				bar.notches[n].hl = Obj("Notch" + i + "_" + n + "On", bar.notches[n].transform);
			}
			// The buy buttons fill shopButtons 0 to 3, and Like, BuyCoins and Back take 4 to 6.
			// likeButton and buybutton are read from slots 4 and 5.
			shopButtons[i - 1] = Btn("Buy" + i, bar.transform, 1, 0, bar.gameObject, "BuyUpgrade");
			bar.butLabel = Label("Price" + i, shopButtons[i - 1].transform, 0, 0);
			upgrades.upgradeBars[i] = bar;
		}
		shopButtons[4] = Btn("Like", u, -1, -0.7f, u.gameObject, "OpenLinkFB");
		shopButtons[5] = Btn("BuyCoins", u, 0, -0.7f, u.gameObject, "buycoins");
		shopButtons[6] = Btn("UpgradesBack", u, 1, -0.7f, u.gameObject, "Back");
		upgrades.buttons = shopButtons;
		upgrades.likeButton = shopButtons[4].gameObject;
		upgrades.buybutton = shopButtons[5].gameObject;

		// Game over.
		MenuGameOver gameOver = Menu<MenuGameOver>("GameOverMenu");
		Transform g = gameOver.transform;
		gameOver.tweenBlack = Tween<TweenAlpha>(Obj("Black", g), 0.3f);
		GameObject stats = Obj("Stats", g, 0, 0.3f);
		gameOver.tweenStats = Slide(stats, 2, 0.3f);
		gameOver.txt_dist = Label("GameOverDistance", stats.transform, -0.5f, 0);
		gameOver.txt_coins = Label("GameOverCoins", stats.transform, 0.5f, 0);
		GameObject score = Obj("ScorePanel", g, 0, 0.6f);
		gameOver.tweenScore = Slide(score, 2, 0.3f);
		gameOver.txt_total = Label("Total", score.transform, 0, 0);
		gameOver.menu = Obj("GameOverButtons", g);
		Transform gb = gameOver.menu.transform;
		// Retry and GameOverTitle call the Director; GameOverUpgrades calls the game-over menu.
		gameOver.buttons = new[] { Btn("Retry", gb, -1, -0.5f, director.gameObject, "Retry"), Btn("GameOverUpgrades", gb, 0, -0.5f, g.gameObject, "OpenUpgrades"), Btn("GameOverTitle", gb, 1, -0.5f, director.gameObject, "BackToTitle") };
		MenuController gameOverNav = g.gameObject.AddComponent<MenuController>();
		gameOverNav.buttons = gameOver.buttons;
		gameOverNav.hl = Obj("GameOverHighlight", gb).transform;
		// Left and right both call FocusOn on the game-over menu, and the B button goes back to
		// the title through the Director.
		gameOverNav.moveLeftTarget = gameOverNav.moveRightTarget = g.gameObject;
		gameOverNav.moveLeftFunc = gameOverNav.moveRightFunc = "FocusOn";
		gameOverNav.bButtonTarget = director.gameObject;
		gameOverNav.bButtonFunc = "BackToTitle";

		menus._hud = hud;
		menus._title = title;
		menus._options = options;
		menus._controls = controls;
		menus._pause = pause;
		menus._upgrades = upgrades;
		menus._gameOver = gameOver;
	}

	/// <summary>The store scene: one NGUI button that goes back.</summary>
	static void BuildStore()
	{
		// The store scene makes its own CameraNGUI, with the same name and position, and replaces
		// the static gui and guiCam.
		gui = Obj("CameraNGUI", null, 10000, 0, -5).transform;
		guiCam = gui.gameObject.AddComponent<Camera>();
		Label("StoreTitle", gui, 0, 0.6f, "Coin store");
		GameObject back = Obj("Back", gui, 0, -0.6f);
		Box(back, 0.6f, 0.16f, 0.1f);
		back.AddComponent<backbut>();
	}

	/// <summary>A root, three nested objects, then the banner.</summary>
	static GameObject BuildHouseAd()
	{
		// The root sits at x 10000, in the same far-off region as the GUI camera.
		GameObject root = Obj("HouseAdRoot", null, 10000, 0, 0);
		Transform t = root.transform;
		// Each pass makes the next object under the previous one and moves t down to it, so the
		// chain is HouseAdRoot, Anchor, Panel, Frame.
		foreach (string name in new[] { "Anchor", "Panel", "Frame" }) t = Obj(name, t).transform;
		GameObject banner = Obj("Banner", t, 1.2f, 0.6f);
		banner.AddComponent<UITexture>();
		// Program's click command centres the mouse on this box.
		Box(banner, 0.6f, 0.5f, 0.1f);
		banner.AddComponent<houseadnew>();
		return root;
	}
}
