/*
 * Build, installed as the engine's scene loader, prints the scene name and calls one builder per
 * known level; any other name builds nothing. The builders create objects through small helpers
 * that parent, tag, deactivate or add box colliders. They then set the scripts' public fields to
 * those objects and to named placeholders. Effects and the grenade are taken out of the live scene
 * with Engine.Prefab, so they serve only as originals. Scene_02 splits its work into Move, Fire
 * and Waves, which share the player, camera, fire skin and health box that it builds first.
 */
using System;
using UnityEngine;

/// <summary>
/// Builds each scene's objects in code: what the scripts look up and the public fields they read.
/// Textures, sounds and effects are blank placeholders named after their fields.
/// </summary>
public static class Scenes
{
	public static void Build(string name)
	{
		Console.WriteLine("scene " + name);
		if (name == "MainMenu") MainMenu();
		else if (name == "Scene_01") Scene01();
		else if (name == "Scene_02") Scene02();
	}

	static GameObject Obj(string name, Vector3 position, GameObject parent = null, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		// Parenting before setting localPosition makes the position relative to the parent, so a
		// muzzle at (0, 1.3, 0.5) under an enemy sits at that offset from the enemy.
		go.transform.parent = parent ? parent.transform : null;
		go.transform.localPosition = position;
		go.transform.localRotation = Quaternion.identity;
		return go;
	}

	static GameObject Off(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	static GameObject Box(GameObject go, Vector3 size, bool trigger = false)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return go;
	}

	static Texture Tex(string name) => new Texture { name = name };
	static AudioClip Sound(string name) => new AudioClip { name = name };
	static AnimationClip Clip(string name) => new AnimationClip { name = name };
	/// <summary>
	/// Prefab withdraws the new object from the engine's object list, so the effect itself never
	/// gets messages or collides.
	/// </summary>
	static GameObject Effect(string name) => Engine.Prefab(new GameObject(name));

	// Sets each named public field to a blank placeholder named after it.
	static void Fill<T>(object target, Func<string, T> placeholder, params string[] fields)
	{
		// A misspelt field name makes GetField return null and SetValue then throws; a placeholder
		// whose type does not fit the field makes SetValue throw as well.
		foreach (string field in fields) target.GetType().GetField(field).SetValue(target, placeholder(field));
	}

	static GUISkin Skin(string name, int styles)
	{
		GUISkin skin = new GUISkin { name = name, customStyles = new GUIStyle[styles] };
		// Styles are named by their index, so screen output such as "style 3" shows which
		// customStyles entry a GUI call used.
		for (int i = 0; i < styles; i++) skin.customStyles[i] = new GUIStyle { name = i.ToString() };
		return skin;
	}

	static void MainMenu()
	{
		GameObject cam = Obj("Main Camera", new Vector3(0, 5, -10), tag: "MainCamera");
		cam.AddComponent<Camera>();
		CameraSlow slow = cam.AddComponent<CameraSlow>();
		// startMarker coincides with the camera's own position, and endMarker lies 10 units
		// further along z.
		slow.startMarker = Obj("startMarker", new Vector3(0, 5, -10)).transform;
		slow.endMarker = Obj("endMarker", new Vector3(0, 5, 0)).transform;

		MainMenu menu = Obj("MainMenu", Vector3.zero).AddComponent<MainMenu>();
		menu.mySkin = Skin("mySkin", 10);
		menu.texTitle = Tex("texTitle");
		menu.DialogueQuit = Tex("DialogueQuit");
		menu.helpScreen = Tex("helpScreen");
		menu.bg_wall = Tex("bg_wall");
		menu.cam = cam;
		menu.AudioListenerObj = Obj("AudioListenerObj", Vector3.zero);
		menu.AudioListenerObj.AddComponent<AudioListener>();
	}

