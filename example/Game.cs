// The engine's part of the game, on the stand-in of stubs/UnityEngine: builds each level the
// scripts load, runs frames from typed lines, and prints what the screen shows and what is heard.
// The line syntax is in README.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Game
{
	public static void Main()
	{
		Load("mainmenu");
		Console.WriteLine(Application.loadedLevelName);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Console.WriteLine(Run(line));
	}

	/// <summary>Loads a level afresh, as the game starts.</summary>
	public static void Load(string level)
	{
		Engine.levels["mainmenu"] = MainMenu;
		Engine.levels["This One2"] = ThisOne2;
		Engine.levels["sdf"] = OldRig;
		Engine.levels["sdfv4"] = OldRig;
		Time.timeScale = 1;
		AudioListener.pause = false;
		Engine.quit = false;
		Engine.held = new HashSet<string>();
		Engine.LoadLevel(level);
	}

	/// <summary>"N keys..." runs N frames holding them; "show NAME" prints an object.</summary>
	public static string Run(string line)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 2 && words[0] == "show") return Show(words[1].Replace('_', ' '));
		HashSet<string> keys = new HashSet<string>();
		float mx = 0, my = 0, value;
		string click = null;
		float? slider = null;
		if (words.Length == 0 || !int.TryParse(words[0], out int count) || count < 0) return "cannot read: " + line;
		foreach (string word in words.Skip(1))
		{
			string[] pair = word.Split('=');
			if (pair.Length == 1) keys.Add(word.Replace('_', ' '));
			else if (pair[0] == "click") click = pair[1].Replace('_', ' ');
			else if (!float.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value)) return "cannot read: " + line;
			else if (pair[0] == "mx") mx = value;
			else if (pair[0] == "my") my = value;
			else if (pair[0] == "slider") slider = value;
			else return "cannot read: " + line;
		}
		Engine.heard.Clear();
		Engine.held = keys;
		Engine.mouseX = mx;
		Engine.mouseY = my;
		Engine.slider = slider;
		Engine.click = click;
		for (int frame = 0; frame < count && !Engine.quit; frame++) Engine.Frame();
		string shown = Application.loadedLevelName + (Engine.quit ? " (quit)" : "");
		foreach (GuiCall call in Engine.drawn) shown += "\n  " + call;
		return shown + "\n  heard: " + string.Join(", ", Engine.heard.Distinct());
	}

	static string Show(string name)
	{
		GameObject go = Engine.objects.Find(o => o.name == name);
		if (go == null) return "no object " + name;
		string text = name + " at " + go.transform.position + (go.activeInHierarchy ? " active" : " inactive");
		foreach (Component c in go.GetComponents(typeof(Component)))
		{
			if (c is Transform) continue;
			text += "\n  " + c.GetType().Name + (c is Behaviour && !((Behaviour)c).enabled ? " (disabled)" : "") + ":";
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			foreach (MemberInfo m in t.GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
			{
				object v;
				if (m is FieldInfo) v = ((FieldInfo)m).GetValue(c);
				else if (m is PropertyInfo && ((PropertyInfo)m).GetIndexParameters().Length == 0) v = ((PropertyInfo)m).GetValue(c);
				else continue;
				text += " " + m.Name + "=" + Format(v);
			}
		}
		return text;
	}

	static string Format(object v)
	{
		if (v is Material) return ((Material)v).color.ToString();
		if (v is Array) return "[" + string.Join(", ", ((Array)v).Cast<object>().Select(Format)) + "]";
		return v == null || (v is UnityEngine.Object && !(UnityEngine.Object)v) ? "null" : v.ToString();
	}

	static GameObject Make(string name, float x, float y, float z, string tag = "Untagged", GameObject parent = null)
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.parent = parent == null ? null : parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>An object with a sphere collider.</summary>
	static GameObject Solid(string name, float x, float y, float z, string tag = "Untagged", float radius = 0.5f, bool trigger = false)
	{
		GameObject go = Make(name, x, y, z, tag);
		SphereCollider c = go.AddComponent<SphereCollider>();
		c.radius = radius;
		c.isTrigger = trigger;
		return go;
	}

	static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }
	static Texture2D Art(string name, int width, int height) { return new Texture2D(width, height) { name = name }; }
	static AudioClip Clip(string name, float length = 1) { return new AudioClip(name, length); }
	static GUISkin Skin(string name) { return new GUISkin { name = name }; }

	static void MainMenu()
	{
		menuscreen menu = Add<menuscreen>(Make("Menu", 0, 0, 0));
		menu.Buttonskin = Skin("Buttons");
		menu.CreditsSkin = Skin("Credits");
	}

	/// <summary>The forest: signs, photos, pickups, corpses, the gate and a strip of triggers along +z from the start; the car, screamers and Sluggy by the places the scripts fix.</summary>
	static void ThisOne2()
	{
		GameObject player = Make("PlayerBn", 0, 1, 0, "Player");
		Add<CharacterController>(player);
		Add<AudioSource>(player);
		AudioSource steps = Add<AudioSource>(player), breath = Add<AudioSource>(player);
		GameObject cam = Make("Main Camera", 0, 0.8f, 0, "MainCamera", player);
		Add<Camera>(cam);
		Add<FPSMouseLook>(cam).RotXY = FPSMouseLook.RotationAxis.MouseY;
		Add<Signpopuptext>(cam);
		GameObject deoderant = Make("Deoderant", 0, 0, 0);
		Add<Rigidbody>(deoderant);
		Add<throwItem>(cam).DeoderantPrefab = Engine.Prefab(deoderant);
		GameObject spot = Make("Spotlight", 0.3f, -0.2f, 0.3f, "Torchlight", cam);
		Light beam = Add<Light>(spot);
		beam.intensity = 2.5f;
		beam.range = 30;
		Add<LightBehavior>(spot);
		Add<TorchBackOn>(spot);
		GameObject torch = Make("Torch", 0, 0, 0, "Untagged", spot);
		Add<ShowTorch>(torch).Showtorch = true;
		Add<MeshRenderer>(Make("TorchMesh", 0, 0, 0, "Untagged", torch));
		GameObject glow = Make("Glow", 0, 0, 0.2f, "Untagged", spot);
		Add<Light>(glow).intensity = 0;
		GameObject heldRadio = Make("HeldRadio", 0.3f, -0.3f, 0.4f, "Untagged", cam);
		Add<MeshRenderer>(heldRadio);
		heldRadio.SetActive(false);
		Renderer overlay = Add<MeshRenderer>(Make("Static", 0, 0, 0.3f, "Untagged", cam));
		overlay.material.color = new Color(0, 0, 0, 0);
		GameObject radio = Solid("Radio", 0, 0, 0, "RadioItem");
		Add<Rigidbody>(radio);
		Engine.Prefab(radio);

		FPSInputControllerB controller = Add<FPSInputControllerB>(player);
		controller.audioWalk = steps;
		controller.audioBreathing = breath;
		controller.breathing = Clip("breathing", 2);
		controller.defaultFloorWalk = new[] { Clip("step", 0.5f) };
		controller.defaultFloorRun = new[] { Clip("run", 0.3f) };
		controller.gravelFloorWalk = new[] { Clip("gravelstep", 0.5f) };
		PlayerManager manager = Add<PlayerManager>(player);
		manager.heldRadio = heldRadio;
		manager.radioObject = radio.GetComponent<Rigidbody>();
		manager.chargeSound = Clip("charge", 5);
		manager.blastSound = Clip("blast", 4);
		manager.powerDown = Clip("powerdown", 3);
		manager.blownLight = Clip("blownlight");
		manager.creepSoundSource = Add<AudioSource>(cam);
		manager.creepSound = Clip("drum", 1.5f);
		manager.lightEffect = Add<torchEffect>(glow);
		manager.radioGUIText = Art("radio", 64, 64);
		manager.signexamineGUIText = Art("examine", 200, 50);
		manager.pickupGUIText = Art("pickup", 100, 40);
		manager.examinePhoto = Art("photo1", 400, 300);
		manager.examinePhotoTwo = Art("photo2", 400, 300);
		manager.staticRenderer = overlay;
		manager.JuiceFont = new Font { name = "Juice" };

		string[] signs = { "sign1", "sign2", "sign3", "sign4", "sign5", "sign6", "SignAfterGate", "photoOne", "photoTwo" };
		for (int i = 0; i < signs.Length; i++) Solid(signs[i], 0, 1.8f, 10 * (i + 1), signs[i]);
		Solid("RadioOnTable", 0, 1.8f, 100, "RadioItem");
		pickupClue clues = Add<pickupClue>(player);
		clues.torchonground = Solid("TorchOnTable", 0, 1.8f, 110, "torchpickup");
		clues.key = Solid("Key", 0, 1.8f, 120, "ItemKey");
		clues.Radiopickup = Solid("Radio1", 0, 1.8f, 130, "RadioItem1");
		clues.Radiopickup2 = Solid("Radio2", 0, 1.8f, 140, "RadioItem2");
		clues.torchonground2 = Solid("Torch2", 0, 1.8f, 150, "torchonground2");
		clues.torchonground3 = Solid("Torch3", 0, 1.8f, 160, "torchonground3");
		markcorpses marker = Add<markcorpses>(player);
		marker.Unmarkedcorpse = Make("Corpse1", 0, 0.3f, 170);
		marker.Unmarkedcorpse2 = Make("Corpse2", 0, 0.3f, 180);
		marker.Markedcorpse = Engine.Prefab(Make("MarkedCorpse", 0, 0, 0));
		marker.Screamer = Clip("scream", 2);

		GameObject gate = Solid("ToriiGateFBX", 0, 1, 190, "Untagged", 1.5f, true);
		Add<Animation>(gate);
		Add<AudioSource>(gate);
		OPengate opener = Add<OPengate>(gate);
		opener.gateObj = gate;
		opener.gateSound = Clip("gate", 2);
		Solid("Goodcar", 45, 1, 580, "Untagged", 1.5f, true);
		Add<WalkOnGravel>(Solid("GravelPath", 0, 1, 210, "Gravel", 3, true));
		Add<WalkOnWood>(Solid("Boardwalk", 0, 1, 220, "Untagged", 3, true));
		Add<changerendersettings>(Solid("Shrine", 0, 1, 230, "Untagged", 1, true));
		Add<destroypickups>(Solid("Lantern", 0, 1, 240, "Untagged", 1, true));
		Add<destroyshit>(Solid("Branch", 0, 1, 250, "Untagged", 1, true));
		Add<blockgatecollider>(Solid("GateBlock", 0, 1, 260, "Untagged", 1, true));
		GameObject chime = Solid("Chime", 0, 1, 270, "Untagged", 1, true);
		Add<AudioSource>(chime);
		Add<playSoundCollision>(chime).collisionSound = Clip("pickup");
		deathscript death = Add<deathscript>(Solid("DeathMark", 0, 1, -20, "Untagged", 1, true));
		death.youaredead = Art("youaredead", 587, 115);
		death.bloodspat = death.bloodspat2 = Art("bloodspat", 250, 200);
		Solid("ClosedSign", -10, 1.8f, 12, "closedsign");
		Solid("Fence", -10, 1.8f, 11, "Untagged").layer = 12;
		Solid("CliffDeathCube", -20, 1, 0, "Untagged", 1, true);
		Add<changelevel>(Solid("LevelExit", 20, 1, 0, "Untagged", 1, true));
		Add<killedscript>(Solid("KillZone", 40, 1, 0, "Untagged", 1, true));

		GameObject mirotro = Solid("Mirotro", 0, 1, -80, "MirotroEnemy", 1, true);
		Add<EnemyScript>(mirotro);
		Add<chaseplayer>(Make("Ghost", -30, 1, 30));
		GameObject spawner = Make("Spawner", -30, 1, -30);
		Add<TestScript>(spawner);
		spawnenemy spawn = Add<spawnenemy>(spawner);
		spawn.spawnpoint = Make("SpawnPoint", 0, 0, 2, "Untagged", spawner).transform;
		spawn.demongirl = Engine.Prefab(Make("demongirl", 0, 0, 0));

		GameObject slugPath = Make("SluggyPath", 0, 0, 0);
		iTweenPath path = Add<iTweenPath>(slugPath);
		path.pathName = "SluggyPath";
		path.nodes.AddRange(new[] { new Vector3(246, 1, 667), new Vector3(266, 1, 667), new Vector3(266, 1, 647) });
		GameObject sluggy = Solid("Sluggy", 0, 0, 0, "Untagged", 1, true);
		Add<Animation>(sluggy);
		Add<AIChase>(sluggy).pathName = "SluggyPath";
		Add<Spawnsluggy>(Solid("SluggyTrigger", 246, 1, 620, "Untagged", 2, true)).Sluggy = Engine.Prefab(sluggy);

		GameObject iwazaru = Make("Iwazaru", 209, 1, 360);
		Add<Animation>(iwazaru);
		Add<AudioSource>(iwazaru);
		summonaddstosscreamer screamer = Add<summonaddstosscreamer>(iwazaru);
		screamer.Target = player;
		screamer.scream = Clip("scream", 2);
		GameObject iwazaru2 = Make("Iwazaru2", 150, 1, 300);
		Add<Animation>(iwazaru2);
		Add<AudioSource>(iwazaru2);
		Add<sumunadds2>(iwazaru2).scream = Clip("scream2", 2);
		screamer.Wangel = Chaser("Wangel");
		Runner("Wangel", 209, 390, iwazaru, null);
		Runner("Wangel1", 239, 360, iwazaru, null);
		Runner("Wangel2", 150, 330, iwazaru, iwazaru2).GetComponent<RUntowardsscreamerscript>().enabled = false;

		loadmenufromanywhere menu = Add<loadmenufromanywhere>(player);
		menu.youaredead = death.youaredead;
		menu.bloodspat = menu.bloodspat2 = death.bloodspat;
		menu.Buttonskin = Skin("Buttons");
		menu.Otherskin = Skin("Options");
		menu.Wangel1 = Chaser("Wangel1");
		Add<FPSMouseLook>(player).RotXY = FPSMouseLook.RotationAxis.MouseX;
	}

	/// <summary>A Wangel prefab that chases the player with EnemyScript from the start.</summary>
	static GameObject Chaser(string name)
	{
		GameObject chaser = Solid(name, 0, 0, 0, "WangelEnemy", 0.5f, true);
		Add<EnemyScript>(chaser);
		return Engine.Prefab(chaser);
	}

	/// <summary>A Wangel that walks to its screamer and then chases with EnemyScript; with a second screamer, runtoplayer2 waits to take it there.</summary>
	static GameObject Runner(string name, float x, float z, GameObject screamer, GameObject screamer2)
	{
		GameObject runner = Solid(name, x, 1, z, "WangelEnemy", 0.5f, true);
		Add<Animation>(runner);
		Add<RUntowardsscreamerscript>(runner).Iwazaru = screamer;
		Add<EnemyScript>(runner).enabled = false;
		if (screamer2 != null)
		{
			runtoplayer2 second = Add<runtoplayer2>(runner);
			second.Iwazaru2 = screamer2;
			second.enabled = false;
		}
		return runner;
	}

	/// <summary>The older rig: the level that changelevel and killedscript load.</summary>
	static void OldRig()
	{
		GameObject player = Make("Player", 0, 1, 0, "Player");
		Add<CharacterController>(player);
		Add<AudioSource>(player);
		FPSInputController controller = Add<FPSInputController>(player);
		controller.beating = Clip("heartbeat");
		controller.staticEffect = true;
		Add<walk>(player);
		GameObject cam = Make("Main Camera", 0, 0.8f, 0, "MainCamera", player);
		Add<Camera>(cam);
		Add<GUItest>(cam);
		Add<MeshRenderer>(Make("StaticObject", 0, 0, 0.3f, "Untagged", cam));
		Solid("Enemy", 0, 1, 40, "Enemy", 1, true);
		GameObject ghost = Make("ghostaimobwithanimation", 20, 1, 20);
		Add<Scriptswitch>(ghost);
		Add<chaseplayer>(ghost);
		Add<FollowPath>(ghost);
	}
}
