/*
 * Drives the game through the scenes that Scenes builds, using the engine's frames, clicks, key
 * presses and contacts. Each test checks what the scene shows, the saved Cash, GameManager's
 * settings and the ad counters. The constructor resets the static state that one test could leave
 * for the next, and the assembly attribute stops tests running in parallel because that state is
 * shared. Load waits two frames after a load: the first frame swaps in the new scene at its end,
 * and the second runs Awake, Start and Update. Play also waits out the loading wait and presses
 * OK.
 */
using System.Reflection;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job that the game offers, each on the scenes that the start builds, then the rules the
/// jobs rest on. Each resets the static state it relies on.
/// </summary>
public class JobTests
{
	public JobTests()
	{
		// Sets GameManager's private static field instance to null, so no test sees the settings
		// another test left behind.
		typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		PlayerPrefs.DeleteAll();
		Advertisement.Ready = true;
		GamePlayButtons.Counter = 0;
		Time.timeScale = 1;
		// Registering again replaces the entries in the engine's static scene table.
		Scenes.Register();
	}

	static void Load(int level)
	{
		Application.LoadLevel(level);
		Engine.Run(2 * Engine.FrameLength);
	}

	static void Play(int level)
	{
		Load(level);
		// 5.1 s is enough time for the popup to replace the loading panel; the test below sees the
		// switch between 4.9 s and 5.1 s.
		Engine.Run(5.1f);
		Engine.Click("OK");
	}

	static GameObject Find(string name) => GameObject.Find(name);
	static bool Shown(string name) => Find(name) != null;
	static T Canvas<T>() => Find("Canvas").GetComponent<T>();
	static bool Playable => Find("Play").GetComponent<Button>().interactable;

	[Fact]
	public void NextAndPreviousShowOneCarAndLockTheDearOnes()
	{
		Load(9);
		// On the first car the Previous button is inactive.
		Assert.False(Shown("Previous"));
		Engine.Click("Next");
		Assert.True(Shown("Gun2") && Shown("Spec2") && Shown("tag2") && !Shown("Gun1") && !Playable);
		Engine.Click("Next");
		Engine.Click("Next");
		Assert.True(Shown("Gun4") && Shown("tag4") && !Shown("tag2") && !Shown("Next"));
		Engine.Click("Previous");
		Engine.Click("Previous");
		Engine.Click("Previous");
		Assert.True(Shown("Gun1") && !Shown("Gun2") && !Shown("tag2") && !Shown("Previous") && Playable);
	}

	[Fact]
	public void PlayStoresTheShownCarAndOpensLevels()
	{
		// Together with the test that uses 299, this shows the second car needs 300 cash to be
		// stored.
		PlayerPrefs.SetInt("Cash", 300);
		Load(9);
		Engine.Click("Next");
		Assert.True(Playable && !Shown("tag2"));
		Engine.Click("Play");
		// The extra Frame is needed because LoadLevel only swaps the scene at the end of a frame.
		Engine.Frame();
		Assert.Equal(2, GameManager.Instance.Gun);
		Assert.Equal(10, Application.loadedLevel);
	}

	[Fact]
	public void BackOpensMainMenuWithAnAd()
	{
		Load(9);
		// The ad counters are never reset, so each test compares against the value it read first.
		int shown = Advertisement.Shown;
		Engine.Click("Back");
		Engine.Frame();
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(shown + 1, Advertisement.Shown);
	}

	[Fact]
	public void KeysAddCashAndClearIt()
	{
		Load(9);
		// Press only queues the key; the next Frame makes GetKeyDown true for that frame.
		Engine.Press(KeyCode.P);
		Engine.Run(2 * Engine.FrameLength);
		// The value is 100 because the constructor cleared the stored Cash to 0.
		Assert.Equal("100", Find("CashCount").GetComponent<Text>().text);
		Engine.Press(KeyCode.R);
		Engine.Run(2 * Engine.FrameLength);
		Assert.Equal("0", Find("CashCount").GetComponent<Text>().text);
	}

