/*
 * Builds the objects of one scene for Host.Load, which calls Build through Host.sceneBuilder after
 * clearing the old scene. Each object enters Host.objects as Make creates it, and scripts are only
 * added here, so their Awake and Start wait for the next Host.Frame. Ui hangs objects on the
 * canvas field that MainCamera sets, so each builder calls MainCamera before any Ui. Level wires
 * the player's scripts, the pause buttons, two ground enemies, a helicopter drop with two
 * attackers, a radar dot and a bullet template to one another.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene by its build index, as the scene file would hold it, from the real scripts:
/// 1 gun selection, 3 to 7 levels 1 to 5. 0 (main menu) and 2 (level choice) are not in this code.
/// Dialogs and buttons hang on "Canvas" in a row before the camera, out of the play area's way.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Set by each MainCamera call and read by Ui, so it holds the canvas of the latest scene
	/// built.
	/// </summary>
	static GameObject canvas;
	static readonly Vector3 one = new Vector3(1, 1, 1);

	public static void Build(int index)
	{
		if(index == 1)
		{
			GunSelectionScene();
		}
		else if(index >= 3 && index <= 7)
		{
			// Build index 3 gives the enum's value 0 and 7 gives 4, so scene 5 plays
			// (BulletHit.LevelSelect)2.
			Level((BulletHit.LevelSelect)(index - 3));
		}
		else
		{
			Console.Error.WriteLine("scene " + index + " is a menu that is not in this code; it loads empty");
		}
	}

	static GameObject Make(string name, float x, float y, float z, string tag = "Untagged", Vector3? size = null)
	{
		GameObject g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(x, y, z);
		if(size != null)
		{
			// Without a size the object has no collider, so Physics.Raycast and Collide pass it
			// by.
			g.AddComponent<Collider>().size = size.Value;
		}
		return g;
	}

	// A dialog or button on the canvas at a slot of its own; buttons have a collider for the camera's rays.
	static GameObject Ui(string name, int slot, bool shown, bool button = true)
	{
		// Slot 3 sits at (6, 100, 5), five units ahead of the camera at (0, 100, 0); Program's
		// click turns that offset into mouse position (6, 0), whose ray from (6, 100, 0) along +Z
		// meets the 1-unit box at 4.5. Slots 2 apart keep neighbouring boxes apart.
		GameObject g = Make(name, slot * 2, 100, 5, "Untagged", button ? one : (Vector3?)null);
		g.transform.parent = canvas.transform;
		g.SetActive(shown);
		return g;
	}

	static Camera MainCamera()
	{
		GameObject camera = Make("Main Camera", 0, 100, 0, "MainCamera");
		camera.AddComponent<AudioSource>();
		canvas = Make("Canvas", 0, 100, 5);
		return camera.AddComponent<Camera>();
	}

	static void GunSelectionScene()
	{
		MainCamera();
		GameObject menu = Make("gunSelection", 0, 0, 0);
		menu.AddComponent<AudioSource>();
		GunSelection selection = menu.AddComponent<GunSelection>();
		selection.txTotalSocre = Ui("totalScore", 0, true, false).AddComponent<TextMesh>();
		selection.Locked = Ui("locked", 1, false, false);
		selection.Guns = new[] { Ui("gun0", 2, true, false), Ui("gun1", 3, true, false) };
		selection.left = Ui("button_left", 4, true);
		selection.right = Ui("button_right", 5, true);
		selection.Select = Ui("button_select", 6, true);
		selection.buyButton = Ui("button_buy", 7, false);
		selection.backButton = Ui("button_back", 8, true);
		Make("gunSelectionText", 0, 0, 0).AddComponent<GunSelectionText>();
	}

	static void Level(BulletHit.LevelSelect level)
	{
		Make("ground", 0, -0.5f, 0, "scene", new Vector3(400, 1, 400));
		Camera camera = MainCamera();

		// The Rigidbody lets Collide report the player's overlaps, since it needs one on either
		// side of a pair.
		GameObject player = Make("player", 0, 0, 0, "Player", one);
		player.AddComponent<Rigidbody>();
		player.AddComponent<AudioSource>();
		player.AddComponent<FPSInputController>();
		player.AddComponent<GunHanddle>();
		PlayerHealthScript health = player.AddComponent<PlayerHealthScript>();
		BulletHit score = player.AddComponent<BulletHit>();
		score.levelSelect = level;
		score.Cam = camera;
		score.scoreCal = Ui("score", 0, true, false).AddComponent<Text>();
		score.spwnr = Make("spawner", 0, 0, 20);
		score.dia_missionComplete = Ui("dia_complete", 1, false, false);
		score.button_level = Ui("button_level", 2, false);
		// One restart and one main-menu button serve both the win and the loss dialogs.
		score.button_rest = health.button_rest = Ui("button_restart", 3, false);
		score.button_main = health.button_main = Ui("button_main", 4, false);
		health.dia_missionFailed = Ui("dia_failed", 5, false, false);

		GamePlayButtons buttons = camera.gameObject.AddComponent<GamePlayButtons>();
		buttons.pauseButton = Ui("button_pause", 6, true);
		buttons.pauseButton.tag = "pp";
		buttons.dia_pause = Ui("dia_pause", 7, false, false);
		buttons.button_res = Ui("button_resume", 8, false);
		buttons.button_rest = Ui("button_pauseRestart", 9, false);
		buttons.button_main = Ui("button_pauseMain", 10, false);
		// The pause script gets the very same end dialogs the win and loss scripts show.
		buttons.dia_missioncomp = score.dia_missionComplete;
		buttons.dia_missionfailed = health.dia_missionFailed;

		Enemy("enemy_near", 0, -8).AddComponent<EnemyMovement>();
		EnemyMovement2 band = Enemy("enemy_band", 0, 12).AddComponent<EnemyMovement2>();
		band.minRange = 2;
		band.maxRange = 15;

		// The helicopter drop: the enemy group stays hidden until the drop reaches its landing point.
		GameObject group = Make("enemyGroup", 0, 0, 30);
		GameObject attackImage = Ui("attack", 11, false, false);
		Transform first = Attacker("enemy_1", 6, group, attackImage, player.transform);
		Attacker("enemy_2", -6, group, attackImage, player.transform);
		GameObject drop = Make("drop", 0, 20, 30, "Untagged", one);
		drop.AddComponent<Rigidbody>();
		HelliTarget target = drop.AddComponent<HelliTarget>();
		target.hellisound = drop.AddComponent<AudioSource>();
		target.target = Make("landing", 0, 3, 30, "Untagged", one).transform;
		target.speed = 5;
		target.enmeies = group.transform;
		GameObject helicopter = Make("helicopter", 0, 20, 34, "Untagged", one);
		HelliFollow follow = helicopter.AddComponent<HelliFollow>();
		follow.hellisound = helicopter.AddComponent<AudioSource>();
		follow.target = player.transform;
		follow.mySelf = helicopter.transform;
		follow.speed = 4;
		helicopter.AddComponent<HelliRotor>().rotationsPerMinute = 10;
		helicopter.AddComponent<HelliEffect>();
		target.hellicopter = helicopter.transform;

		Make("radarDot", 50, 50, 0).AddComponent<EnemyDot>().enemyDot = first;
		EnemybulletShooter gun = Make("muzzle", 0, 0, 1).AddComponent<EnemybulletShooter>();
		gun.spawner = gun.transform;
		// The bullet prefab, kept out of the play area.
		GameObject bullet = Make("bullet", 0, -1000, 0, "Bullet", new Vector3(0.2f, 0.2f, 4));
		// A copy made with Instantiate carries this Rigidbody too; at y -1000 the template itself
		// overlaps nothing in play.
		bullet.AddComponent<Rigidbody>();
		gun.bullet = bullet.transform;
		Make("gamePlay", 0, 0, 0).AddComponent<GamePlayScript>();
	}

	static GameObject Enemy(string name, float x, float z)
	{
		// The Enemy tag is what Status and the tests count, and only while the object is active in
		// the hierarchy.
		GameObject enemy = Make(name, x, 0, z, "Enemy", one);
		enemy.AddComponent<CollisionDetection>();
		return enemy;
	}

	static Transform Attacker(string name, float x, GameObject group, GameObject attackImage, Transform player)
	{
		GameObject enemy = Enemy(name, x, 30);
		// As a child of the group it is active only while the group is, which hides it from
		// Update, Collide and tag searches too.
		enemy.transform.parent = group.transform;
		enemy.AddComponent<Animation>();
		enemy.AddComponent<Renderer>();
		enemy.AddComponent<AudioSource>();
		Enemy2 attack = enemy.AddComponent<Enemy2>();
		attack.Myself = enemy.transform;
		attack.attackimg = attackImage;
		attack.animationPlay = "Walk";
		attack.target1 = player;
		attack.t = enemy;
		// Fresh objects, so Enemy2 holds non-null ones; a test compares the AudioSource's clip
		// with this very clip.
		attack.trexdifuse1 = new Texture();
		attack.enemyshootingSound = new AudioClip();
		return enemy.transform;
	}
}
