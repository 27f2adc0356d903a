/*
 * Register builds the prefabs and maps five scene names to the builder methods below. The prefab
 * callback fills s_nguiManager, s_audioManager and s_prefabs, and the scene builders read these,
 * so a scene must not be built before that callback has run. Each builder composes objects from
 * the small helpers: Make places an object, Box adds a collider, and Label, Sprite and Screen add
 * UI pieces. Set is given a serialized field's name and a value and returns the component, so
 * calls chain. Pools are named by their prefab's name plus "_Pool", which is the name
 * PoolManager.GetPool searches for.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Hosting;

// The game's scenes and prefabs, built in code with their serialized fields set as the scene files
// would hold them. Art is left out: every sprite, clip and model is a blank placeholder.
public static class Scenes
{
	/// <summary>
	/// The z length of every tile. The default ground and each tile's End marker use it.
	/// </summary>
	public const float TileLength = 30;
	/// <summary>
	/// Every ground collider is put on this layer: tile ground, the start floor and the debug
	/// floor.
	/// </summary>
	const int GroundLayer = 8;

	/// <summary>
	/// Made inside the prefab callback and handed to each Bootstrapper that Bootstrap creates.
	/// </summary>
	static GameObject s_nguiManager;
	static GameObject s_audioManager;
	/// <summary>
	/// Keyed by prefab name and filled by the prefab callback and by Tile. A name that was never
	/// built throws KeyNotFoundException when Game or Loaded looks it up.
	/// </summary>
	static readonly Dictionary<string, GameObject> s_prefabs = new Dictionary<string, GameObject>();

	// In build order: testeGUI is level 0.
	public static void Register()
	{
		BuildPrefabs();
		Host.RegisterScene("testeGUI", MainMenu);
		Host.RegisterScene("GameScene", Game);
		Host.RegisterScene("MainScene", AdDebug);
		Host.RegisterScene("DemoScene", RecordingDebug);
		Host.RegisterScene("LoadedScene", Loaded);
	}

	/// <summary>
	/// The position arguments come in the order y, z, x, so Make("Camera", null, 3, -8) sits at (0,
	/// 3, -8). The position is local to the parent, or world when the parent is null.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, float y = 0, float z = 0, float x = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// The box is centred on the object in x and z and raised by centerY. With centerY -0.5 and
	/// height 1, its top lies at the object's own y, which is how every ground piece puts its
	/// surface at y 0.
	/// </summary>
	static BoxCollider Box(GameObject go, float centerY, Vector3 size, bool trigger = false)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = new Vector3(0, centerY, 0);
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	static UILabel Label(Transform parent, string name, string text)
	{
		UILabel label = Make(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static UISprite Sprite(Transform parent, string name)
	{
		return Make(name, parent).AddComponent<UISprite>();
	}

	// Screens and popups start inactive; SetupScreens registers them.
	static T Screen<T>(Transform root, string id) where T : MonoBehaviour
	{
		// The id is both the object's name and the id field's value. Types assignable to GuiPopup
		// get it in m_popupId, and all others in m_screenId.
		GameObject go = Make(id, root);
		go.AddComponent<UIPanel>();
		go.SetActive(false);
		return go.AddComponent<T>().Set(typeof(GuiPopup).IsAssignableFrom(typeof(T)) ? "m_popupId" : "m_screenId", id);
	}

	static T MuteIcons<T>(T screen) where T : GuiScreen
	{
		foreach (string icon in new[] { "musicIcon", "musicMuteIcon", "soundFxIcon", "soundFxMuteIcon" })
		{
			// Each icon is a child sprite stored in the screen's field of the same name.
			screen.Set(icon, Sprite(screen.transform, icon));
		}
		return screen;
	}

	static SpawnPool Pool(string name, GameObject prefab)
	{
		// The pool's object name is what PoolManager.GetPool matches, so callers must use exactly
		// the name given here.
		SpawnPool pool = Make(name).AddComponent<SpawnPool>();
		pool.prefab = prefab;
		return pool;
	}

	static void BuildPrefabs()
	{
		// The prefabs, managers and dictionary are filled only when this callback runs. It returns
		// the NguiManager object.
		Host.Prefab(() =>
		{
			s_nguiManager = new GameObject("NguiManager");
			s_nguiManager.AddComponent<NguiManager>();

			GameObject soundData = new GameObject("SoundData");
			soundData.AddComponent<Sound>();
			soundData.AddComponent<PoolObject>();
			List<SoundData> effects = new List<SoundData>();
			foreach (string effect in new[] { "Player_Jump", "Player_Dash", "Player_Lose", "EasterEgg_Collect", "HoneyComb", "Leaves_Hit" })
			{
				effects.Add(new SoundData(effect, SoundData.SoundType.SOUND_FX, new AudioClip(effect, 0.5f), false));
			}
			List<SoundData> musics = new List<SoundData>();
			foreach (string music in new[] { "Music_Menu", "Music_Run" })
			{
				musics.Add(new SoundData(music, SoundData.SoundType.MUSIC, new AudioClip(music, 60), false));
			}
			s_audioManager = new GameObject("AudioManager");
			// The AudioManager receives the pooled SoundData object as its template and the effect
			// and music lists built above.
			s_audioManager.AddComponent<AudioManager>().Set("m_soundDataPrefab", soundData.GetComponent<PoolObject>())
				.Set("m_FxList", effects).Set("m_playList", musics);

			// Each effect prefab carries a ParticlePoolObject, so a spawned effect returns to its
			// pool m_lifeTime seconds after each spawn.
			foreach (string fx in new[] { "OnJumpFX", "OnLandFX", "OnDashFX", "OnHitFX", "OnHoneycombHitFX", "OnHitLeavesFX", "Explosion", "OnCollectEggFX" })
			{
				GameObject effect = new GameObject(fx);
				effect.AddComponent<ParticleSystem>();
				effect.AddComponent<ParticlePoolObject>();
				s_prefabs[fx] = effect;
			}
			foreach (string color in new[] { "Pink", "Blue", "Yellow" })
			{
				// The egg prefabs are bare objects with no components.
				s_prefabs["EasterEgg_" + color] = new GameObject("EasterEgg_" + color);
			}
			s_prefabs["PlayerRagdoll"] = new GameObject("PlayerRagdoll");

			// Barrier and Border have the same box at z 20. Only the Border's box is a trigger.
			Tile("Tile_Barrier", tile => Box(Make("Barrier", tile, 0, 20), 0.5f, new Vector3(4, 1, 0.5f)).gameObject.AddComponent<Barrier>());
			Tile("Tile_Border", tile => Box(Make("Border", tile, 0, 20), 0.5f, new Vector3(4, 1, 0.5f), true).gameObject.AddComponent<BorderObstacle>());
			// The ground pairs 0–18 and 18+4=22–30 leave a 4-unit gap under the hole. Its trigger
			// is centred at z 20, 4 deep, and runs from y -1.2 to 0.2.
			Tile("Tile_Hole", tile => Box(Make("Hole", tile, 0, 20), -0.5f, new Vector3(4, 1.4f, 4), true).gameObject.AddComponent<HoleScript>(), 0, 18, 22, TileLength);
			Tile("Tile_Honeycomb", tile =>
			{
				GameObject comb = Make("Honeycomb", tile, 0, 20);
				Box(comb, 0.5f, new Vector3(1, 1, 1));
				// The honeycomb has a solid box and its own Rigidbody, which is handed to the
				// obstacle as combRigidbody.
				comb.AddComponent<HoneycombObstacle>().combRigidbody = comb.AddComponent<Rigidbody>();
			});
			Tile("Tile_Leaves", tile =>
			{
				GameObject leaves = Make("Leaves", tile, 0, 20);
				Box(leaves, 0.5f, new Vector3(4, 1, 1), true);
				LeavesObstacle obstacle = leaves.AddComponent<LeavesObstacle>();
				obstacle.obstacleAnimation = leaves.AddComponent<Animation>();
				obstacle.animationName = "Leaves_Shake";
			});
			Tile("Tile_Destructable", tile => Box(Make("Destructable", tile, 0, 20), 0.5f, new Vector3(2, 1, 1), true).gameObject.AddComponent<DestructableObstacle>());
			return s_nguiManager;
		});
	}

	// A track section: ground (from and to pairs along z, whole by default), the trigger that
	// counts it passed, three eggs and one obstacle at z 20.
	static void Tile(string name, System.Action<Transform> addObstacle, params float[] ground)
	{
		GameObject tile = new GameObject(name);
		TileScript script = tile.AddComponent<TileScript>();
		script.hasCollectables = true;
		script.hasObstacles = true;
		// ground must hold an even number of values. An odd count reads past the array's end. With
		// none, one piece covers z 0 to 30.
		ground = ground.Length > 0 ? ground : new float[] { 0, TileLength };
		for (int i = 0; i < ground.Length; i += 2)
		{
			// Each piece is centred between its from and to values and as long as their
			// difference: the pair 22, 30 gives a piece centred at z 26, 8 long, with its top at y
			// 0.
			GameObject part = Make("Ground", tile.transform, 0, (ground[i] + ground[i + 1]) / 2);
			part.layer = GroundLayer;
			Box(part, -0.5f, new Vector3(4, 1, ground[i + 1] - ground[i]));
		}
		// The trigger stands at z 1, from y 0 to 2, and is 0.5 deep.
		Box(Make("Trigger", tile.transform, 0, 1), 1, new Vector3(4, 2, 0.5f), true).gameObject.AddComponent<TileTrigger>();
		// End marks the tile's far edge at z 30.
		script.tileEndRef = Make("End", tile.transform, 0, TileLength).transform;
		script.collectablesParent = Make("Collectables", tile.transform).transform;
		for (int i = 0; i < 3; i++)
		{
			// The three eggs sit at z 6, 8 and 10, half a unit up, as 1-unit trigger boxes under
			// the Collectables child.
			Box(Make("Egg", script.collectablesParent, 0.5f, 6 + 2 * i), 0, new Vector3(1, 1, 1), true).gameObject.AddComponent<EasterEgg>();
		}
		addObstacle(tile.transform);
		// The tile is stored under its own name, the same key Game uses to pool it.
		s_prefabs[name] = tile;
	}

	static void Bootstrap()
	{
		// Only MainMenu and Game call this. The debug scenes have no Bootstrapper.
		Make("Bootstrapper").AddComponent<Bootstrapper>().Set("m_nguiManager", s_nguiManager).Set("m_audioManager", s_audioManager);
		Make("GooglePlay").AddComponent<RSGooglePlay>();
	}

	static void MainMenu()
	{
		Bootstrap();
		GameObject root = Make("UI Root");
		root.AddComponent<Screens>();
		MainMenuScreen menu = MuteIcons(Screen<MainMenuScreen>(root.transform, "MainMenu"));
		ExitPopup exit = Screen<ExitPopup>(root.transform, "ExitPopup");
		exit.Set("m_title", Label(exit.transform, "Title", "Exit?"));
		// SetupScreens is added after every screen exists and is told which one to show first.
		root.AddComponent<SetupScreens>().Set("initialScreen", menu);
	}

	static void Game()
	{
		Bootstrap();
		Make("EasyTouch").AddComponent<EasyTouch>();
		GameObject root = Make("UI Root");
		IngameScreen ingame = MuteIcons(Screen<IngameScreen>(root.transform, "Ingame"));
		UILabel score = Label(ingame.transform, "Score", "0");
		// The pause screen is built with only its title and is not stored in a variable.
		Label(Screen<PauseScreen>(root.transform, "PauseScreen").transform, "Title", "Paused");
		GameOverScreen over = Screen<GameOverScreen>(root.transform, "GameOverScreen");
		over.scoreLabel = Label(over.transform, "Score", "0");
		over.bestScoreLabel = Label(over.transform, "BestScore", "0");
		over.facebookButton = Sprite(over.transform, "FacebookButton").gameObject;
		over.twitterButton = Sprite(over.transform, "TwitterButton").gameObject;
		over.newBestSprite = Sprite(over.transform, "NewBest").gameObject;
		root.AddComponent<SetupScreens>().Set("initialScreen", ingame);

		// The score is written to the label on the Ingame screen, not the one on the game-over
		// screen.
		Make("ScoreManager").AddComponent<ScoreManager>().scoreLabel = score;
		Make("CollectablesManager").AddComponent<CollectablesManager>();

		// The player runs along +z from the start floor, with its own gravity.
		GameObject player = Make("Player");
		player.tag = "Player";
		Box(player, 0.5f, new Vector3(1, 1, 1));
		PlayerScript script = player.AddComponent<PlayerScript>();
		player.rigidbody.useGravity = false;
		player.AddComponent<Animator>();
		script.m_forwardSpeed = 8;
		script.m_jumpForce = 10;
		script.m_gravity = 25;
		script.runTrailParticleFX = Make("RunTrail", player.transform).AddComponent<ParticleSystem>();
		// The floor is centred at z -5 and is 30 long, so it covers z -20 to 10 with its top at y
		// 0, under the player at the origin.
		GameObject floor = Make("StartFloor", null, 0, -5);
		floor.layer = GroundLayer;
		Box(floor, -0.5f, new Vector3(4, 1, 30));

		// The camera starts at the player's origin plus its offset, (0, 3, -8).
		BaseCamera camera = Make("Camera", null, 3, -8).AddComponent<BaseCamera>();
		camera.targetToFollow = player.transform;
		camera.offset = new Vector3(0, 3, -8);

		Make("GameManager").AddComponent<GameManager>();
		List<ParallaxObject> layers = new List<ParallaxObject>();
		foreach (string layer in new[] { "Hills", "Clouds" })
		{
			// Hills is added first, while the list is empty, and gets speed -2; Clouds gets -1.
			// Both start at z 100, with 100 as their respawn z and -100 as their target z.
			ParallaxObject parallax = Make(layer, null, 10, 100).AddComponent<ParallaxObject>().Set("speed", layers.Count == 0 ? -2f : -1f);
			parallax.respawnPosition = new Vector3(0, 10, 100);
			parallax.targetPosition = new Vector3(0, 10, -100);
			layers.Add(parallax);
		}
		Make("ParallaxManager").AddComponent<ParallaxManager>().parallaxObjects = layers;

		// The effects and the three egg prefabs are pooled under their prefab's name plus "_Pool".
		foreach (string fx in new[] { "OnJumpFX", "OnLandFX", "OnDashFX", "OnHitFX", "OnHoneycombHitFX", "OnHitLeavesFX", "Explosion", "OnCollectEggFX", "EasterEgg_Pink", "EasterEgg_Blue", "EasterEgg_Yellow" })
		{
			Pool(fx + "_Pool", s_prefabs[fx]);
		}
		TileManager tiles = Make("TileManager").AddComponent<TileManager>();
		// The six tile pools are split into three rate groups of two.
		tiles.highRateTiles = new[] { Pool("Tile_Barrier_Pool", s_prefabs["Tile_Barrier"]), Pool("Tile_Leaves_Pool", s_prefabs["Tile_Leaves"]) };
		tiles.normalRateTiles = new[] { Pool("Tile_Honeycomb_Pool", s_prefabs["Tile_Honeycomb"]), Pool("Tile_Destructable_Pool", s_prefabs["Tile_Destructable"]) };
		tiles.lowRateTiles = new[] { Pool("Tile_Hole_Pool", s_prefabs["Tile_Hole"]), Pool("Tile_Border_Pool", s_prefabs["Tile_Border"]) };
	}

	static void AdDebug()
	{
		Make("Chartboost").AddComponent<RSChartboost>();
		Make("Tester").AddComponent<TesterScript>();
	}

	static void RecordingDebug()
	{
		Make("Everyplay").AddComponent<RSEveryPlay>();
		Make("Tester").AddComponent<Tester>();
	}

	// The scene both debug screens load.
	static void Loaded()
	{
		Make("GooglePlay").AddComponent<RSGooglePlay>();
		Make("GoogleplayTester").AddComponent<GoogleplayTester>();
		Make("EasyTouch").AddComponent<EasyTouch>();
		Make("Log Manager").AddComponent<LogManager>();
		Make("TouchEvents").AddComponent<TouchEvents>();
		// DragMe sits at x 600, y 240. Its 100-unit box covers x 550–650 and y 190–290, so under
		// the EasyTouch stub a press at a pixel in that square drags and a press elsewhere swipes.
		Box(Make("DragMe", null, 240, 0, 600), 0, new Vector3(100, 100, 1));

		GameObject floor = Make("Floor");
		floor.layer = GroundLayer;
		Box(floor, -0.5f, new Vector3(10, 1, 10));
		// The body starts 3 units above the floor's top, with a Rigidbody and an Animator.
		GameObject body = Make("MecanimBody", null, 3);
		Box(body, 0.5f, new Vector3(1, 1, 1));
		body.AddComponent<Rigidbody>();
		body.AddComponent<Animator>();
		body.AddComponent<PlayerMecanimScript>();
		Pool("PlayerRagdoll_Pool", s_prefabs["PlayerRagdoll"]);

		Make("MoveRandom").AddComponent<MoveRandom>();
		Make("RotateAround").AddComponent<RotateAround>().speed = 90;
		Make("Label").AddComponent<GUIText_Color>().labelColor = new Color(1, 0.5f, 0);
	}
}