	[Fact]
	public void SoundStartsOnAndFollowsTheSetting()
	{
		Load(9);
		Assert.Equal(1, AudioListener.volume);
		Play(1);
		Engine.Click("Sounds");
		Assert.True(Shown("SoundsPanel"));
		Engine.Click("SoundsOff");
		Engine.Frame();
		Assert.Equal((0, 0f), (GameManager.Instance.Sounds, AudioListener.volume));
		Assert.False(Shown("SoundsPanel"));
		// Volume stays 0 on the selection scene after the setting was turned off during a level.
		Load(9);
		Assert.Equal(0, AudioListener.volume);
		Play(1);
		Engine.Click("Sounds");
		Engine.Click("SoundsOn");
		Engine.Frame();
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void LevelLoadsThenPopsUpOnFrozenTimeAndOkStartsIt()
	{
		Load(8);
		Engine.Run(4.9f);
		Assert.True(Shown("Loading") && !Shown("PopUp"));
		Engine.Run(0.2f);
		Assert.True(Shown("PopUp") && !Shown("Loading"));
		// While the popup is showing, timeScale is 0, so deltaTime is 0 as well.
		Assert.Equal(0, Time.timeScale);
		Assert.False(Canvas<timerscript>().enabled || Find("Enemy4").GetComponent<GunFires>().enabled);
		Engine.Click("OK");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Canvas<timerscript>().enabled && Find("Enemy4").GetComponent<GunFires>().enabled);
	}

