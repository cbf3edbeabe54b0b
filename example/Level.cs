/*
 * Builds level 0 from code for the engine: Load puts Build in the engine's level list and loads
 * it, and the engine then runs Build and wakes the objects it made. Make creates each object,
 * which enters the scene at once, and Box gives it a cube collider and a renderer. Anything passed
 * to Engine.Prefab is pulled back out of the scene and reaches scripts only through their fields.
 * Every script's fields are filled straight after AddComponent, before any Awake runs.
 */
using UnityEngine;

// Level 0, built in code as the Unity scene would hold it; art and sound are named blank placeholders
public static class Level
{
	// Registers the builder as level 0 and loads it
	public static void Load()
	{
		// Clearing first makes Build index 0 whatever was registered before, so LoadLevel(0) runs
		// it.
		Engine.levels.Clear();
		Engine.levels.Add(Build);
		Engine.LoadLevel(0);
	}

	/// <summary>
	/// A placeholder carries only its name, which the GUI record prints.
	/// </summary>
	static Texture2D Art(string name) { return new Texture2D { name = name }; }
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static Texture[] Frames(string name)
	{
		// Four frames per animation: Frames("walkDown") gives walkDown0 to walkDown3.
		return new Texture[] { Art(name + "0"), Art(name + "1"), Art(name + "2"), Art(name + "3") };
	}

