/*
 * Each test builds level 0 through the Game helpers, drives it with clicks, held keys and counted
 * frames, then checks scene objects, the static CharBehavior hp and stamina, and what GUI.drawn
 * recorded on the last pass. Game.Load releases every key before reloading, so a key left down by
 * an earlier test does not carry over, and tests run one at a time because they share the engine's
 * scene and those statics. Game.Play adds a Play click and 60 more frames, so tests that must
 * change an enemy before the menu closes call Load and Button themselves.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job, through level 0 as the start builds it
public class JobTests
{
	/// <summary>
	/// Looked up on every use, so it follows whichever Player object the scene holds at that
	/// moment.
	/// </summary>
	static Player Player { get { return Game.Find("Player").GetComponent<Player>(); } }

	[Fact]
	public void MenuOpensPanelsPlaysPausesAndQuits()
	{
		Game.Load();
		Game.Button("Options");
		Assert.NotNull(Game.Drawn("options"));
		Game.Button("Back");
		Game.Button("Credits");
		Assert.NotNull(Game.Drawn("credits"));
		Game.Button("Back");
		Game.Button("Play");
		Assert.Null(Game.Drawn("mainMenu"));
		// Escape is held one frame; the extra 40 frames let the pause panel slide in before its
		// buttons are searched for.
		Game.Hold(KeyCode.Escape, 1);
		Engine.Run(40);
		Assert.NotNull(Game.Drawn("pauseMenu"));
		// While paused, 30 frames of W must leave the player at z 0; after Resume the same hold
		// carries it past 1.
		Game.Hold(KeyCode.W, 30);
		Assert.Equal(0, Player.transform.position.z);
		Game.Button("Resume");
		Game.Hold(KeyCode.W, 30);
		Assert.True(Player.transform.position.z > 1);
		Game.Hold(KeyCode.Escape, 1);
		Engine.Run(40);
		Game.Button("Exit");
		// Exit sets Engine.quit, the flag that also ends Program's input loop.
		Assert.True(Engine.quit);
	}

	[Fact]
	public void HudBarsFollowHpAndStaminaAndTheWeaponIcon()
	{
		Game.Play();
		// The statics are set directly and one frame is run so the next OnGUI pass redraws the
		// bars from them.
		CharBehavior.hp = 50;
		CharBehavior.stamina = 25;
		Engine.Run(1);
		// At 50 hp the fill is 225 wide, while the stamina fill is 3 per point, 75 at 25.
		Assert.Equal(225, Game.Drawn("hpFill").rect.width);
		Assert.Equal(3 * CharBehavior.stamina, Game.Drawn("staminaFill").rect.width);
		Assert.NotNull(Game.Drawn("sword"));
		Game.Hold(KeyCode.Tab, 1);
		Engine.Run(1);
		Assert.NotNull(Game.Drawn("bow"));
	}

	[Fact]
	public void MainCameraFollowsThePlayerAndZPausesXResumes()
	{
		Game.Play();
		// The camera check comes after 60 idle frames; it must sit at most 0.8 to the player's
		// left.
		Game.Hold(KeyCode.D, 60);
		Engine.Run(60);
		Transform cam = Camera.main.transform;
		Assert.InRange(cam.position.x, Player.transform.position.x - 0.8f, Player.transform.position.x);
		// Z must stop movement the way the pause menu does, and X must undo it.
		Game.Hold(KeyCode.Z, 1);
		Game.Hold(KeyCode.W, 30);
		Assert.Equal(0, Player.transform.position.z);
		Game.Hold(KeyCode.X, 1);
		Game.Hold(KeyCode.W, 30);
		Assert.True(Player.transform.position.z > 1);
	}

	[Fact]
	public void PlayerWalksWithWasdOnTheGround()
	{
		Game.Play();
		Game.Hold(KeyCode.W, 30);
		Game.Hold(KeyCode.A, 30);
		// 30 frames on a key move 1.5 along one axis with y kept at 0, so 60 frames of S and 60 of
		// D carry the player 3 each way to the opposite corner.
		Assert.Equal(new Vector3(-1.5f, 0, 1.5f), Player.transform.position);
		Game.Hold(KeyCode.S, 60);
		Game.Hold(KeyCode.D, 60);
		Assert.Equal(new Vector3(1.5f, 0, -1.5f), Player.transform.position);
	}

	[Fact]
	public void SwordHitLowersTheEnemyHpAndCostsStamina()
	{
		Game.Play();
		EnemyBehavior1 enemy = Game.Find("Enemy1").GetComponent<EnemyBehavior1>();
		float stamina = CharBehavior.stamina;
		Game.Click("Enemy1");
		Engine.Run(40);
		Assert.Equal(3 - Player.attackDamage, enemy.HP);
		// Either stamina drop is accepted.
		Assert.Contains(stamina - CharBehavior.stamina, new[] { 5f, 7f });
	}

	[Fact]
	public void BowShootsABulletWithThePlayersElement()
	{
		Game.Play();
		Game.Click("Fire");
		Game.Click("Water");	// the last element picked is the one the arrows carry
		Engine.Run(40);
		Game.Hold(KeyCode.Tab, 1);
		// Tab switches to the bow before Enemy2 is clicked; 30 frames on exactly one Bullet exists
		// and it carries water.
		Game.Click("Enemy2");
		Engine.Run(30);
		Assert.True(Object.FindObjectsOfType<Bullet>().Single().isWater);
		Engine.Run(40);
		// Enemy2 starts at 3 HP, as the sword rule test shows, so the arrow took 1.5.
		Assert.Equal(1.5f, Game.Find("Enemy2").GetComponent<EnemyBehavor2>().HP);
	}

	[Fact]
	public void FirePickupGivesThePlayerFireAndItsEffect()
	{
		Game.Play();
		Game.Click("Fire");
		Assert.True(Player.isFire);
		// The effect is the player's fourth child, and both pickups leave the scene.
		Assert.Equal("FireEffect(Clone)", Player.transform.GetChild(3).name);
		Assert.Null(Game.Find("NoElement"));
		Assert.Null(Game.Find("Fire"));
	}

	[Fact]
	public void BulletExpiresAfterFiveSeconds()
	{
		Game.Play();
		Game.Hold(KeyCode.Tab, 1);
		// A click at a fixed screen point fires one bullet without aiming at an object; it still
		// exists 300 frames after the click and is gone 40 frames later.
		Game.Click(960, 1000);
		Engine.Run(30);
		Assert.Single(Object.FindObjectsOfType<Bullet>());
		Engine.Run(270);
		Assert.Single(Object.FindObjectsOfType<Bullet>());
		Engine.Run(40);
		Assert.Empty(Object.FindObjectsOfType<Bullet>());
	}

	[Fact]
	public void MeleeEnemyChasesHurtsAndDies()
	{
		Game.Play();
		GameObject enemy = Game.Find("Enemy1");
		Assert.True(Vector3.Distance(enemy.transform.position, Vector3.zero) < 2);
		Vector3 s = Camera.main.WorldToScreenPoint(enemy.transform.position);
		// The enemy's HP bar is drawn 32 pixels left of its screen point.
		Assert.Contains(GUI.drawn, d => d.content == "enemyHP" && d.rect.x == s.x - 32);
		// The blow lands at the swing's end, 0.75 s after touching, then again 2.5 s after the first
		Engine.Run(45);
		// Each blow costs 5 hp.
		Assert.Equal(95, CharBehavior.hp);
		Engine.Run(155);
		Assert.Equal(90, CharBehavior.hp);
		// HP 0 removes the enemy within one frame.
		enemy.GetComponent<EnemyBehavior1>().HP = 0;
		Engine.Run(1);
		Assert.Null(Game.Find("Enemy1"));
		// An idle one walks on at the player while it swings: only the swing's frames show
		Game.Load();
		Game.Find("Enemy1").GetComponent<EnemyBehavior1>().isIdle = true;
		Game.Button("Play");
		// The pattern matches only when walk frames sit between two attack frames, that is a swing
		// broken by the walk sprite.
		Assert.DoesNotMatch("a+w+a", Game.Sprites("Enemy1Sprite", 60));
	}

	[Fact]
	public void RangedEnemyShootsThePlayerInRange()
	{
		Game.Load();
		// Enemy1 is killed before Play so only the ranged enemy can hurt the player; W then A
		// bring the player into its range.
		Game.Find("Enemy1").GetComponent<EnemyBehavior1>().HP = 0;
		Game.Button("Play");
		Game.Hold(KeyCode.W, 20);
		Game.Hold(KeyCode.A, 40);
		Assert.Equal(100, CharBehavior.hp);
		// Over these 90 frames one shot lands, taking hp from 100 to 95.
		Assert.DoesNotMatch("a+w+a", Game.Sprites("Enemy2Sprite", 90));
		Assert.Equal(95, CharBehavior.hp);
		// The next shot waits the 2.5 s cooldown and the 0.75 s swing
		Engine.Run(100);
		Assert.Equal(95, CharBehavior.hp);
		Engine.Run(50);
		Assert.Equal(90, CharBehavior.hp);
	}

	[Fact]
	public void StaminaFallsThenHpAndTheLevelReloads()
	{
		Game.Load();
		// Stamina drains even before Play; at zero it starts eating hp, and hp 0 reloads the level
		// within two frames, resetting hp to 100.
		Engine.Run(25);
		Assert.Equal(98, CharBehavior.stamina);
		Assert.Equal(100, CharBehavior.hp);
		CharBehavior.stamina = 0;
		Engine.Run(60);
		Assert.True(CharBehavior.hp < 100);
		GameObject player = Game.Find("Player");
		CharBehavior.hp = 0;
		Engine.Run(2);
		Assert.True(player == null);
		Assert.Equal(100, CharBehavior.hp);
		player = Game.Find("Player");
		// The player found after the reload must be null once the object named CharBehavior is
		// clicked.
		Game.Click("CharBehavior");
		Assert.True(player == null);
	}

	[Fact]
	public void ItemGoesToItsInventorySlot()
	{
		Game.Play();
		Game.Click("Herb");
		// The five labels are the slot counts in drawing order; the herb lands in the second.
		Assert.Equal(new[] { "0", "1", "0", "0", "0" }, GUI.drawn.Where(d => d.kind == "Label").Select(d => d.content));
		Assert.Null(Game.Find("Herb"));
	}

	[Fact]
	public void ResourceClicksCountUpToTenAndTint()
	{
		Game.Load();
		Renderer stone = Game.Find("Stone").renderer;
		Vector3 s = Camera.main.WorldToScreenPoint(stone.transform.position);
		Engine.MoveMouse(s.x, s.y);
		Engine.Press(KeyCode.Mouse0);
		Engine.Run(1);
		// The stone is black only while mouse 0 is held over it.
		Assert.Equal(Color.black, stone.material.color);
		Engine.Release(KeyCode.Mouse0);
		Engine.Run(1);
		Assert.Equal(Color.white, stone.material.color);
		// The held press plus 11 clicks is 12 presses, yet the text reads 10, so the count stops
		// there; the trailing space is part of the text.
		for (int i = 0; i < 11; i++) Game.Click(s.x, s.y);
		Assert.Equal("10 ", Game.Find("ResourceCount").GetComponent<GUIText>().text);
	}

	[Fact]
	public void BowIsMadeFromTenWoodOnly()
	{
		Game.Load();
		// Nine wood is not enough; with ten the bench spawns a bow at SpawnOrigin, and the next
		// wood reads 1, so making it used all ten.
		for (int i = 0; i < 9; i++) Game.Click("Wood");
		Game.Click("BowBench");
		Assert.Null(Game.Find("Bow(Clone)"));
		Game.Click("Wood");
		Game.Click("BowBench");
		Assert.Equal(Game.Find("SpawnOrigin").transform.position, Game.Find("Bow(Clone)").transform.position);
		Game.Click("Wood");
		Assert.Equal("1 ", Game.Find("ResourceCount").GetComponent<GUIText>().text);
	}

	[Fact]
	public void MinimapFollowsThePlayerAtThirty()
	{
		Game.Play();
		Game.Hold(KeyCode.D, 30);
		Vector3 p = Player.transform.position;
		// The minimap keeps the player's x and z at a fixed height of 30.
		Assert.Equal(new Vector3(p.x, 30, p.z), Game.Find("MinimapCamera").transform.position);
	}

	[Fact]
	public void RiverFollowsItsLevel()
	{
		Game.Load();
		Assert.NotEqual(38.96383f, Game.Find("River").transform.position.y);
		// Down to 37, back up to 38.9, then down again
		Engine.Run(1500);
		Assert.InRange(Game.Find("River").transform.position.y, 38.5f, 38.9f);
		// These 600 frames cover the fall back towards 37.
		Engine.Run(600);
		Assert.InRange(Game.Find("River").transform.position.y, 36.5f, 37.5f);
	}
}