	[Fact]
	public void PauseFreezesTimeAndResumeRestoresIt()
	{
		Play(1);
		Engine.Click("Pause");
		Engine.Frame();
		// One frame after Pause the panel is still hidden, but within 0.2 s it shows.
		Assert.False(Shown("PausePanel"));
		Engine.Run(0.2f);
		Assert.True(Shown("PausePanel"));
		Assert.Equal(0, Time.timeScale);
		Engine.Click("Resume");
		Assert.False(Shown("PausePanel"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ShotEnemyStopsDiesPaysAndCounts()
	{
		Play(2);
		var enemy = Find("Enemy1");
		Scenes.Shoot(enemy);
		Engine.Run(0.4f);
		// The first shot does not kill the enemy; on level 2 it takes a second shot.
		Assert.True(enemy.GetComponent<Enemy>().enabled);
		Scenes.Shoot(enemy);
		Engine.Run(0.2f);
		Assert.False(enemy.GetComponent<Enemy>().enabled || enemy.GetComponent<Level2EnemyRuns>().enabled);
		Assert.Equal("idleDie2", enemy.GetComponent<Animator>().state);
		Engine.Run(0.5f);
		// Each kill pays 10, both to the counter and to the saved Cash, and counts as one kill.
		Assert.Equal((10, 10, 1), (Canvas<EnemyCounter>().Cash, PlayerPrefs.GetInt("Cash"), Canvas<EnemyCounter>().EnemiesKilled));
		Engine.Run(8);
		// The dead enemy leaves the scene within the next 8 s.
		Assert.False(Shown("Enemy1"));
	}

	[Fact]
	public void ShotEnemy2TurnsToRagdoll()
	{
		Play(4);
		var enemy = Find("Enemy1");
		Scenes.Shoot(enemy);
		Engine.Run(0.6f);
		// The shot's bullet is gone within 0.6 s.
		Assert.False(Shown("Bullet"));
		Scenes.Shoot(enemy);
		Engine.Run(0.6f);
		Assert.False(enemy.transform.FindChild("Hero").gameObject.activeSelf);
		Assert.True(enemy.transform.FindChild("Ragdoll").gameObject.activeSelf);
		Assert.Null(enemy.GetComponent<GunFires>());
		Assert.False(enemy.GetComponent<Level4EnemyRuns>().enabled);
		Assert.Equal((10, 1), (PlayerPrefs.GetInt("Cash"), Canvas<EnemyCounter>().EnemiesKilled));
	}

	[Fact]
	public void ShootingTheHostageFailsTheLevel()
	{
		Play(5);
		Scenes.Shoot(Find("Human"));
		// Touch runs synchronously, so isDie is already set before any frame runs.
		Assert.True(Find("Human").GetComponent<Level5HumanScript>().isDie);
		// The failed panel appears between 0.9 s and 1.1 s after the shot.
		Engine.Run(0.9f);
		Assert.False(Shown("LevelFailed"));
		Engine.Run(0.2f);
		Assert.True(Shown("LevelFailed"));
		Play(4);
		Scenes.Shoot(Find("Girl"));
		Assert.True(Find("Girl").GetComponent<Level4GirlStarts>().isstop);
		Engine.Run(0.6f);
		Assert.True(Shown("LevelFailed"));
	}

	[Fact]
	public void KillingEveryEnemyStopsTheTimerAndCompletes()
	{
		Play(1);
		// On level 1 the test expects a single shot per enemy to end the level.
		for (int i = 1; i <= 4; i++) Scenes.Shoot(Find("Enemy" + i));
		Engine.Run(0.6f);
		Assert.False(Canvas<timerscript>().enabled);
		Engine.Run(3.5f);
		// The completion panel appears between 4.1 s and 4.7 s after the shots.
		Assert.False(Shown("LevelComplete"));
		Engine.Run(0.6f);
		Assert.True(Shown("LevelComplete"));
	}

	[Fact]
	public void TimerCountsDownAndFailsAtZero()
	{
		Play(1);
		var timer = Canvas<timerscript>();
		float start = timer.time;
		Engine.Run(1);
		Assert.Equal(start - 1, timer.time, 1);
		// Starting from 60, about 59 s remain here; running 57.9 s leaves roughly 0.1 s, and the
		// next 0.2 s reaches zero.
		Engine.Run(start - 1.1f);
		Assert.False(Shown("LevelFailed"));
		Engine.Run(0.2f);
		Assert.True(Shown("LevelFailed"));
		Assert.False(timer.enabled);
	}

	[Fact]
	public void EnemyBulletsHurtThePlayerAndStopTheGirl()
	{
		Play(8);
		// One frame after OK, the enabled gun's first Update fires because firestay is 0.
		Engine.Frame();
		var bullet = Find("EnemyBullet(Clone)");
		var health = Canvas<PlayerHealth>();
		int start = health.health;
		Engine.Touch(bullet, Find("Player"));
		Engine.Run(0.1f);
		Assert.Equal(start - 1, health.health);
		Assert.False(Shown("LevelFailed"));
		// The same clone touches the player start - 1 more times, which brings health to 0.
		for (int i = 1; i < start; i++) Engine.Touch(bullet, Find("Player"));
		Engine.Run(0.1f);
		Assert.True(Shown("LevelFailed"));

		Play(4);
		var girl = Find("Girl");
		Engine.Touch(Find("EnemyBullet(Clone)"), girl);
		Engine.Run(0.2f);
		Assert.True(girl.GetComponent<Level4GirlStarts>().isstop);
		Assert.False(Find("Enemy1").GetComponent<GunFires>().enabled || girl.GetComponent<BoxCollider>().enabled);
		Assert.True(Shown("LevelFailed"));
	}

	[Fact]
	public void CractorWandersAndFiresAtThePlayer()
	{
		Load(7);
		var start = Find("Enemy1").transform.position;
		// Runs for up to 300 s and stops at the first enemy bullet.
		for (int i = 0; i < 300 && !Shown("EnemyBullet(Clone)"); i++) Engine.Run(1);
		Assert.True(Shown("EnemyBullet(Clone)"));
		Assert.NotEqual(start, Find("Enemy1").transform.position);
	}

	[Fact]
	public void RunnersAndTheGirlMoveAndTheHostageDies()
	{
		Play(2);
		var enemy = Find("Enemy1").transform;
		var was = enemy.position;
		Engine.Run(1);
		Assert.NotEqual(was, enemy.position);
		Play(4);
		enemy = Find("Enemy1").transform;
		var girl = Find("Girl").transform;
		(was, var girlWas) = (enemy.position, girl.position);
		Engine.Run(1);
		Assert.True(!was.Equals(enemy.position) && !girlWas.Equals(girl.position));
		Play(5);
		var human = Find("Human");
		// State stays null until something plays on the Animator.
		Assert.Null(human.GetComponent<Animator>().state);
		human.GetComponent<Level5HumanScript>().isDie = true;
		Engine.Frame();
		Assert.Equal("Die", human.GetComponent<Animator>().state);
	}

	[Fact]
	public void TheEnvironmentIsPlacedOnLoad()
	{
		Load(6);
		// The Environment prefab is out of the scene, so only its clone can be found.
		Assert.True(Shown("Environment(Clone)") && !Shown("Environment"));
	}

	[Fact]
	public void EndButtonsRotateAdsAndLoad()
	{
		int unity = Advertisement.Shown, admob = AdmobAds.Shown, chartboost = Chartboost.Shown;
		Play(3);
		Canvas<GameStates>().LevelFail();
		Engine.Click("Replay");
		Engine.Frame();
		Assert.Equal(3, Application.loadedLevel);
		Play(3);
		Canvas<GameStates>().LevelComplete();
		Engine.Click("Next");
		Engine.Frame();
		Assert.Equal(10, Application.loadedLevel);
		Play(3);
		Canvas<GameStates>().LevelFail();
		Engine.Click("Replay");
		// After one Replay on failure, one Next on completion and another Replay, each ad network
		// has shown exactly once. The ad shows on the click itself, so no Frame is needed before
		// the check.
		Assert.Equal((unity + 1, admob + 1, chartboost + 1), (Advertisement.Shown, AdmobAds.Shown, Chartboost.Shown));
		Play(3);
		Engine.Click("Pause");
		Engine.Run(0.2f);
		Canvas<GameStates>().LevelFail();
		Engine.Click("MainMenu");
		Engine.Frame();
		// MainMenu, clicked while paused, restores timeScale to 1 and shows the second Unity ad of
		// the rotation.
		Assert.Equal((0, 1f, unity + 2), (Application.loadedLevel, Time.timeScale, Advertisement.Shown));
	}

	[Fact]
	public void LockedCarIsNotStored()
	{
		PlayerPrefs.SetInt("Cash", 299);
		Load(9);
		Engine.Click("Next");
		Engine.Click("Play");
		Engine.Frame();
		// With 299 cash the locked car is not stored: Gun stays 0 and the selection scene stays
		// loaded.
		Assert.Equal((0, 9), (GameManager.Instance.Gun, Application.loadedLevel));
	}

	[Fact]
	public void AdTurnFallsBackToAdmobWhenNoUnityAdIsReady()
	{
		Advertisement.Ready = false;
		int unity = Advertisement.Shown, admob = AdmobAds.Shown;
		Play(1);
		Canvas<GameStates>().LevelComplete();
		Engine.Click("Next");
		// With no Unity ad ready, AdMob is shown in its place.
		Assert.Equal((unity, admob + 1), (Advertisement.Shown, AdmobAds.Shown));
	}

	[Fact]
	public void Enemy2OnLevel7LosesItsWanderingAndMark()
	{
		Play(7);
		var enemy = Find("Enemy1");
		Scenes.Shoot(enemy);
		Engine.Run(0.6f);
		// On level 7, one shot is enough for the test to expect both the Cractor and Enemy
		// components removed.
		Assert.Null(enemy.GetComponent<Cractor>());
		Assert.Null(enemy.GetComponent<Enemy>());
	}
}
