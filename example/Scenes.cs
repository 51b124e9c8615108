/*
 * Builds each scene's objects in code. Every builder clears the button table, creates objects with
 * Make, adds components with With and then sets their fields. Templates for spawners and shooters
 * are marked with PlayerLoop.Prefab, which makes them inert assets that only their copies bring to
 * life. OnClick records the handler that Program.Click runs for a scene button under its object's
 * name, and Default also sets the slider action. PlayerLoop runs a builder while it holds back
 * Awake, so every field is wired before any Awake runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CircularGravityForce;
using CircularGravityForce.CircularGravityForce;
using StickyStickStuckPackage;

/// <summary>
/// The editor's part: each scene is built in code, its inspector fields wired, and registered by
/// name for Application.LoadLevel. Art and sound are blank placeholders.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// What each button of the loaded scene does when clicked, and the music slider's event.
	/// </summary>
	public static readonly Dictionary<string, KeyValuePair<GameObject, Action>> buttons = new Dictionary<string, KeyValuePair<GameObject, Action>>();
	/// <summary>
	/// Set only by Default, so it stays null until that scene has been built.
	/// </summary>
	public static Action<float> slider;
	public static bool debug;

	public static void Register()
	{
		PlayerLoop.Register("Default", Default);
		PlayerLoop.Register("Loading", Loading);
		PlayerLoop.Register("CircularGravityDemo", CircularGravityDemo);
		PlayerLoop.Register("StickyStickStuckDemo", StickyStickStuckDemo);
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are relative to the parent when there
	/// is one.
	/// </summary>
	static GameObject Make(string name, float x, float y, float z = 0, GameObject parent = null, string tag = "Untagged")
	{
		GameObject gameObject = new GameObject(name) { tag = tag };
		if (parent != null) gameObject.transform.parent = parent.transform;
		gameObject.transform.localPosition = new Vector3(x, y, z);
		return gameObject;
	}

	/// <summary>
	/// Returns the same object so that calls can nest, as in Scaled(Make(...), 60, 1).
	/// </summary>
	static GameObject Scaled(GameObject gameObject, float x, float y, float z = 1)
	{
		gameObject.transform.localScale = new Vector3(x, y, z);
		return gameObject;
	}

	static T With<T>(GameObject gameObject) where T : Component
	{
		// Inside a builder the new component's Awake waits until the scene is complete, so fields
		// set after this call are in place for Awake.
		return gameObject.AddComponent<T>();
	}

	static void OnClick(Component button, Action handler)
	{
		// Keyed by name, so the click command uses that name; a later button with the same name
		// replaces the earlier one.
		buttons[button.name] = new KeyValuePair<GameObject, Action>(button.gameObject, handler);
	}

	static Collider Solid(GameObject gameObject, bool isTrigger = false)
	{
		Collider collider = With<Collider>(gameObject);
		// PlayerLoop reports an overlap involving a trigger as OnTriggerEnter instead of
		// OnCollisionEnter. Either kind needs a Rigidbody on one side of the pair.
		collider.isTrigger = isTrigger;
		return collider;
	}

	static GameObject Effect(string name, float x = 0, float y = 0, GameObject parent = null)
	{
		GameObject effect = Make(name, x, y, 0, parent);
		With<ParticleSystem>(effect);
		With<Renderer>(effect);
		With<ParticleSystem>(Make(name + " Sparks", 0, 0, 0, effect));
		With<ParticalSortlayer>(effect).layerName = "Effects";
		return effect;
	}

	static GameObject Sprite(string name, float x = 0, float y = 0, GameObject parent = null)
	{
		GameObject sprite = Make(name, x, y, 0, parent);
		With<SpriteRenderer>(sprite);
		return sprite;
	}

	// A spawner right of the player that scrolls its parts left and fills maxDistance at start.
	static GameSpawner Spawner(string name, float z, GameObject part, float size, bool overrideSpeed)
	{
		GameSpawner spawner = With<GameSpawner>(Make(name, 12, 0, z));
		spawner.spawnObject = part;
		spawner.size = size;
		spawner.maxDistance = 24;
		spawner.overrideSpeed = overrideSpeed;
		spawner.warmUp = true;
		return spawner;
	}

	public static void Default()
	{
		// Clearing first drops the handlers of the previous scene's buttons, whose objects the
		// load has already destroyed.
		buttons.Clear();
		GameObject logic = Make("ProgramLogic", 0, 0);
		Ads ads = With<Ads>(logic);
		ProgramLogic programLogic = With<ProgramLogic>(logic);
		With<DeviceBackButton>(logic);
		EveryplayMenu everyplayMenu = With<EveryplayMenu>(logic);
		programLogic.ads = ads;
		programLogic.debug = debug;
		programLogic.dubugText = new GUIStyle();

		// The player, its eyes, effects and the gravity field above it that lifts it.
		GameObject player = Make("Player", 0, 0, 0, null, "Player");
		Player playerScript = With<Player>(player);
		With<Animator>(player);
		// Locked as in the menu until ProgramLogic's first Update.
		Rigidbody body = With<Rigidbody>(player);
		// Both PlayerLoop's physics step and CircularGravity skip kinematic bodies, so while this
		// holds the player neither falls nor is pulled.
		body.isKinematic = true;
		body.useGravity = false;
		Solid(player);
		With<AudioSource>(player);
		playerScript.audioClip = new[] { new AudioClip("Jet", 1f), new AudioClip("Hit", 1f) };
		playerScript.anim_eye = With<Animator>(Make("Eyes", 0, 0.2f, 0, player));
		playerScript.jetEffect = Effect("Jet Effect", -0.5f, 0, player);
		playerScript.deathEffect = Effect("Death Effect", 0, 0, player);
		// As a child 2 units up, the field moves with the player. It keeps CircularGravity's
		// defaults, size 5 and force 20, so it pulls non-kinematic bodies within 5 units while
		// enabled.
		GameObject gravity = Make("Gravity", 0, 2, 0, player);
		playerScript.cGF = With<CircularGravity>(gravity);
		programLogic.player = player;
		programLogic.cameraFocus = player;

		GameObject camera = Make("Main Camera", 0, 0, -10, null, "MainCamera");
		With<Camera>(camera);
		With<CopyPlayerHeight>(camera).player = player;

		// Touching the ground kills: it has no tag.
		Solid(Scaled(Make("Ground", 0, -6), 60, 1));

		// Prefabs for the gates' spawn points.
		GameObject prop = PlayerLoop.Prefab(Sprite("Bush"));
		RotationRandom rotation = With<RotationRandom>(prop);
		rotation.minSpeed = 10;
		rotation.maxSpeed = 30;
		// Tagged "Item" and set as a trigger, so touching the bubble sends OnTriggerEnter rather
		// than a collision.
		GameObject bubble = PlayerLoop.Prefab(Make("Bubble", 0, 0, 0, null, "Item"));
		Solid(bubble, true);
		Reaction heal = With<Reaction>(bubble);
		heal.objectType = Reaction.ObjectType.Heal;
		heal.effect = PlayerLoop.Prefab(Effect("Bubble Pop"));
		With<Animator>(bubble);
		GameObject obstacle = PlayerLoop.Prefab(Sprite("Spikes"));
		Solid(obstacle, true);
		With<Reaction>(obstacle).objectType = Reaction.ObjectType.Death;
		// Unlike the spikes, the crate is solid, so a moving body touching it receives
		// OnCollisionEnter.
		GameObject crate = PlayerLoop.Prefab(Sprite("Crate"));
		Solid(crate);
		With<DestroyOnTouch>(crate).timer = 0.5f;

		// The scale is set before the ball becomes a prefab, and copies take the template's local
		// scale, so every thrown ball is 0.3 on each axis.
		GameObject ball = PlayerLoop.Prefab(Scaled(Sprite("Golf Ball"), 0.3f, 0.3f, 0.3f));
		With<Rigidbody>(ball);
		Solid(ball);
		ThrowableObject throwable = With<ThrowableObject>(ball);
		throwable.effect = PlayerLoop.Prefab(Effect("Ball Dust"));
		throwable.destroyEffect = PlayerLoop.Prefab(Effect("Ball Burst"));
		throwable.maxBounceEffects = 2;
		throwable.destroyOnFinalBounce = true;

		GameObject pigeon = PlayerLoop.Prefab(Sprite("Pigeon"));
		EnemyPigeon pigeonScript = With<EnemyPigeon>(pigeon);
		With<Animator>(pigeon);
		With<AudioSource>(pigeon);
		// The open eye comes first in the array and the hit eye second.
		pigeonScript.eyes = new[] { With<SpriteRenderer>(Make("Eye Open", 0.2f, 0.2f, 0, pigeon)), With<SpriteRenderer>(Make("Eye Hit", 0.2f, 0.2f, 0, pigeon)) };
		GameObject pigeonBody = Make("Body Check", 0, 0, 0, pigeon);
		Solid(pigeonBody);
		pigeonScript.collisionCheck = With<CollisionCheck>(pigeonBody);
		pigeonScript.collisionCheck.everything = true;
		pigeonScript.collisionEffect = PlayerLoop.Prefab(Effect("Feathers"));

		GameObject moleHole = PlayerLoop.Prefab(Make("Mole Hole", 0, 0));
		// The mole is a child of its hole, and Prefab recurses, so both become assets and each
		// spawned hole brings its own mole.
		GameObject mole = Sprite("Mole", 0, 0, moleHole);
		EnemyMole moleScript = With<EnemyMole>(mole);
		With<Animator>(mole);
		moleScript.groundCheck = Make("Ground Check", 0, -1, 0, mole).transform;
		GameObject moleHead = Make("Head Check", 0, 0.4f, 0, mole);
		Solid(moleHead);
		CollisionCheck headCheck = With<CollisionCheck>(moleHead);
		headCheck.tags = new[] { "Ball", "Untagged" };
		moleScript.collisionChecks = new[] { headCheck };
		moleScript.collisionEffect = PlayerLoop.Prefab(Effect("Dirt Puff"));

		GameObject digger = PlayerLoop.Prefab(Sprite("Digging Mole"));
		EnemyMoleDigging diggerScript = With<EnemyMoleDigging>(digger);
		With<Animator>(digger);
		With<AudioSource>(digger);
		// The digger and the golfer share one ball template. Instantiate keeps references that
		// point outside the copied tree, so every copy of them shoots that same template.
		diggerScript.shotObjects = new List<GameObject> { ball };
		diggerScript.shotLocations = new List<Transform> { Make("Shot Left", -0.5f, 0.5f, 0, digger).transform, Make("Shot Right", 0.5f, 0.5f, 0, digger).transform };
		diggerScript.animationList = new[] { "Dig", "Throw" };

		GameObject golfer = PlayerLoop.Prefab(Sprite("Golfer"));
		EnemyGolfer golferScript = With<EnemyGolfer>(golfer);
		With<Animator>(golfer);
		With<AudioSource>(golfer);
		golferScript.audioClip = new[] { new AudioClip("Swing", 1f) };
		golferScript.shotObject = ball;
		golferScript.shotLocation = Make("Tee", 0.5f, -0.4f, 0, golfer).transform;
		golferScript.dropEffect = PlayerLoop.Prefab(Effect("Divot"));
		golferScript.dropEffectLocation = new[] { Make("Left Foot", -0.2f, -0.5f, 0, golfer).transform, Make("Right Foot", 0.2f, -0.5f, 0, golfer).transform };
		// Dirt is a live child of the golfer rather than a prefab, so each golfer copy carries its
		// own Dirt effect.
		golferScript.dirtEffect = Effect("Dirt", 0.5f, -0.5f, golfer);
		golferScript.animationList = new[] { "Idle", "Swing", "Celebrate" };

		// Gates: props behind, two item points, an enemy below and spikes above the player's path.
		GameObject[] enemies = { pigeon, moleHole, digger, golfer, pigeon, golfer };
		List<GameObject> gates = new List<GameObject>();
		for (int i = 0; i < enemies.Length; i++)
		{
			// The name follows the index: 0 gives "Easy Gate 0", 4 gives "Medium Gate" and 5 gives
			// "Hard Gate".
			GameObject gate = Make(i < 4 ? "Easy Gate " + i : i == 4 ? "Medium Gate" : "Hard Gate", 0, 0);
			Gate gateScript = With<Gate>(gate);
			With<Animator>(gate);
			gateScript.backPropObjects = new[] { prop };
			gateScript.backProp2Objects = new[] { prop };
			gateScript.itemObjects = new[] { bubble };
			gateScript.characterObjects = new[] { enemies[i] };
			gateScript.characterStaticObjects = new[] { obstacle };
			gateScript.animationList = new[] { "Gate - Idle", "Gate - Open", "Gate - Close" };
			// Three back props at x -1, 0 and 1, depth 2; the next loop adds two at x -0.5 and
			// 0.5, depth 3.
			for (int p = 0; p < 3; p++) Make("Back Prop " + p, p - 1, 1, 2, gate, "Spawn_BackProp");
			for (int p = 0; p < 2; p++) Make("Back Prop 2 " + p, p - 0.5f, -1, 3, gate, "Spawn_BackProp2");
			Make("Item Top", 0, 2.5f, 0, gate, "Spawn_Item");
			Make("Item Bottom", 0, -2.5f, 0, gate, "Spawn_Item");
			Make("Character", 0, -4.5f, 0, gate, "Spawn_Character");
			Make("Character Static", 0, 4.5f, 0, gate, "Spawn_Character_Static");
			// Only the first easy gate gets a crate spawn point, 2 units right of the enemy point,
			// drawn with sorting order 5.
			if (i == 0)
			{
				SpawnObject crateSpawn = With<SpawnObject>(Make("Crate Spawn", 2, -4.5f, 0, gate));
				crateSpawn.spawnObject = crate;
				crateSpawn.useSortingOrderOverride = true;
				crateSpawn.sortingOrderOverride = 5;
			}
			// Each gate is marked a prefab only after all its children exist, since Prefab marks
			// just the children present at that call.
			gates.Add(PlayerLoop.Prefab(gate));
		}

		// gates[0] is also the spawner's plain spawn object. The ranges below split the six gates
		// 4, 1 and 1 by difficulty.
		GameSpawner gateGameSpawner = Spawner("Gate Spawner", 0, gates[0], 6, true);
		gateGameSpawner.easyParts = gates.GetRange(0, 4);
		gateGameSpawner.mediumParts = gates.GetRange(4, 1);
		gateGameSpawner.hardParts = gates.GetRange(5, 1);
		programLogic.gateSpawner = gateGameSpawner.gameObject;
		// The hills sit at depth 5, behind the gates at 0 and in front of the sky at 10.
		programLogic.backgroundSpawner = Spawner("Background Spawner", 5, PlayerLoop.Prefab(Scaled(Sprite("Hills"), 6, 12)), 6, true).gameObject;
		// The sky keeps its own slower speed and keeps moving after death.
		GameObject sky = PlayerLoop.Prefab(Make("Sky", 0, 0, 0, null, "Skybox"));
		With<SpriteRenderer>(sky);
		GameSpawner skybox = Spawner("Skybox Spawner", 10, sky, 12, false);
		skybox.speed = 0.5f;
		programLogic.skyboxSpawner = skybox.gameObject;

		GameObject music = Make("Music", 0, 0);
		GameMusic gameMusic = With<GameMusic>(music);
		With<AudioSource>(music);
		gameMusic.programLogic = programLogic;
		gameMusic.mainMenuClip = new AudioClip("Menu", 30f);
		gameMusic.musicList = new[] { new AudioClip("Track 1", 60f), new AudioClip("Track 2", 60f) };
		gameMusic.deathClip = new AudioClip("Death", 3f);
		programLogic.gameMusic = gameMusic;

		// The GUI: five panels and the buttons wired to the scripts' handlers.
		GameObject gui = Make("GUI", 0, 0);
		programLogic.gameGUI = gui;
		// Each assignment stores the panel in ProgramLogic and also keeps it in a local, so
		// buttons can be parented to it.
		GameObject mainMenu = programLogic.panel_MainMenu = Make("Main Menu", 0, 0, 0, gui);
		GameObject help = programLogic.panel_MainMenu_Help = Make("Help Panel", 0, 0, 0, gui);
		GameObject options = programLogic.panel_MainMenu_Options = Make("Options Panel", 0, 0, 0, gui);
		GameObject play = programLogic.panel_Play = Make("Play Panel", 0, 0, 0, gui);
		GameObject gameOver = programLogic.panel_GameOver = Make("Game Over Panel", 0, 0, 0, gui);

		NGUI_Play playButton = With<NGUI_Play>(Make("Play", 0, 0, 0, mainMenu));
		// The handler is bound to this instance now. Its programLogic is set further down, which
		// is still before any click can run.
		OnClick(playButton, playButton.Play);
		NGUI_Help helpButton = With<NGUI_Help>(Make("Help", 0, 0, 0, mainMenu));
		OnClick(helpButton, helpButton.Help);
		NGUI_Options optionsButton = With<NGUI_Options>(Make("Options", 0, 0, 0, mainMenu));
		OnClick(optionsButton, optionsButton.Options);
		NGUI_Everyplay everyplayButton = With<NGUI_Everyplay>(Make("Everyplay", 0, 0, 0, mainMenu));
		OnClick(everyplayButton, everyplayButton.Everyplay);
		NGUI_Back backButton = With<NGUI_Back>(Make("Back", 0, 0, 0, gui));
		OnClick(backButton, backButton.Back);
		// These objects carry no button script. Their Transform supplies the name and the object
		// whose activity Click checks.
		OnClick(Make("Videos", 0, 0, 0, gui).transform, everyplayMenu.EveryplayVideos_Event);
		OnClick(Make("Share", 0, 0, 0, gui).transform, everyplayMenu.EveryplayShare_Event);
		OnClick(Make("Edit", 0, 0, 0, gui).transform, everyplayMenu.EveryplayEdit_Event);
		NGUI_ClearData clearDataButton = With<NGUI_ClearData>(Make("Clear Data", 0, 0, 0, options));
		OnClick(clearDataButton, clearDataButton.ClearData);
		NGUI_Continue continueButton = With<NGUI_Continue>(Make("Continue", 0, 0, 0, gameOver));
		OnClick(continueButton, continueButton.Continue);
		GameObject quit = Make("Quit", 0, 0, 0, mainMenu);
		// The Quit click sends an "OnClick" message to its object, so any of its scripts with a
		// method of that name receives it.
		OnClick(With<NGUI_Quit>(quit), () => quit.SendMessage("OnClick"));
		playButton.programLogic = helpButton.programLogic = optionsButton.programLogic = backButton.programLogic = everyplayButton.programLogic = programLogic;
		clearDataButton.programLogic = continueButton.programLogic = programLogic;

		GameObject musicSlider = Make("Music Slider", 0, 0, 0, options);
		programLogic.musicSlider = With<Slider>(musicSlider);
		NGUI_Options_Music musicOptions = With<NGUI_Options_Music>(musicSlider);
		musicOptions.programLogic = programLogic;
		// Captures this scene's objects. The closure moves the music slider first, then sets the
		// music volume, then calls SaveVol.
		slider = value =>
		{
			programLogic.musicSlider.value = value;
			gameMusic.audio.volume = value;
			musicOptions.SaveVol();
		};

		// With<Text> returns the Text component, whose gameObject then receives the binding
		// script.
		With<BindScoreText>(With<Text>(Make("Score", 0, 0, 0, mainMenu)).gameObject).programLogic = programLogic;
		With<BindLastScoreText>(With<Text>(Make("Last Score", 0, 0, 0, mainMenu)).gameObject).programLogic = programLogic;
		With<BindPlayerScoreText>(With<Text>(Make("Distance", 0, 0, 0, play)).gameObject).programLogic = programLogic;
		With<PlatformHelpText>(help).uiLable = With<Text>(Make("Help Text", 0, 0, 0, help));
		GameOverEnable gameOverEnable = With<GameOverEnable>(gameOver);
		gameOverEnable.programLogic = programLogic;
		gameOverEnable.text = With<Text>(Make("New Record", 0, 0, 0, gameOver)).gameObject;
		gameOverEnable.text.GetComponent<Text>().text = "New Record!";
		gameOverEnable.button = Make("Share Record", 0, 0, 0, gameOver);
		// Registered under "Share Record", apart from the menu's "Share", though both open the
		// same share event.
		OnClick(gameOverEnable.button.transform, everyplayMenu.EveryplayShare_Event);

		With<PlatformEnabled>(Make("Desktop Controls Hint", 0, 0, 0, gui));
		DrawLineGizmos gizmos = With<DrawLineGizmos>(Make("Layout Guide", 0, 0));
		gizmos.points = new[] { programLogic.gateSpawner, player };
	}

	public static void Loading()
	{
		// Like every builder, this one clears the previous scene's button handlers.
		buttons.Clear();
		GameObject logo = Make("Logo", 0, 0);
		With<AudioSource>(logo);
		With<PlayLogoSound>(logo).audioClips = new[] { new AudioClip("Logo Jingle", 2f) };
		With<Loading>(Make("Loader", 0, 0));
	}

	public static void CircularGravityDemo()
	{
		buttons.Clear();
		GameObject field = Make("Field", 0, 0);
		CircularGravity circularGravity = With<CircularGravity>(field);
		// Size 8 reaches all three balls: Ball 0 at (-2, 3) is about 3.6 units from the field's
		// centre.
		circularGravity.size = 8;
		circularGravity.forcePower = 10;
		With<EnableCircularGravityControls>(field);
		With<MoveVacuum>(field).movementSpeed = 2;
		for (int i = 0; i < 3; i++)
		{
			// i * 2 - 2 places the balls at x -2, 0 and 2, all at height 3.
			GameObject ball = Make("Ball " + i, i * 2 - 2, 3, 0);
			With<Rigidbody>(ball);
			Solid(ball);
			if (i == 0) With<RollControls>(ball);
		}

		GameObject cannon = Make("Cannon", 0, 0, -6);
		With<RotateControls>(cannon);
		Shoot shoot = With<Shoot>(cannon);
		shoot.inputControl = "Fire1";
		shoot.bullet = PlayerLoop.Prefab(Make("Bullet", 0, 0));
		// Without gravity, a bullet copy moves only by its own velocity and by the field's pull
		// when it is within 8 units.
		With<Rigidbody>(shoot.bullet).useGravity = false;
		shoot.bulletLife = 2;
		Spawn spawn = With<Spawn>(cannon);
		spawn.inputControl = "Fire2";
		spawn.spawnObject = PlayerLoop.Prefab(Make("Crate", 0, 0));
		With<Rigidbody>(spawn.spawnObject);
		spawn.spawnLife = 2;

		GameObject moon = Make("Moon", 5, 0);
		// The moon starts 5 units right of the field, which it is set to orbit at speed 45.
		RotateAround rotateAround = With<RotateAround>(moon);
		rotateAround.rotateAroundObject = field;
		rotateAround.speed = 45;

		GameObject camera = Make("Main Camera", 0, 5, -10, null, "MainCamera");
		With<Camera>(camera);
		With<LookAtObject>(camera).lookAtObject = field;

		GameObject world = Make("World", 0, 0);
		With<WorldGravity>(world);
		With<SceneTimeScale>(world);
		With<ShowHelpInfo>(Make("Help", 0, 0)).helpInfo = new[] { "Hold Jump: gravity field on", "Axes: move the field, roll Ball 0, turn the cannon", "Fire1: shoot, Fire2: spawn" };
	}

	public static void StickyStickStuckDemo()
	{
		buttons.Clear();
		With<StickyStickStuckVisualizer>(Make("GUI Visualizer", 0, 0));
		With<StickmanPlayButton>(Make("Play Button", 0, 0));

		GameObject bow = Make("Bow", 0, 1, -5);
		With<Animation>(bow).length = 0.5f;
		With<RotateBowControls>(bow);
		ShootBow shootBow = With<ShootBow>(Make("Arrow Spawn", 0, 0, 0.5f, bow));
		// The arrow is scaled before becoming a prefab, so every copy is a thin 0.1 by 0.1 shape
		// that is 1 long along z.
		shootBow.arrow = PlayerLoop.Prefab(Scaled(Make("Arrow", 0, 0), 0.1f, 0.1f, 1));
		With<Rigidbody>(shootBow.arrow).useGravity = false;
		shootBow.arrowLife = 3;

		GameObject stickman = Make("Stickman", 0, 0, 5);
		With<Rigidbody>(stickman).useGravity = false;
		With<MoveStickyObject>(stickman);

		DrawRope rope = With<DrawRope>(Make("Rope", 0, 0));
		// The last point is the stickman itself, so the rope's end follows it while the anchor and
		// middle points stay put.
		rope.points = new[] { Make("Rope Anchor", -3, 4, 5), Make("Rope Middle", 0, 3, 5), stickman };

		GameObject camera = Make("Main Camera", 0, 2, -10, null, "MainCamera");
		With<Camera>(camera);
		With<CamLookAtObject>(camera).lookAtGameObject = stickman;
		With<ShowText>(Make("Text", 0, 0)).text = new[] { "Press PLAY to start", "Jump: shoot an arrow and lift the stickman", "Axes: aim the bow and move the stickman" };
	}
}
