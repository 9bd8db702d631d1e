// The start: builds one level in code, as Unity would load its scene, and plays it on the engine stand-in.
using System;
using System.Linq;
using UnityEngine;

class Program
{
	/// <summary>
	/// Makes a named, tagged object on the ground plane at (x, 0, z). The camera, the targets, the
	/// born points and the spawn spots all come from here.
	/// </summary>
	static GameObject Spot (string name, string tag, float x, float z)
	{
		GameObject spot = new GameObject(name) { tag = tag };
		spot.transform.position = new Vector3(x, 0, z);
		return spot;
	}

	static GameObject Hidden (string name)
	{
		GameObject hidden = new GameObject(name);
		hidden.SetActive(false);
		return hidden;
	}

	static void Main ()
	{
		// Camera.main finds the camera through its MainCamera tag, so the tag matters as much as
		// the component.
		GameObject camera = Spot("Main Camera", "MainCamera", 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>().clip = new AudioClip { name = "ambient" };
		// Disabled, so the engine runs its Awake but holds back its Start until it is enabled.
		camera.AddComponent<AmbientBackGroundMusic>().enabled = false;
		camera.AddComponent<GameStartSound>();

		GameObject soundHandler = new GameObject("SoundHandler");
		soundHandler.AddComponent<AudioSource>();
		// SoundToPlay matches clips by name, so these names are the ones scripts can ask for.
		soundHandler.AddComponent<GamePlaySoundHandler>().sounds = new[] { "missionFailed", "enemyFire", "civilDie" }.Select(n => new AudioClip { name = n }).ToArray();

		GameObject uI = new GameObject("UI Root");
		GamePlayClickListener listener = uI.AddComponent<GamePlayClickListener>();
		listener.gameOverUI = Hidden("GameOver");
		listener.missionCompleteUI = Hidden("MissionComplete");
		uI.AddComponent<AdvanceModeHandler>().ref_gamePlayClickListener = listener;
		zoom_lebel zoom = uI.AddComponent<zoom_lebel>();
		zoom.slider_script = uI.AddComponent<UISlider>();
		zoom.slider_script.value = 1;
		zoom.label_of_zoom = uI.AddComponent<UILabel>();
		GunsModel gun = new GameObject("Gun").AddComponent<GunsModel>();
		gun.gunZoom = 93;
		new GameObject("Weapons").AddComponent<WeaponsController>().gunModel = gun;

		// This makes three targets at x = 0, 4, 8 (z = 5) and three born points at x = 0, 3, 6 (z
		// = -5).
		for (int i = 0; i < 3; i++)
		{
			Spot("Target", "CivillionTarget", i * 4, 5);
			Spot("BornPos", "CivilBornPos", i * 3, -5);
		}
		CivilRandomPosition spawner = new GameObject("Spawner").AddComponent<CivilRandomPosition>();
		spawner.ReqCivils = 4;
		spawner.civilsInStock = 3;
		GameObject civilian = Spot("Civilian", "Untagged", 0, 0);
		civilian.AddComponent<NavMeshAgent>();
		civilian.AddComponent<Animator>();
		civilian.AddComponent<CivillionAI>();

		// A hidden template. Instantiate activates the copy, which is then findable as
		// Enemy(Clone).
		GameObject enemy = Hidden("Enemy");
		enemy.tag = "Enemy";
		enemy.AddComponent<AnimalsHealth>().maximumHealth = 100;
		enemy.AddComponent<NavMeshAgent>();
		enemy.AddComponent<Animator>();
		enemy.AddComponent<EnemyCrossFiring>();
		GameObject flash = new GameObject("MuzzleFlash");
		flash.transform.parent = enemy.transform;
		flash.AddComponent<MeshRenderer>();
		flash.AddComponent<MuzzleFlashDisabler>();
		GenerateCharacter generator = new GameObject("Generator").AddComponent<GenerateCharacter>();
		generator.enemy = enemy;
		generator.vip = Hidden("VIP");
		generator.enemyPos = new[] { Spot("EnemySpot", "Untagged", -8, 12), Spot("EnemySpot", "Untagged", 8, 12) };
		generator.vipPos = new[] { Spot("VipSpot", "Untagged", -2, 2), Spot("VipSpot", "Untagged", 2, 2) };
		new GameObject("Police").AddComponent<ShootPoliceMan>();

		// Five seconds at 0.02 s a frame is 250 Engine.Step calls.
		Engine.Run(5);

		// Find gives null for names that were never made or are inactive, so only the characters
		// present after the run get printed.
		foreach (string name in new[] { "Civilian", "Enemy(Clone)", "VIP(Clone)", "Civil1(Clone)", "Civil2(Clone)" })
		{
			GameObject character = GameObject.Find(name);
			if (character != null)
				Console.WriteLine(name + " stands at " + character.transform.position);
		}
		Console.WriteLine("Zoom label: " + zoom.label_of_zoom.text);
	}
}
