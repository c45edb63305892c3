// The game's scenes as Unity's scene files would hold them: each object is named after the field that points at it.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	public static void Start(string scene)
	{
		// Registration order is the build order for Application.LoadLevel(int): MainMenu is 0,
		// Level01 is 4 and Wins is 6. Every builder must be in the table before the Load below
		// calls one.
		Engine.scenes["MainMenu"] = MainMenu;
		Engine.scenes["Levels"] = Levels;
		Engine.scenes["Settings"] = Settings;
		Engine.scenes["Rules"] = Rules;
		Engine.scenes["Level01"] = Level01;
		Engine.scenes["Level02"] = Level02;
		Engine.scenes["Wins"] = Wins;
		// It is made before the first Load, which destroys each object not in Engine.kept, so it
		// outlives that Load only if it has been kept by then.
		new GameObject("AdvertisementManager").AddComponent<AdvertisementManager>();
		Engine.Load(scene);
	}

	static void MainMenu()
	{
		GameMenu menu = Script<GameMenu>("GameMenu");
		Sound(menu, false);
		// Wire must come before the loop below, which moves the menu's GUIText fields. Each field
		// is new and shows its own field name as text.
		Wire(menu);
		// the items stand centred across the screen; GameMenu sets their heights
		foreach (GUIText item in new[] { menu.AirHockey, menu.OnePlayer, menu.TwoPlayer, menu.Settings, menu.help, menu.Quite })
			item.transform.position = new Vector3(0.5f, 0, 0);
		Script<musicscript>("GameMusic");
	}

	static void Levels()
	{
		ViewLevels view = Script<ViewLevels>("ViewLevels");
		Sound(view, true);
		// Each icon carries its script and a clip named after the icon, so Finshed's clip is
		// "FinshedSound".
		view.Finshed = Icon<SelectLevel>("Finshed");
		view.Current = Icon<SelectLevel>("Current");
		view.Locked = Icon<LockedLevel>("Locked");
		Script<musicscript>("GameMusic");
	}

	static void Settings()
	{
		SettingsControl settings = Script<SettingsControl>("SettingsControl");
		Sound(settings, false);
		Wire(settings);
		Script<musicscript>("GameMusic");
	}

	static void Rules()
	{
		RulesControl rules = Script<RulesControl>("RulesControl");
		Sound(rules, true);
		Wire(rules);
		Script<musicscript>("GameMusic");
	}

	static void Wins()
	{
		WinScrControl wins = Script<WinScrControl>("WinScrControl");
		Sound(wins, false);
		Wire(wins);
	}

	static void Level01()
	{
		GameObject puck = Table();
		Body("player", 1, "Player").AddComponent<Player1Control>();
		Body("computer", 1, "Player").AddComponent<CompControl>().puck = puck;
	}

	static void Level02()
	{
		Table();
		TwoPlayersControl players = Script<TwoPlayersControl>("TwoPlayersControl");
		players.player1 = Body("player1", 1, "Player");
		players.player2 = Body("player2", 1, "Player");
	}

	// what both levels hold: the camera, the table's frames, the puck, the goals and the pause menu
	static GameObject Table()
	{
		new GameObject("Camera").AddComponent<Camera>();
		WallControl walls = Script<WallControl>("WallControl");
		walls.mainCam = Camera.main;
		// The camera shows 10 world units of height, so the width in world units is 10 × 800 / 480
		// ≈ 16.67 with the default Screen.
		float width = 10f * Screen.width / Screen.height;
		walls.Top_Frame = Solid("Top_Frame", width, 0.38f, "Wall").transform;
		walls.Bottom_Frame = Solid("Bottom_Frame", width, 0.38f, "Wall").transform;
		// the side frames leave the goals open between -1.5 and 1.5
		walls.TL_Frame = Solid("TL_Frame", 0.38f, 7.2f, "Wall").transform;
		walls.TR_Frame = Solid("TR_Frame", 0.38f, 7.2f, "Wall").transform;
		walls.BL_Frame = Solid("BL_Frame", 0.38f, 7.2f, "Wall").transform;
		walls.BR_Frame = Solid("BR_Frame", 0.38f, 7.2f, "Wall").transform;
		// Wire runs after the frames are set. It fills only null fields, so run earlier it would
		// give the frames new bare Transforms.
		Wire(walls);

		GameObject puck = Body("puck", 0.5f, "Untagged");
		PuckControl control = puck.AddComponent<PuckControl>();
		Sound(control, false);
		Wire(control);

		GoalResult result = Script<GoalResult>("GoalEffects");
		Sound(result, true);
		// The score texts start at "0". They are set before Wire, which would otherwise make them
		// show R1 and R2.
		result.R1 = Text("R1", "0");
		result.R2 = Text("R2", "0");
		Wire(result);

		GoalControl goals = Script<GoalControl>("GoalControl");
		Sound(goals, false);
		goals.GoalEffects = result.gameObject;
		goals.puck = puck;
		Wire(goals);

		PauseControl pause = Script<PauseControl>("PauseControl");
		Sound(pause, false);
		// a prefab: outside the scene until PauseControl copies it in
		pause.GameMusic = new GameObject("GameMusic");
		Engine.objects.Remove(pause.GameMusic);
		// The object is already out of Engine.objects, so this AddComponent sends no Awake, and no
		// Start or Update will reach the musicscript.
		pause.GameMusic.AddComponent<musicscript>();
		Wire(pause);
		return puck;
	}

	static T Script<T>(string name) where T : MonoBehaviour, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	// an AudioSource, with a clip for a script that plays it without setting one
	static void Sound(Component script, bool clip)
	{
		AudioSource source = script.gameObject.AddComponent<AudioSource>();
		// The clip takes the object's name, such as "GoalEffectsSound" for the GoalResult script;
		// AudioSource.Play prints that name.
		if (clip)
			source.clip = new AudioClip { name = script.name + "Sound" };
	}

	static GUIText Text(string name, string text)
	{
		GUIText gui = new GameObject(name).AddComponent<GUIText>();
		gui.text = text;
		return gui;
	}

	static GUITexture Picture(string name)
	{
		GUITexture gui = new GameObject(name).AddComponent<GUITexture>();
		gui.texture = new Texture2D { name = name };
		return gui;
	}

	// a level icon: ViewLevels lays its copies out from the centre of the screen
	static GUITexture Icon<T>(string name) where T : MonoBehaviour, new()
	{
		GUITexture icon = Picture(name);
		icon.transform.position = new Vector3(0.5f, 0.5f, 0);
		Sound(icon.gameObject.AddComponent<T>(), true);
		return icon;
	}

	static GameObject Solid(string name, float width, float height, string tag)
	{
		GameObject solid = new GameObject(name);
		solid.tag = tag;
		// Engine.Step tests only objects that have both a Collider2D and a Renderer, and it uses
		// the Renderer's size as the box.
		solid.AddComponent<Collider2D>();
		solid.AddComponent<Renderer>().size = new Vector3(width, height, 0);
		return solid;
	}

	static GameObject Body(string name, float size, string tag)
	{
		GameObject body = Solid(name, size, size, tag);
		// The Rigidbody2D lets Step move the object by its velocity and test it against every
		// other solid, walls included.
		body.AddComponent<Rigidbody2D>();
		return body;
	}

	/// <summary>
	/// Wire's factories are looked up by a field's exact type. A field of a type not listed here,
	/// even a base type such as Texture, is left null. A GameObject field gets one with a Renderer
	/// of zero size.
	/// </summary>
	static Dictionary<Type, Func<string, object>> parts = new Dictionary<Type, Func<string, object>>
	{
		{ typeof(GUIText), name => Text(name, name) },
		{ typeof(GUITexture), name => Picture(name) },
		{ typeof(Transform), name => new GameObject(name).transform },
		{ typeof(GameObject), name => new GameObject(name).AddComponent<Renderer>().gameObject },
		{ typeof(Texture2D), name => new Texture2D { name = name } },
		{ typeof(AudioClip), name => new AudioClip { name = name } },
	};

	// gives each field still unset a new object named after the field
	static void Wire(MonoBehaviour script)
	{
		// GetFields with no flags returns only public fields, so private ones are never filled.
		foreach (FieldInfo field in script.GetType().GetFields())
		{
			Func<string, object> make;
			// Fields already set, by the scene code or by Awake during AddComponent, are kept.
			if (field.GetValue(script) == null && parts.TryGetValue(field.FieldType, out make))
				field.SetValue(script, make(field.Name));
		}
	}
}