	/// <summary>
	/// Position is set before parent, and the parent setter keeps it. Children made at the parent's
	/// own spot therefore start with a zero offset and then move with it: the player's four
	/// children at (0, 0, 0) and each enemy's Sprite.
	/// </summary>
	static GameObject Make(string name, float x, float y, float z, string tag = "Untagged", Transform parent = null)
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y, z);
		go.transform.parent = parent;
		return go;
	}

	/// <summary>
	/// Returns the same object so calls chain; only the two bullet prefabs pass isTrigger true.
	/// </summary>
	static GameObject Box(GameObject go, float size, bool isTrigger)
	{
		Collider box = go.AddComponent<Collider>();
		box.size = new Vector3(size, size, size);
		box.isTrigger = isTrigger;
		go.AddComponent<Renderer>();
		return go;
	}

	/// <summary>
	/// An effect is a 0.5 solid box at the origin, taken out of the scene as soon as it is made.
	/// </summary>
	static GameObject Effect(string name) { return Engine.Prefab(Box(Make(name, 0, 0, 0), 0.5f, false)); }

	static void Build()
	{
		GameObject ground = Make("Ground", 0, -0.5f, 0);
		ground.AddComponent<Collider>().size = new Vector3(200, 1, 200);
		GameObject sun = Make("Light", 0, 10, 0);
		sun.AddComponent<Light>();

		// Prefabs, kept outside the scene
		GameObject bullet = Box(Make("Bullet", 0, 0, 0), 0.3f, true);
		bullet.AddComponent<Bullet>().damage = 1;
		Engine.Prefab(bullet);
		GameObject enemyBullet = Box(Make("BulletEnemy", 0, 0, 0), 0.3f, true);
		enemyBullet.AddComponent<BulletEnemy>().damage = 1;
		Engine.Prefab(enemyBullet);
		// One blood prefab is shared by the player and both enemies.
		GameObject blood = Effect("Blood");

		GameObject player = Make("Player", 0, 0, 0, "Player");
		player.AddComponent<CharacterController>().size = new Vector3(1, 2, 1);
		player.AddComponent<Renderer>();
		player.AddComponent<AudioSource>();
		Player p = player.AddComponent<Player>();
		p.walkDownAnim = Frames("walkDown"); p.walkUpAnim = Frames("walkUp");
		p.walkLeftAnim = Frames("walkLeft"); p.walkRightAnim = Frames("walkRight");
		p.meleeFront = Frames("meleeFront"); p.meleeBack = Frames("meleeBack");
		p.meleeLeft = Frames("meleeLeft"); p.meleeRight = Frames("meleeRight");
		p.rangeFront = Frames("rangeFront"); p.rangeBack = Frames("rangeBack");
		p.rangeLeft = Frames("rangeLeft"); p.RangeRight = Frames("rangeRight");
		p.bullet = bullet;
		p.bloodEffect = blood;
		p.fire = Effect("FireEffect"); p.water = Effect("WaterEffect"); p.earth = Effect("EarthEffect");
		p.swordSlash = Clip("swordSlash");
		p.arrowShot = Clip("arrowShot");
		GameObject detector = Make("Detector", 0, 0, 0, "Detector", player.transform);
		detector.layer = 2;
		detector.AddComponent<Collider>().size = new Vector3(8, 2, 8);
		// GetComponent finds the collider just added, the detector's only one, making an 8 by 8
		// trigger around the player.
		detector.GetComponent<Collider>().isTrigger = true;
		Make("Shadow", 0, 0, 0, "Untagged", player.transform);
		Make("Sword", 0, 0, 0, "Untagged", player.transform);
		Make("NoElement", 0, 0, 0, "Untagged", player.transform);

		EnemyBehavior1 melee = Enemy("Enemy1", 3, 2).AddComponent<EnemyBehavior1>();
		melee.isFire = true;
		melee.bloodEffect = blood;
		Animations(melee, "e1");
		EnemyBehavor2 ranged = Enemy("Enemy2", -3, 2).AddComponent<EnemyBehavor2>();
		ranged.isEarth = true;
		ranged.bloodEffect = blood;
		ranged.bullet = enemyBullet;
		Animations(ranged, "e2");

		// Pickups
		Box(Make("Fire", -4.5f, 0.3f, -2), 0.6f, false).AddComponent<ElementScript>().isFire = true;
		Box(Make("Water", -3.5f, 0.3f, -2), 0.6f, false).AddComponent<ElementScript>().isWater = true;
		Box(Make("Earth", -2.5f, 0.3f, -2), 0.6f, false).AddComponent<ElementScript>().isEarth = true;
		Box(Make("Potion", 2.5f, 0.3f, -2), 0.6f, false).AddComponent<ItemScript>().itemType = 0;
		Box(Make("Herb", 3.5f, 0.3f, -2), 0.6f, false).AddComponent<ItemScript>().itemType = 1;
		// Every AddResourceScript and the bow bench point at this one ResourceScript holder.
		GameObject resources = Make("Resources", 0, 0, 10);
		ResourceScript store = resources.AddComponent<ResourceScript>();
		store.bowHere = Effect("Bow");
		store.spawnOrigin = Make("SpawnOrigin", 4.5f, 0, -3);
		store.disp_Amt = Make("ResourceCount", 0, 0, 10).AddComponent<GUIText>();
		string[] kinds = { "Wood", "Stone", "Frog", "Snake", "Crab" };
		float[] xs = { -4.5f, -3.5f, 2.5f, 3.5f, 4.5f };
		// kinds and xs pair by index, so a row at z -1 runs from Wood at x -4.5 to Crab at 4.5.
		// Each one's resourceName is add plus its kind, as addWood.
		for (int i = 0; i < kinds.Length; i++)
		{
			AddResourceScript add = Box(Make(kinds[i], xs[i], 0.3f, -1), 0.6f, false).AddComponent<AddResourceScript>();
			add.resourceObj = resources;
			add.resourceName = "add" + kinds[i];
		}
		BowScript bench = Box(Make("BowBench", 4.5f, 0.3f, -2), 0.6f, false).AddComponent<BowScript>();
		bench.resourceObj = resources;
		bench.resourceName = "subWoodBow";
		Box(Make("CharBehavior", 0, 0.3f, -2.5f), 0.6f, false).AddComponent<CharBehavior>().targetPlane = ground;
		Make("River", 0, 38.96383f, 20).AddComponent<RiverWave>();

		GameObject minimap = Make("MinimapCamera", 0, 30, 0);
		// Euler(90, 0, 0) turns forward (0, 0, 1) to (0, -1, 0), so the minimap looks straight
		// down from 30 up.
		minimap.transform.rotation = Quaternion.Euler(90, 0, 0);
		minimap.AddComponent<Camera>();
		minimap.AddComponent<MinimapCamera>().targetObject = player;
		GameObject blur = Make("PausedBlur", 0, 0, 0);
		blur.AddComponent<Renderer>();

		// Last, so that its Awake finds the rest
		GameObject cam = Make("Main Camera", 0, 6.5f, -2, "MainCamera");
		// Euler(70, 0, 0) turns forward to about (0, -0.94, 0.34), so from 6.5 up the camera looks
		// down and ahead along +z.
		cam.transform.rotation = Quaternion.Euler(70, 0, 0);
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		cam.AddComponent<MainCamera>();
		myGUI gui = cam.AddComponent<myGUI>();
		gui.targetLight = sun.GetComponent<Light>();
		gui.hudOpen = Clip("hudOpen");
		gui.hudClose = Clip("hudClose");
		gui.aTexture = new Texture[] { Art("hpBar"), Art("staminaBar"), Art("element"), Art("sword"), Art("minimap"),
			Art("bow"), Art("rotator"), Art("hpFill"), Art("staminaFill") };
		gui.aPortrait = new Texture[] { Art("portrait0"), Art("portrait1"), Art("portrait2"), Art("portrait3") };
		gui.groupBG = new Texture[] { Art("mainMenu"), Art("options"), Art("pauseMenu"), Art("credits") };
		gui.customSkin = new GUISkin { name = "customSkin" };
		gui.minimapCamera = minimap;
		gui.pausedBlur = blur;
		gui.swordCursor = Art("swordCursor");
		gui.swordCursorDown = Art("swordCursorDown");
		Inventory inventory = cam.AddComponent<Inventory>();
		inventory.inventoryItems = new Texture[] { Art("item0"), Art("item1"), Art("item2"), Art("item3"), Art("item4") };
		inventory.frame = Art("frame");
	}

	// The two enemy scripts name their animations alike: each gets its own placeholder frames
	static void Animations(MonoBehaviour enemy, string prefix)
	{
		// GetField finds public fields only; a name missing on either script gives null, and
		// SetValue then throws. Each enemy gets its own frames, as e1frontWalkAnim0.
		foreach (string field in new[] { "frontWalkAnim", "backWalk", "leftWalk", "rightWalk", "attackFront", "attackBack", "attackLeft", "attackRight" })
			enemy.GetType().GetField(field).SetValue(enemy, Frames(prefix + field));
		enemy.GetType().GetField("HUD").SetValue(enemy, new Texture[] { Art("enemyHP") });
	}

	static GameObject Enemy(string name, float x, float z)
	{
		// The root gets the tag, the 1.5 by 2 by 1.5 trigger and the NavMeshAgent. The Sprite
		// child at the same spot holds the renderer, and the root is returned for the caller's
		// script.
		GameObject enemy = Make(name, x, 0, z, "Enemy");
		enemy.AddComponent<Collider>().size = new Vector3(1.5f, 2, 1.5f);
		enemy.GetComponent<Collider>().isTrigger = true;
		enemy.AddComponent<NavMeshAgent>();
		Make(name + "Sprite", x, 0, z, "Untagged", enemy.transform).AddComponent<Renderer>();
		return enemy;
	}
}
