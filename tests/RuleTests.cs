/*
 * Checks the rules the job tests rest on: the damage each elemental message deals to enemies of
 * each element, the sword's reach and cooldown, and where Back leads from options opened in game.
 */
using UnityEngine;
using Xunit;

// The rules the jobs rest on
public class RuleTests
{
	// Damage taken from 1 by a fire, water and earth enemy: full, x1.5 or /1.5
	[Theory]
	[InlineData("Damage", 1f, 1f, 1f)]
	[InlineData("FireDamage", 1f, 1 / 1.5f, 1.5f)]
	[InlineData("WaterDamage", 1 / 1.5f, 1f, 1.5f)]
	[InlineData("EarthDamage", 1 / 1.5f, 1.5f, 1f)]
	public void ElementalDamageTable(string message, float fire, float water, float earth)
	{
		Game.Load();
		EnemyBehavior1 melee = Game.Find("Enemy1").GetComponent<EnemyBehavior1>();
		EnemyBehavor2 ranged = Game.Find("Enemy2").GetComponent<EnemyBehavor2>();
		float[] expected = { fire, water, earth };
		for (int i = 0; i < 3; i++)
		{
			// One element flag is set per pass and HP is reset to 3, so each pass is independent;
			// for example WaterDamage on a fire enemy takes 1.5, leaving 1.5, and both enemy kinds
			// must agree to four places.
			melee.isFire = ranged.isFire = i == 0;
			melee.isWater = ranged.isWater = i == 1;
			melee.isEarth = ranged.isEarth = i == 2;
			melee.HP = ranged.HP = 3;
			melee.SendMessage(message, 1, SendMessageOptions.DontRequireReceiver);
			ranged.SendMessage(message, 1, SendMessageOptions.DontRequireReceiver);
			Assert.Equal(3 - expected[i], melee.HP, 4);
			Assert.Equal(3 - expected[i], ranged.HP, 4);
		}
	}

	[Fact]
	public void SwordReachesOnlyItsRangeAndWaitsHalfASecond()
	{
		Game.Load();
		Game.Find("Enemy1").GetComponent<EnemyBehavior1>().HP = 0;
		Game.Button("Play");
		EnemyBehavor2 enemy = Game.Find("Enemy2").GetComponent<EnemyBehavor2>();
		Game.Click("Enemy2");
		Engine.Run(40);
		// The first click is out of reach and leaves HP at 3; 30 frames of A bring the player
		// close.
		Assert.Equal(3, enemy.HP);
		Game.Hold(KeyCode.A, 30);
		Game.Click("Enemy2");
		Engine.Run(10);
		Game.Click("Enemy2");
		Engine.Run(14);
		// canAttack is still false 28 frames after the first click began and true 4 frames later;
		// HP falls by only one, so the second click, 12 frames in, did not hit.
		Assert.False(Game.Find("Player").GetComponent<Player>().canAttack);
		Engine.Run(4);
		Assert.True(Game.Find("Player").GetComponent<Player>().canAttack);
		Engine.Run(40);
		Assert.Equal(2, enemy.HP);
	}

	[Fact]
	public void OptionsBackGoesToThePauseMenuInGame()
	{
		Game.Play();
		Game.Hold(KeyCode.Escape, 1);
		Engine.Run(40);
		Game.Button("Options");
		Game.Button("Back");
		// A drawn Resume and no Play show Back returned to the pause menu, not the main menu.
		Assert.NotNull(Game.Drawn("Resume"));
		Assert.Null(Game.Drawn("Play"));
	}
}
