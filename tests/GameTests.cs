/*
 * Plays the game through Program.Run on the scenes Scenes builds, asserting what shows, what the
 * prefs hold, the time scale and positions. Each test gets a fresh instance, whose constructor
 * resets the static state that Host.Load leaves alone and loads scene 3. A wait of S seconds runs
 * round(S × 30) frames of 1/30 s; load and axis run no frame, and scripts only start on the first
 * frame after a load.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each thing the game does and the rules they rest on, played through the example's
/// scenes and commands. The engine's state is static, so the tests stay in this one class and run in turn.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Host.Load clears objects, destroys, coroutines and contacts, but not the time scale, the
	/// volume, the axes or the prefs, which an earlier test may have changed.
	/// </summary>
	public GameTests()
	{
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Input.horizontal = Input.vertical = 0;
		foreach(string key in new[] { "Score", "LevelOpen", "Gun1" })
		{
			PlayerPrefs.SetInt(key, 0);
		}
		Host.sceneBuilder = Scenes.Build;
		Host.Load(3);
	}

	static void Do(params string[] commands)
	{
		foreach(string command in commands)
		{
			// The command is the failure message, so an unknown command or a name with no object
			// shows which one.
			Assert.True(Program.Run(command), command);
		}
	}

	static GameObject Find(string name) => Program.Find(name);
	static T Get<T>(string name) => Find(name).GetComponent<T>();
	static bool Shown(params string[] names) => names.All(name => Find(name).activeSelf);

	static void Lose()
	{
		// Calls HealthReduce directly, five times from a full 5, with no frame in between; the
		// last call shows the failed dialog and sets the time scale to 0.
		PlayerHealthScript health = Get<PlayerHealthScript>("player");
		while(health.health > 0)
		{
			health.HealthReduce();
		}
	}

	/// <summary>
	/// The unlocked level is the scene index less one: scene 3 with target 1000 leaves LevelOpen 2.
	/// </summary>
	[Theory]
	[InlineData(3, 1000, 2)]
	[InlineData(4, 1500, 3)]
	[InlineData(5, 2000, 4)]
	[InlineData(6, 2500, 5)]
	[InlineData(7, 3000, 6)]
	public void ScoreAtTheLevelsTargetCompletesTheMission(int scene, int target, int levelOpen)
	{
		PlayerPrefs.SetInt("Score", 500);
		Do("load " + scene, "wait 0.1");
		// 20 is GunHanddle's zoomed view; completing must put back the normal 60.
		Camera.main.fieldOfView = 20;
		Do("score " + (target - 100));
		Assert.Equal(target - 100 + "/" + target, Get<Text>("score").text);
		Assert.False(Shown("dia_complete"));
		Do("score 100", "wait 0.1");
		Assert.Equal(500 + target, PlayerPrefs.GetInt("Score"));
		Assert.False(Shown("button_pause"));
		Assert.Equal(60, Camera.main.fieldOfView);
		Assert.True(Shown("dia_complete", "button_level", "button_main"));
		Assert.Equal(0, Time.timeScale);
		Assert.False(Get<FPSInputController>("player").enabled);
		Assert.False(Shown("spawner"));
		Assert.Null(Find("enemy_near"));
		Assert.Null(Find("enemy_band"));
		Assert.Equal(levelOpen, PlayerPrefs.GetInt("LevelOpen"));
	}

	[Fact]
	public void CompletingAnEarlierLevelKeepsALaterUnlock()
	{
		PlayerPrefs.SetInt("LevelOpen", 4);
		Do("load 3", "score 1000");
		Assert.Equal(4, PlayerPrefs.GetInt("LevelOpen"));
	}

	[Fact]
	public void EndOfLevelButtonsLoadTheirScenesWithTimeRunning()
	{
		// Each click runs one frame, at whose end Host.Frame performs the pending load, so
		// loadedLevel already holds the new index.
		Do("score 1000", "click button_level");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Do("load 4", "score 1500", "click button_main");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Do("load 5", "wait 0.1");
		Lose();
		Do("click button_restart");
		Assert.Equal(5, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(5, Get<PlayerHealthScript>("player").health);
	}

	[Fact]
	public void PauseFreezesAndASecondClickOrResumeUndoesIt()
	{
		string[] dialog = { "dia_pause", "button_resume", "button_pauseRestart", "button_pauseMain" };
		FPSInputController input = Get<FPSInputController>("player");
		foreach(string undo in new[] { "button_pause", "button_resume" })
		{
			Do("wait 0.1");
			Camera.main.fieldOfView = 20;
			Do("click button_pause");
			Assert.True(Shown(dialog));
			Assert.Equal(0, Time.timeScale);
			Assert.Equal(0, AudioListener.volume);
			Assert.Equal(60, Camera.main.fieldOfView);
			Assert.False(input.enabled);
			Do("click " + undo);
			Assert.DoesNotContain(dialog, name => Shown(name));
			Assert.Equal(1, Time.timeScale);
			Assert.Equal(1, AudioListener.volume);
			Assert.True(input.enabled);
		}
	}

	[Fact]
	public void PauseRestartAndMainLoadScenes()
	{
		Do("score 100", "click button_pause", "click button_pauseRestart", "wait 0.1");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal("0/1000", Get<Text>("score").text);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Do("click button_pause", "click button_pauseMain");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PauseClicksAreIgnoredAfterAGameOverUntilTheLevelStartsAgain()
	{
		// A frame first, so PlayerHealthScript.Start has already cleared the static flags;
		// otherwise it would clear the game over that Lose sets.
		Do("wait 0.1");
		Lose();
		Do("click button_pause");
		Assert.False(Shown("dia_pause"));
		Do("click button_restart", "click button_pause");
		Assert.True(Shown("dia_pause"));
	}

	[Fact]
	public void EnemyWalksToThePlayerAndHitsEveryThreeSecondsInRange()
	{
		Transform enemy = Find("enemy_1").transform;
		// The first 4 s cover the drop; the next second must bring enemy_1 over 2 units nearer the
		// player at the origin, keeping y at 0.
		Do("wait 4");
		float distance = Vector3.Distance(enemy.position, Vector3.zero);
		Do("wait 1");
		Assert.True(Vector3.Distance(enemy.position, Vector3.zero) < distance - 2);
		Assert.Equal(0, enemy.position.y, 1);
		Do("wait 3");
		Assert.True(Vector3.Distance(enemy.position, Vector3.zero) < 5);
		Assert.True(Shown("attack"));
		AudioSource sound = enemy.GetComponent<AudioSource>();
		Assert.True(sound.isPlaying && sound.clip == enemy.GetComponent<Enemy2>().enemyshootingSound);
		PlayerHealthScript health = Get<PlayerHealthScript>("player");
		Do("wait 2");
		Assert.Equal(5, health.health);
		Do("wait 1");
		Assert.True(health.health < 5);
	}

	[Fact]
	public void PlayerWithNoHealthLeftFailsTheMission()
	{
		Do("wait 20");
		Assert.Equal(0, Get<PlayerHealthScript>("player").health);
		Assert.True(PlayerHealthScript.isGameOver);
		Assert.True(Shown("dia_failed", "button_restart", "button_main"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void EnemyWithinTenUnitsTurnsToAndMovesAtThePlayer()
	{
		Transform enemy = Find("enemy_near").transform;
		// 9 units left of the player, inside 10: after a second it faces +X and has moved right.
		// At 11 units it must stay put exactly.
		enemy.position = new Vector3(-9, 0, 0);
		Do("wait 1");
		Assert.True(enemy.forward.x > 0.9f);
		Assert.True(enemy.position.x > -8);
		enemy.position = new Vector3(-11, 0, 0);
		Do("wait 1");
		Assert.Equal(-11, enemy.position.x);
	}

	[Fact]
	public void EnemyMovesOneUnitASecondOnlyInsideItsBand()
	{
		Transform enemy = Find("enemy_band").transform;
		Do("wait 1");
		// 30 frames at 1 unit a second take z from 12 to 11; at 16 and 1.5, outside 2 to 15, it
		// does not move.
		Assert.Equal(11, enemy.position.z, 1);
		foreach(float z in new[] { 16f, 1.5f })
		{
			enemy.position = new Vector3(0, 0, z);
			Do("wait 1");
			Assert.Equal(z, enemy.position.z);
		}
	}

	[Fact]
	public void EnemyHitByABulletIsGoneAfter08SecondsAndNotByOtherContact()
	{
		// The band enemy is still there 0.6 s after the shot and gone 0.4 s later, while
		// enemy_near, behind the player at z -8, remains.
		Do("wait 0.6", "key return", "wait 0.6");
		Assert.NotNull(Find("enemy_band"));
		Do("wait 0.4");
		Assert.Null(Find("enemy_band"));
		Do("wait 3");
		Assert.NotNull(Find("enemy_near"));
	}

	[Fact]
	public void ReturnFiresAtMostOneBulletEachHalfSecond()
	{
		// The second return falls in the next frame, 1/30 s later, and fires nothing; another 0.5
		// s allows a second bullet.
		Do("wait 0.6", "key return", "key return");
		GameObject[] bullets = Host.objects.Where(g => g.name == "bullet(Clone)").ToArray();
		Assert.Single(bullets);
		Assert.Equal(100, bullets[0].GetComponent<Rigidbody>().velocity.z);
		Do("wait 0.5", "key return");
		Assert.Equal(2, Host.objects.Count(g => g.name == "bullet(Clone)"));
	}

	[Fact]
	public void RadarDotFollowsItsEnemysX()
	{
		Do("wait 8");
		Transform dot = Find("radarDot").transform, enemy = Find("enemy_1").transform;
		Assert.True(enemy.position.x < 5);
		Assert.Equal(enemy.position.x, dot.position.x, 2);
		Assert.Equal(50, dot.position.y);
		Assert.Equal(0, dot.position.z);
	}

	[Fact]
	public void GameTimerEndsAfterTwelveSecondsOfGameTime()
	{
		// Paused frames have a deltaTime of 0, so the 10 paused seconds do not count: about 11.8 s
		// of game time leaves the timer, about 12.2 s removes it.
		Do("wait 6", "click button_pause", "wait 10", "click button_resume", "wait 5.8");
		Assert.True(Shown("timerForgame(Clone)"));
		Do("wait 0.4");
		Assert.Null(Find("timerForgame(Clone)"));
	}

	[Fact]
	public void GunSelectionStepsBuysAndSelects()
	{
		// 1001 is one over the 1000 that the next test shows is refused.
		PlayerPrefs.SetInt("Score", 1001);
		Do("load 1", "wait 0.1");
		Assert.Equal("Total Score = 1001", Get<TextMesh>("totalScore").text);
		Do("click button_right", "click button_select");
		Assert.True(Shown("gun1", "locked", "button_buy"));
		Assert.False(Shown("gun0"));
		Assert.Equal(1, Application.loadedLevel);
		Do("click button_buy");
		Assert.Equal(1, PlayerPrefs.GetInt("Gun1"));
		Assert.False(Shown("locked"));
		Do("click button_left");
		Assert.True(Shown("gun0"));
		Do("click button_right", "click button_select");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void BuyIsRefusedAtNoMoreThanTheGunsPointsAndBackGoesToTheMenu()
	{
		PlayerPrefs.SetInt("Score", 1000);
		Do("load 1", "click button_right", "click button_buy");
		Assert.True(Shown("locked"));
		Assert.Equal(0, PlayerPrefs.GetInt("Gun1"));
		Do("click button_back");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void DropArrivesThenTheEnemiesAppearAndTheHelicopterFollows()
	{
		Do("wait 1");
		// From y 20 the drop falls 5 units in the first second; the two attackers only count once
		// the group shows, 4 in all after 4 s.
		Assert.Equal(15, Find("drop").transform.position.y, 1);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Enemy").Length);
		Do("wait 3");
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("Enemy").Length);
		Assert.True(Get<HelliFollow>("helicopter").IsFollow);
		AudioSource sound = Get<AudioSource>("drop");
		float volume = sound.volume;
		Do("wait 1");
		Assert.True(sound.volume < volume && volume < 1);
	}

	[Fact]
	public void HelicopterGivesInputBackFollowsThePlayerAndFadesOnContact()
	{
		FPSInputController input = Get<FPSInputController>("player");
		Transform helicopter = Find("helicopter").transform;
		Do("wait 0.1");
		input.enabled = false;
		// Input switched off at 0.1 s is still off at 0.6 s and back on by 1.1 s, while the
		// helicopter has not yet left z 34.
		Do("wait 0.5");
		Assert.False(input.enabled);
		Do("wait 0.5");
		Assert.True(input.enabled);
		Assert.Equal(34, helicopter.position.z);
		Do("wait 3");
		float distance = Vector3.Distance(helicopter.position, Vector3.zero);
		Do("wait 1");
		Assert.Equal(distance - 4, Vector3.Distance(helicopter.position, Vector3.zero), 1);
		AudioSource sound = helicopter.GetComponent<AudioSource>();
		Assert.Equal(1, sound.volume);
		Do("wait 10");
		Assert.True(sound.volume < 1);
	}

	[Fact]
	public void RotorTurnsSixTimesRpmDegreesASecond()
	{
		// 10 rpm is 60° a second, so 45 frames turn it 90° about Y and take its forward from +Z to
		// +X.
		Do("wait 1.5");
		Vector3 forward = Find("helicopter").transform.forward;
		Assert.Equal(1, forward.x, 2);
		Assert.Equal(0, forward.z, 2);
	}

	[Fact]
	public void ReturnSwitchesOffTheHelicoptersOtherScripts()
	{
		Do("wait 0.1", "key return");
		Assert.False(Get<HelliFollow>("helicopter").enabled);
		Assert.False(Get<HelliRotor>("helicopter").enabled);
		Assert.True(Get<HelliEffect>("helicopter").enabled);
	}

	[Fact]
	public void MovementAxesMoveThePlayerUntilPaused()
	{
		Transform player = Find("player").transform;
		// At the default speed of 3, axes 1 and 0.5 for a second give x 3 and z 1.5; frames never
		// clear the axes.
		Do("axis 1 0.5", "wait 1");
		Assert.Equal(3, player.position.x, 1);
		Assert.Equal(1.5, player.position.z, 1);
		Do("click button_pause");
		Vector3 paused = player.position;
		Do("wait 1");
		Assert.Equal(paused, player.position);
	}
}
