/*
 * Builds the game's scenes from code. Register pairs each build index with a builder, and the
 * builder runs only when a frame performs a pending load. Selection and Level make objects through
 * Obj, AddButton and AddText, then fill the scripts' public fields and set the buttons' click
 * actions. Level changes with the level number: which tag the enemies get, which movement scripts
 * they carry, which enemy gun starts on, and whether a girl or a human hostage is added. Shoot
 * takes the place of the player's weapon.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, built in code in place of the editor's scene files and registered with the
/// engine stand-in under their build index: a level's index is its number.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// These two builders are empty, so loading either scene leaves nothing in it apart from
		// the loaded index.
		Engine.AddScene(0, "MainMenu", () => { });
		Engine.AddScene(10, "LevelsScene", () => { });
		Engine.AddScene(9, "CarSelection", Selection);
		for (int n = 1; n <= 8; n++)
		{
			// Each lambda needs its own copy of n. If the lambdas captured the loop variable
			// itself, every level builder would run with 9, the value n has after the loop ends.
			int level = n;
			Engine.AddScene(n, "Level" + n, () => Level(level));
		}
	}

	/// <summary>The player's bullet is made and touches target; the player's gun is not in this code.</summary>
	public static void Shoot(GameObject target)
	{
		var bullet = new GameObject("Bullet");
		bullet.AddComponent<BulletScript>();
		bullet.AddComponent<TrailRenderer>();
		// Touch delivers the bullet's contact messages at once, before the next frame runs.
		Engine.Touch(bullet, target);
	}

	static void Selection()
	{
		var s = Obj("CarSelection").AddComponent<CarSelection>();
		s.Gun1 = Obj("Gun1");
		// The cars after the first start inactive, so GameObject.Find does not see them until
		// CarSelection switches them on.
		s.Gun2 = Obj("Gun2", false);
		s.Gun3 = Obj("Gun3", false);
		s.Gun4 = Obj("Gun4", false);
		s.Spec1 = Obj("Spec1");
		s.Spec2 = Obj("Spec2", false);
		s.Spec3 = Obj("Spec3", false);
		s.Spec4 = Obj("Spec4", false);
		s.tag2 = Obj("tag2");
		s.tag3 = Obj("tag3");
		s.tag4 = Obj("tag4");
		// A null parent leaves the object at the top level of the scene.
		s.CashCount = AddText("CashCount", null);
		s.Previous = AddButton("Previous", s.PreviousBtn, null);
		s.Next = AddButton("Next", s.NextBtn, null);
		s.Play = AddButton("Play", s.PlayNextBtn, null);
		AddButton("Back", s.BackBtn, null);
		Obj("ButtonSound").AddComponent<AudioSource>();
	}

	static void Level(int n)
	{
		var canvas = Obj("Canvas");
		var counter = canvas.AddComponent<EnemyCounter>();
		// Matches the four enemies created further down.
		counter.TotalEnemies = 4;
		counter.TotalText = AddText("Total", canvas);
		counter.KilledText = AddText("Killed", canvas);
		counter.CashText = AddText("Cash", canvas);
		var states = canvas.AddComponent<GameStates>();
		// The panels start inactive. Buttons parented to them stay hidden too, because
		// activeInHierarchy follows the parent.
		states.LevelCompletePanel = Obj("LevelComplete", false, canvas);
		states.LevelFailPanel = Obj("LevelFailed", false, canvas);
		canvas.AddComponent<timerscript>().TimerText = AddText("Timer", canvas);
		canvas.AddComponent<PlayerHealth>().HealthText = AddText("Health", canvas);
		var b = canvas.AddComponent<GamePlayButtons>();
		b.PausePanel = Obj("PausePanel", false, canvas);
		b.PopUp = Obj("PopUp", false, canvas);
		b.SoundsPanel = Obj("SoundsPanel", false, canvas);
		b.Loading = Obj("Loading", false, canvas);
		AddButton("Pause", b.PauseBtn, canvas);
		AddButton("Sounds", b.SoundsBtn, canvas);
		AddButton("Resume", b.ResumeBtn, b.PausePanel);
		AddButton("OK", b.OKBtn, b.PopUp);
		AddButton("SoundsOn", b.SoundsOnBtn, b.SoundsPanel);
		AddButton("SoundsOff", b.SoundsOffBtn, b.SoundsPanel);
		// Two buttons are named MainMenu, one on each end panel. Click takes the first active
		// match, so only the panel that is showing offers its button.
		AddButton("Next", b.NextBtn, states.LevelCompletePanel);
		AddButton("MainMenu", b.MainMenuBtn, states.LevelCompletePanel);
		AddButton("Replay", b.ReplayBtn, states.LevelFailPanel);
		AddButton("MainMenu", b.MainMenuBtn, states.LevelFailPanel);
		Obj("ButtonSound").AddComponent<AudioSource>();
		var admob = Obj("Admob");
		// The tag is how the AdMob component is found at run time.
		admob.tag = "Admob";
		admob.AddComponent<AdmobAds>();

		var player = Obj("Player");
		player.tag = "Player";
		player.AddComponent<BoxCollider>();
		var point = Obj("BulletPoint", true, player);
		point.tag = "BulletPoint";
		// In this engine a child's position is a world position, so this sets the bullet point one
		// unit above the origin.
		point.transform.position = new Vector3(0, 1, 0);
		var environment = Obj("Environment");
		// Prefab takes the environment out of the scene, so only the copy made by
		// EnvironmentInstantiate is shown.
		Engine.Prefab(environment);
		Obj("EnvironmentInstantiate").AddComponent<EnvironmentInstantiate>().Environment = environment;
		var bullet = Obj("EnemyBullet");
		bullet.AddComponent<EnemyBulletMoves>();
		// Level 7 hands this Rigidbody to Cractor as its projectile.
		var body = bullet.AddComponent<Rigidbody>();
		bullet.AddComponent<BoxCollider>();
		// Copies of this prefab appear in the scene under the name EnemyBullet(Clone).
		Engine.Prefab(bullet);

		var enemies = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			var e = enemies[i] = Obj("Enemy" + (i + 1));
			// Levels 4, 7 and 8 tag their enemies Enemy2; every other level uses Enemy.
			e.tag = n == 4 || n == 7 || n == 8 ? "Enemy2" : "Enemy";
			// With i from 0 to 3 this gives x = -6, -2, 2 and 6, each at z 40.
			e.transform.position = new Vector3(i * 4 - 6, 0, 40);
			e.AddComponent<Enemy>();
			e.AddComponent<Animator>();
			e.AddComponent<CharacterController>();
			Obj("Hero", true, e);
			Obj("Ragdoll", false, e);
			var gun = e.AddComponent<GunFires>();
			gun.bullet = bullet;
			gun.firepoint = e.transform;
			// The gun starts on only for the first enemy of level 4. Every other gun starts off.
			gun.enabled = n == 4 && i == 0;
			// The runner scripts are added switched off.
			if (n == 2 || n == 3) e.AddComponent<Level2EnemyRuns>().enabled = false;
			if (n == 4) e.AddComponent<Level4EnemyRuns>().enabled = false;
			if (n == 7)
			{
				var c = e.AddComponent<Cractor>();
				c.player = player.transform;
				c.firepoint = e.transform;
				c.projectile = body;
			}
		}
		b.Enemy1 = enemies[0];
		b.Enemy2 = enemies[1];
		b.Enemy3 = enemies[2];
		b.Enemy4 = enemies[3];

		if (n == 4)
		{
			var girl = Obj("Girl");
			girl.tag = "Girl";
			girl.transform.position = new Vector3(0, 0, 20);
			girl.AddComponent<Level4GirlStarts>().isstart = true;
			girl.AddComponent<CharacterController>();
			girl.AddComponent<BoxCollider>();
		}
		if (n == 5)
		{
			var human = Obj("Human");
			human.tag = "Human";
			human.transform.position = new Vector3(0, 0, 20);
			human.AddComponent<Level5HumanScript>();
			human.AddComponent<Animator>();
			human.AddComponent<BoxCollider>();
		}
	}

	/// <summary>
	/// The GameObject constructor already puts the object in the scene. Passing active false hides
	/// it from Find and from Engine.Objects.
	/// </summary>
	static GameObject Obj(string name, bool active = true, GameObject parent = null)
	{
		var go = new GameObject(name);
		go.SetActive(active);
		go.transform.parent = parent?.transform;
		return go;
	}

	static GameObject AddButton(string name, Action click, GameObject parent)
	{
		var go = Obj(name, true, parent);
		// The click action is assigned, so it replaces any earlier action rather than adding to
		// it.
		go.AddComponent<Button>().onClick = click;
		return go;
	}

	static Text AddText(string name, GameObject parent) => Obj(name, true, parent).AddComponent<Text>();
}