	// The helicopter flies toward target through Plane; the rocket ahead then flies back at it.
	static void Scene01()
	{
		GameObject heli = Box(Obj("heli", new Vector3(0, 50, 0)), new Vector3(4, 2, 8));
		heli.AddComponent<Rigidbody>();
		// Capsule is a child of heli, so the engine's overlap pass never pairs the two, since it
		// skips ancestor pairs.
		Box(Obj("Capsule", Vector3.zero, heli), new Vector3(2, 2, 2));
		HeliMoveAI ai = heli.AddComponent<HeliMoveAI>();
		ai.target = Obj("target", new Vector3(0, 50, 1000));
		ai.texture = Off(Obj("texture", Vector3.zero));
		ai.mySkin = Skin("mySkin", 11);

		// The trigger spans z 49.5 to 50.5. The helicopter box has a half-length of 4, so it
		// starts overlapping once heli passes z = 45.5, and heli's Rigidbody lets that overlap
		// send messages.
		Box(Obj("Plane", new Vector3(0, 50, 50)), new Vector3(100, 100, 1), true);
		Box(Obj("Plane2", new Vector3(0, 10, 60)), new Vector3(200, 1, 200), true);
		Obj("rotation", new Vector3(0, 50, 200));

		GameObject rocket = Box(Obj("Rocket", new Vector3(0, 50, 150)), new Vector3(0.5f, 0.5f, 2), true);
		rocket.AddComponent<TrailRenderer>();
		rocket.AddComponent<Rigidbody>();
		missileLaunch missile = rocket.AddComponent<missileLaunch>();
		// Disabled, so missileLaunch gets no Start or Update until something enables it.
		missile.enabled = false;
		missile.heli = heli;
		missile.helidownpos = Obj("helidownpos", new Vector3(0, 0, 80));
		missile.maxMovementSpeed = 10;
		// The rocket's effects are inactive children, so they follow the rocket and stay hidden
		// until activated.
		missile.explosion = Off(Obj("explosion", Vector3.zero, rocket));
		missile.smokePrefab = Off(Obj("smoke", Vector3.zero, rocket));
		missile.explode = Off(Obj("explode", Vector3.zero, rocket));

		// The MainCamera tag lets Camera.main find this camera.
		GameObject cam = Obj("Camera", new Vector3(0, 55, -10), tag: "MainCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<CustomCamera>().target = heli.transform;
	}

	static readonly Vector3 cubecenter = new Vector3(42.87645f, 4.173649f, 86.1788f);
	static readonly Quaternion facing = Quaternion.Euler(0, 184.5709f, 0);
	/// <summary>
	/// eye is where the player's Camera child would be if the player stood at cubecenter: the
	/// child's local offset (0, 2.5, -3), turned by facing.
	/// </summary>
	static readonly Vector3 eye = cubecenter + facing * new Vector3(0, 2.5f, -3);

	// A point on the crosshair's ray from cubecenter after the view turns by yaw degrees.
	static Vector3 Ahead(float yaw, float distance) => eye + Quaternion.Euler(0, 184.5709f + yaw, 0) * Vector3.forward * distance;

	static void Scene02()
	{
		GameObject player = Box(Obj("player", cubecenter + new Vector3(0, 0, 3), tag: "Player"), new Vector3(1, 3, 1));
		// Set after Obj, which gave the player an identity rotation; this turns the Camera child's
		// offset with it.
		player.transform.rotation = facing;
		player.AddComponent<Animation>();
		Obj("Marine_character", Vector3.zero, player).AddComponent<SkinnedMeshRenderer>();
		Obj("AK74M_Scope_LOD0", Vector3.zero, player).AddComponent<SkinnedMeshRenderer>();
		GameObject look = Obj("Camera", new Vector3(0, 2.5f, -3), player);
		look.AddComponent<MouseLook>();
		// Nested under look, so any turn of look or player carries the camera with it.
		GameObject mainCamera = Obj("Main Camera", Vector3.zero, look, "MainCamera");
		Camera cam = mainCamera.AddComponent<Camera>();
		Move(player);

		// Inactive at first. The same health box goes to firebutton and enemiesActive.
		GameObject healthbox = Off(Box(Obj("healthbox", Ahead(60, 10), tag: "healthbox"), new Vector3(1, 1, 1)));
		// One skin is shared by firebutton and GameManager.
		GUISkin fireb = Skin("fireb", 3);
		Fire(player, cam, fireb, healthbox);

		GameManager manager = Obj("GameManager", Vector3.zero).AddComponent<GameManager>();
		manager.guiSkin = Skin("guiSkin", 8);
		manager.fireb = fireb;
		manager.fadeouttexture = Off(Obj("fadeouttexture", Vector3.zero));
		manager.trigger = Off(Obj("trigger", Vector3.zero));
		manager.trigger2 = Off(Obj("trigger2", Vector3.zero));
		Fill(manager, Tex, "texBG", "gameoverTex", "crosshair", "ribbonbg", "clockBG", "clockFG", "grenadeTex", "bulletsTex");

		// A 400×2×400 box centred at y = -1, so its top is at y = 0.
		Box(Obj("Terrain", new Vector3(40, -1, 80), tag: "Terrain"), new Vector3(400, 2, 400));
		// Three 2-unit cubes 15 units from eye, at yaws 30, -30 and 45, each with a different
		// surface tag.
		Box(Obj("crate", Ahead(30, 15), tag: "box"), new Vector3(2, 2, 2));
		Box(Obj("wall", Ahead(-30, 15), tag: "concrete"), new Vector3(2, 2, 2));
		Box(Obj("container", Ahead(45, 15), tag: "metal"), new Vector3(2, 2, 2));
		Obj("Gunship", new Vector3(20, 4, 120));
		Waves(player, cam, healthbox);
	}

	static void Move(GameObject player)
	{
		move2 move = player.AddComponent<move2>();
		move.player = player;
		move.cubecenter = Obj("cubecenter", cubecenter);
		move.cube = Obj("cube", new Vector3(34.24499f, 4.681847f, 86.07887f));
		move.cube2 = Obj("cube2", new Vector3(49.52234f, 4.25726f, 85.88644f));
		move.cube3 = Obj("cube3", new Vector3(41.71848f, 3.353557f, 80.4964f));
		move.cube4 = Obj("cube4", new Vector3(44.09241f, 5.502979f, 97.5756f));
		move.cubeup = Obj("cubeup", new Vector3(33.71758f, 3.879539f, 80.57243f));
		move.cubeleftup = Obj("cubeleftup", new Vector3(50.90384f, 3.455415f, 79.85146f));
		move.botleft = Obj("botleft", new Vector3(49.42489f, 6.40157f, 97.43701f));
		move.botright = Obj("botright", new Vector3(38.88107f, 7.268605f, 99.09543f));
		move.guiSkin = Skin("guiSkin", 10);
		Fill(move, Clip, "rightrun", "rightleft", "rightfwd", "rightbwd", "idle", "crouchanim", "crouchidle");
		Fill(move, Tex, "rightbtnTexture", "leftbtnTexture", "fwdbtnTexture", "bwdbtnTexture");
	}

	static void Fire(GameObject player, Camera cam, GUISkin fireb, GameObject healthbox)
	{
		GameObject explosion = Effect("explosion");
		// Made without Obj and passed to Engine.Prefab only after its trail child and scripts are
		// attached, because Prefab removes the tree as it exists at that call.
		GameObject rocket = Box(new GameObject("Rocket2"), new Vector3(0.3f, 0.3f, 0.3f));
		rocket.AddComponent<Rigidbody>();
		rocket.AddComponent<AudioSource>();
		Obj("trail", Vector3.zero, rocket).AddComponent<TrailRenderer>();
		movetowards grenade = rocket.AddComponent<movetowards>();
		grenade.prefebexplosion = explosion;
		grenade.explosionsound = Sound("explosionsound");
		grenade.playerhitenemy = Sound("playerhitenemy");
		grenade.MainCamera = cam;
		Engine.Prefab(rocket);

		GameObject button = Obj("_FireButton", Vector3.zero);
		button.AddComponent<AudioSource>();
		firebutton fire = button.AddComponent<firebutton>();
		fire.player = player.transform;
		fire.gunpos = Obj("gunpos", new Vector3(0.3f, 1.2f, 0.8f), player);
		fire.grenadepos = Obj("grenadepos", new Vector3(0, 1.8f, 1.5f), player);
		fire.cam = cam;
		fire.fireb = fireb;
		fire.healthbox = healthbox;
		fire.grenadeLauncherPrefab = rocket;
		fire.prefebexplosion = explosion;
		Fill(fire, Effect, "prefebBlood", "muzzleFlash", "prefabConcrete", "prefabdust", "prefabwood", "prefabMetal", "prefabsmoke");
		Fill(fire, Sound, "FireSound", "bullethitboxSound", "playerhitenemy", "bullethitstoneSound", "bullethitmetalSound", "ReloadSound");
		Fill(fire, Tex, "FireTexture", "bulletTexture", "bulletbgTexture", "grenadeTex");
	}

	// Each death clip lasts as long as the Destroy delay that follows it in the scripts.
	static readonly (string name, float length)[] deaths =
	{
		("Daying_on_belt", 2.7f), ("Daying_on_back", 1.1f), ("MG_Die_on_back", 1), ("MG_Die_on_belt", 2.7f), ("Daying_lying", 0.5f), ("MG_Die_belly", 0.53f)
	};

	static GameObject Enemy(string name, string tag, Vector3 position, GameObject group)
	{
		GameObject enemy = Obj(name, position, group, tag);
		// 4.5709° is the player's 184.5709° minus 180, so enemies face opposite the player's
		// facing, back toward him.
		enemy.transform.rotation = Quaternion.Euler(0, 4.5709f, 0);
		enemy.AddComponent<CapsuleCollider>();
		enemy.AddComponent<Rigidbody>();
		Animation animation = enemy.AddComponent<Animation>();
		// With the engine's Animation, a clip added with a length stops reporting IsPlaying once
		// length/speed seconds have passed. For example, "Daying_lying" at speed 1 stops after 0.5
		// s, which is 30 frames.
		foreach (var death in deaths) animation.AddClip(new AnimationClip { name = death.name, length = death.length }, death.name);
		return enemy;
	}

	// The head sits six levels below the enemy's root, as firebutton climbs.
	static GameObject Head(GameObject enemy, string tag)
	{
		GameObject bone = enemy;
		// Bones 1 to 5 plus the head make six parent steps from the head back up to the enemy.
		for (int i = 1; i < 6; i++) bone = Obj("bone" + i, Vector3.zero, bone);
		// The head sits 1.25 up at local zero x and z. The enemy's yaw-only rotation leaves that
		// height unchanged, which is why callers lower the enemy by 1.25 to put the head exactly
		// on an Ahead point.
		Box(Obj("head", new Vector3(0, 1.25f, 0), bone, tag), new Vector3(0.5f, 0.5f, 0.5f));
		return enemy;
	}

	static void Waves(GameObject player, Camera cam, GameObject healthbox)
	{
		GameObject muzzle = Effect("muzzelFlash");
		GameObject[] groups = new GameObject[5];
		// Five wave groups; all but the first are deactivated at the end of Waves.
		for (int i = 0; i < 5; i++) groups[i] = Obj("group" + i, Vector3.zero);

		// Ahead(0, 25) lies 25 units along facing from eye. Yaw 184.57° gives a forward of about
		// (-0.08, 0, -0.997), so the point is near eye + (-2, 0, -24.9).
		StaticTopEnemyAI top = Enemy("Enemy1a", "rifleenemy", Ahead(0, 25), groups[0]).AddComponent<StaticTopEnemyAI>();
		// The model and the distance origin are both the enemy's own transform.
		top.model = top.enemyForDist = top.transform;
		top.playerForDist = player.transform;
		top.attackDist = 30;
		top.muzzelFlash = muzzle;
		top.muzzelFlashPosition = Obj("muzzle", new Vector3(0, 1.3f, 0.5f), top.gameObject);
		top.idleAnim = Clip("idle");
		top.attackAnim = Clip("attack");
		top.moveAnim = Clip("move");

		MovingEnemiesAI walker = Enemy("Enemy1b", "rifleenemy", cubecenter + new Vector3(-12, -1, -4), groups[0]).AddComponent<MovingEnemiesAI>();
		walker.player = player.transform;
		walker.model = walker.transform;
		walker.muzzelFlash = muzzle;
		walker.muzzelFlashPosition = Obj("muzzle", new Vector3(0, 1.3f, 0.5f), walker.gameObject);
		walker.idleAnim = Clip("idle");
		walker.attackAnim = Clip("attack");
		walker.moveAnim = Clip("move");

		Head(Enemy("gunenemya", "gunenemy", Ahead(15, 25) - new Vector3(0, 1.25f, 0), groups[0]), "headgun");
		Head(Enemy("Enemy1b", "rifleenemy", Ahead(-15, 25) - new Vector3(0, 1.25f, 0), groups[0]), "headrifle");
		Enemy("gunenemyb", "gunenemy", Ahead(-45, 30), groups[0]);

		GameObject wreck = Obj("wreck", new Vector3(70, 4, 60));
		Box(Obj("boxtrigger", Vector3.zero, wreck), new Vector3(6, 6, 6), true);
		GameObject robbed = Off(Box(Obj("trigger_blackboxrobbed", new Vector3(70, 4, 85)), new Vector3(4, 4, 4), true));
		Camera cam2 = Off(Obj("cam2", new Vector3(70, 10, 50))).AddComponent<Camera>();
		foreach (string name in new[] { "Enemy1a", "Enemy1b" })
		{
			// Enemy1a stands at x 70 and Enemy1b at x 72, beside the wreck.
			GameObject enemy = Enemy(name, "heliEnemies", new Vector3(name == "Enemy1a" ? 70 : 72, 4, 40), groups[1]);
			MovingtowardsHeliEnemies heli = enemy.AddComponent<MovingtowardsHeliEnemies>();
			// The field named player receives the wreck's transform, and target receives the
			// robbed trigger.
			heli.player = wreck.transform;
			heli.target = robbed.transform;
			heli.model = enemy.transform;
			heli.muzzelFlash = muzzle;
			heli.muzzelFlashPosition = enemy;
			heli.idleAnim = Clip("idle");
			heli.attackAnim = Clip("attack");
			heli.moveAnim = Clip("move");
			heli.cam1 = cam;
			heli.cam2 = cam2;
			heli.trigger_blackboxrobbed = robbed;
		}

		Enemy("Enemy1a", "rifleenemy3", new Vector3(20, 4, 50), groups[2]);
		Enemy("gunenemya", "gunenemy3", new Vector3(23, 4, 50), groups[2]);
		for (int i = 0; i < 5; i++)
			Enemy(i < 3 ? "Enemy1" + "abc"[i] : "gunenemy" + "ab"[i - 3], i < 3 ? "rifleenemy4" : "gunenemy4", new Vector3(20 + 3 * i, 4, 30), groups[3]);
		Enemy("Enemy1a", "rifleenemy4", new Vector3(30, 4, 20), groups[4]);

		enemiesActive waves = Obj("enemiesActive", Vector3.zero).AddComponent<enemiesActive>();
		waves.player = player;
		waves.enemyCollection = groups;
		waves.enemyCollectionsubpart = new GameObject[4];
		// Four inactive subpart objects.
		for (int i = 0; i < 4; i++) waves.enemyCollectionsubpart[i] = Off(Obj("subpart" + i, Vector3.zero));
		waves.trigger_blackbox = Obj("trigger_blackbox", Vector3.zero);
		waves.healthbox = healthbox;
		// Deactivated last, after all wiring. The engine sends Awake only to live objects, so
		// scripts in groups 1 to 4 get no Awake or Start until their group is activated.
		for (int i = 1; i < 5; i++) groups[i].SetActive(false);
	}
}
