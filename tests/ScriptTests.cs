using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game's scripts on the engine stand-in, from a scene built the way example/Program.cs builds one.
public class ScriptTests
{
	/// <summary>
	/// xUnit makes a new instance for every test, so each test gets a fresh writer for the captured
	/// output.
	/// </summary>
	StringWriter console = new StringWriter();

	public ScriptTests ()
	{
		// Without the reset, objects and pending Invokes from an earlier test would still be found
		// by Find, FindObjectOfType and the player loop.
		Engine.Reset();
		Console.SetOut(console);
	}

	/// <summary>
	/// Blank entries are dropped, so a test with no output gets an empty array rather than one
	/// empty line.
	/// </summary>
	string[] Lines () => console.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);

	static GameObject At (string name, float x, float z, string tag = "Untagged")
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

	/// <summary>
	/// A character stands at (1, 0, 1) with an agent and an animator, which the character scripts
	/// read.
	/// </summary>
	static GameObject Character (string name, string tag = "Untagged")
	{
		GameObject character = At(name, 1, 1, tag);
		character.AddComponent<NavMeshAgent>();
		character.AddComponent<Animator>();
		return character;
	}

	/// <summary>
	/// Only active objects tagged Untagged whose names end in (Clone) are counted, so a clone that
	/// keeps another tag is left out.
	/// </summary>
	static GameObject[] Clones () => GameObject.FindGameObjectsWithTag("Untagged").Where(g => g.name.EndsWith("(Clone)")).ToArray();

	static void AddSoundHandler ()
	{
		GameObject handler = new GameObject("SoundHandler");
		handler.AddComponent<AudioSource>();
		handler.AddComponent<GamePlaySoundHandler>().sounds = new[] { "missionFailed", "enemyFire", "civilDie" }.Select(n => new AudioClip { name = n }).ToArray();
	}

	static GamePlayClickListener AddUIRoot ()
	{
		GamePlayClickListener listener = new GameObject("UI Root").AddComponent<GamePlayClickListener>();
		listener.gameOverUI = Hidden("GameOver");
		listener.missionCompleteUI = Hidden("MissionComplete");
		return listener;
	}

	static CivilBehavior Civilian (string name)
	{
		CivilBehavior civil = Character(name, "Civilian").AddComponent<CivilBehavior>();
		civil.bloodOnGroung = Hidden("Blood");
		return civil;
	}

	static AnimalsHealth Enemy ()
	{
		AnimalsHealth health = Character("Enemy", "Enemy").AddComponent<AnimalsHealth>();
		health.maximumHealth = 100;
		Engine.Step();
		return health;
	}

	static Enemyhealth Robot ()
	{
		GameObject robot = new GameObject("Robot");
		robot.AddComponent<RobotController>();
		Enemyhealth health = robot.AddComponent<Enemyhealth>();
		health.slider = robot.AddComponent<UISlider>();
		health.F_chest = new GameObject("F_chest");
		health.F_left = new GameObject("F_left");
		health.F_right = new GameObject("F_right");
		health.fakeModel = Hidden("Wreck");
		health.centrePos = At("Centre", 3, 0);
		Engine.Step();
		return health;
	}

	static SelectedEnemyImage Portrait ()
	{
		SelectedEnemyImage image = new GameObject("Portrait").AddComponent<SelectedEnemyImage>();
		image.gameObject.AddComponent<UITexture>();
		image.texArray = new[] { new Texture2D(), new Texture2D() };
		return image;
	}

	static UILabel ZoomLabel (float slider)
	{
		GameObject uI = new GameObject("UI Root");
		zoom_lebel zoom = uI.AddComponent<zoom_lebel>();
		zoom.slider_script = uI.AddComponent<UISlider>();
		zoom.slider_script.value = slider;
		return zoom.label_of_zoom = uI.AddComponent<UILabel>();
	}

	static GameObject MainCamera ()
	{
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		return camera;
	}

	[Fact]
	public void AccelerometerTiltsTheObjectEveryFrame ()
	{
		// Run(0.04) is two frames, so the asserted (2, -4, 0) is the sum of two Update calls. The
		// two strings are the exact console lines the script prints.
		Input.acceleration = new Vector3(1, 2, 3);
		GameObject phone = new GameObject("Phone");
		phone.AddComponent<AccelerometerInp>();
		Engine.Run(0.04f);
		Assert.Equal(new Vector3(2, -4, 0), phone.transform.rotation.eulerAngles);
		Assert.Contains("VALUE OF X IS1", Lines());
		Assert.Contains("Yoiut s3", Lines());
	}

	[Fact]
	public void EnemyIsHitRunsAgainAtSpeedEightAndDies ()
	{
		AnimalsHealth health = Enemy();
		GameObject enemy = health.gameObject;
		NavMeshAgent nav = enemy.GetComponent<NavMeshAgent>();
		nav.destination = new Vector3(1, 0, 100);
		health.Damage(25, "Enemy");
		Assert.True(enemy.GetComponent<Animator>().GetBool("getHit"));
		Vector3 hitAt = enemy.transform.position;
		// 0.86 s is 43 frames and the position must not change, so the hit enemy is held. Five
		// more frames, about 0.96 s after the hit, must find it moving at speed 8.
		Engine.Run(0.86f);
		Assert.Equal(hitAt, enemy.transform.position);
		Engine.Run(0.1f);
		Assert.Equal(8, nav.speed);
		Assert.NotEqual(hitAt, enemy.transform.position);
		// deathCounter is static and outlives Engine.Reset, so the test reads it just before the
		// killing blow and expects exactly one more.
		int deaths = AnimalsHealth.deathCounter;
		health.Damage(75, "Enemy");
		Assert.Equal("Untagged", enemy.tag);
		Assert.True(enemy.GetComponent<Animator>().GetBool("canDie"));
		Assert.Equal(0, nav.speed);
		Assert.Equal(deaths + 1, AnimalsHealth.deathCounter);
	}

	[Fact]
	public void EnemyBelowSeventyFiveIsNotHeldAndDiesWithItsAgentDisabled ()
	{
		AnimalsHealth health = Enemy();
		GameObject enemy = health.gameObject;
		NavMeshAgent nav = enemy.GetComponent<NavMeshAgent>();
		// 26 damage leaves 74 health, below 75. One second later getHit is false and the speed is
		// still 3.5.
		health.Damage(26, "Enemy");
		Engine.Run(1);
		Assert.False(enemy.GetComponent<Animator>().GetBool("getHit"));
		Assert.Equal(3.5f, nav.speed);
		// The agent is disabled before the killing blow, and the speed must stay 3.5.
		nav.enabled = false;
		health.Damage(74, "Enemy");
		Assert.Equal("Untagged", enemy.tag);
		Assert.Equal(3.5f, nav.speed);
	}

	[Fact]
	public void ShotCivilianBleedsAndTheGameIsOverAfterThreeSeconds ()
	{
		AddSoundHandler();
		GamePlayClickListener listener = AddUIRoot();
		CivilBehavior civil = Civilian("Civilian");
		// This Step runs Start at time 0, and the shot lands at 0.02 s.
		Engine.Step();
		civil.CivilResponse(civil.gameObject, civil.gameObject);
		Assert.Equal("Untagged", civil.gameObject.tag);
		Assert.True(civil.GetComponent<Animator>().GetBool("canDie"));
		Assert.False(civil.GetComponent<NavMeshAgent>().enabled);
		// After 51 frames the clock reads 1.04 s. The blood clone must lie at z 0.95, to three
		// decimals, next to the civilian at z 1.
		Engine.Run(1.02f);
		Assert.Equal(0.95, GameObject.Find("Blood(Clone)").transform.position.z, 3);
		// The clock reads 2.94 s with the panel still hidden, then 3.04 s with it shown. This
		// brackets a three-second delay from the shot at 0.02 s.
		Engine.Run(1.9f);
		Assert.False(listener.gameOverUI.activeSelf);
		Engine.Run(0.1f);
		Assert.True(listener.gameOverUI.activeSelf);
		Assert.Contains("Sound: missionFailed", Lines());
	}

	[Fact]
	public void IdleCivilianAndVipDieAndBleedWithoutEndingTheGame ()
	{
		AddSoundHandler();
		GamePlayClickListener listener = AddUIRoot();
		CivilBehavior idle = Civilian("Idle"), vip = Civilian("VIP");
		Engine.Step();
		idle.IdlecivilResponse(idle.gameObject, idle.gameObject);
		vip.VIPResponse(vip.gameObject, vip.gameObject);
		Engine.Run(4);
		foreach (CivilBehavior civil in new[] { idle, vip })
		{
			Assert.Equal("Untagged", civil.gameObject.tag);
			Assert.True(civil.GetComponent<Animator>().GetBool("canDie"));
		}
		Assert.Equal(0, vip.GetComponent<NavMeshAgent>().speed);
		// Both deaths bleed, so exactly two Untagged (Clone) objects are expected and no
		// game-over.
		Assert.Equal(2, Clones().Length);
		Assert.False(listener.gameOverUI.activeSelf);
		Assert.DoesNotContain("Sound: missionFailed", Lines());
	}

	[Fact]
	public void CivilianDeathWithNoUIRootStillPlaysMissionFailed ()
	{
		AddSoundHandler();
		// No UI Root is built here, so this checks that the mission-failed sound plays without the
		// panel.
		CivilBehavior civil = Civilian("Civilian");
		Engine.Step();
		civil.CivilResponse(civil.gameObject, civil.gameObject);
		Engine.Run(3.1f);
		Assert.Contains("Sound: missionFailed", Lines());
	}

	[Fact]
	public void CiviliansAreSpawnedAtEveryBornPointAfterOneSecond ()
	{
		// Three born points at x = 0, 1, 2. Nothing may spawn in the first 50 frames, and all 60
		// civilians must appear in the 51st.
		for (int i = 0; i < 3; i++)
			At("BornPos", i, 0, "CivilBornPos");
		CivilRandomPosition spawner = new GameObject("Spawner").AddComponent<CivilRandomPosition>();
		spawner.ReqCivils = 60;
		spawner.civilsInStock = 3;
		Engine.Run(1);
		Assert.Empty(Clones());
		Engine.Step();
		Assert.Equal(60, Clones().Length);
		Assert.All(Clones(), c => Assert.Matches(@"^Civil[12]\(Clone\)$", c.name));
		// The distinct spawn x values must be exactly 0, 1 and 2, so every born point is used.
		Assert.Equal(new float[] { 0, 1, 2 }, Clones().Select(c => c.transform.position.x).Distinct().OrderBy(x => x));
	}

	[Fact]
	public void CivilianWalksToATargetWaitsAndWalksOnToAnother ()
	{
		// The two targets, (1, 0, 3) and (1, 0, -1), are each 2 units from the start at (1, 0, 1).
		Vector3[] targets = { At("Target", 1, 3, "CivillionTarget").transform.position, At("Target", 1, -1, "CivillionTarget").transform.position };
		GameObject civilian = Character("Civilian");
		civilian.AddComponent<CivillionAI>();
		Engine.Run(1.1f);
		Vector3 first = civilian.transform.position;
		Assert.Contains(first, targets);
		Assert.True(civilian.GetComponent<Animator>().GetBool("canWait"));
		// After a further 1.9 s the civilian must still be waiting at the first target. After 1.5
		// s more it must stand on the other one.
		Engine.Run(1.9f);
		Assert.Equal(first, civilian.transform.position);
		Engine.Run(1.5f);
		Assert.Equal(targets.Single(t => !t.Equals(first)), civilian.transform.position);
	}

	[Fact]
	public void FakeCivilianStaysIdle ()
	{
		At("Target", 1, 3, "CivillionTarget");
		GameObject civilian = Character("Civilian");
		// A fake civilian must still stand at (1, 0, 1) after two seconds, with canWalk false.
		civilian.AddComponent<CivillionAI>().fakeCivil = true;
		Engine.Run(2);
		Assert.Equal(new Vector3(1, 0, 1), civilian.transform.position);
		Assert.False(civilian.GetComponent<Animator>().GetBool("canWalk"));
	}

	[Fact]
	public void HintHidesItselfAfterTenSeconds ()
	{
		GameObject hint = new GameObject("Hint");
		hint.AddComponent<DisableMe>();
		// 500 frames bring the clock to 10.0 s. A ten-second delay started in the first frame
		// falls due in the 501st step.
		Engine.Run(10);
		Assert.True(hint.activeSelf);
		Engine.Step();
		Assert.False(hint.activeSelf);
	}

	[Fact]
	public void DraggedObjectFollowsTheMouseWhileTheButtonIsHeld ()
	{
		MainCamera();
		GameObject box = new GameObject("Box");
		box.transform.position = new Vector3(1, 1, 5);
		box.AddComponent<DragTransform>();
		Input.mousePosition = new Vector3(0, 0, 0);
		Input.mouseButtons[0] = true;
		// The player loop never raises mouse events, so OnMouseDown is sent by hand with the
		// button held.
		box.SendMessage("OnMouseDown");
		Engine.Step();
		Input.mousePosition = new Vector3(3, 4, 0);
		Engine.Step();
		Assert.Equal(new Vector3(4, 5, 5), box.transform.position);
		Input.mouseButtons[0] = false;
		// With the button released, the later move to (9, 9) must leave the box where it was.
		Engine.Step();
		Input.mousePosition = new Vector3(9, 9, 0);
		Engine.Step();
		Assert.Equal(new Vector3(4, 5, 5), box.transform.position);
	}

	[Fact]
	public void EnemyFiresBurstsThatEndHiddenUntilUntagged ()
	{
		GameObject enemy = new GameObject("Enemy") { tag = "Enemy" };
		enemy.AddComponent<EnemyCrossFiring>();
		GameObject flash = new GameObject("MuzzleFlash");
		flash.transform.parent = enemy.transform;
		MeshRenderer mesh = flash.AddComponent<MeshRenderer>();
		flash.AddComponent<MuzzleFlashDisabler>();
		// After three seconds the flash must be on. Then 45 frames (0.9 s) must show between 2 and
		// 6 on-to-off changes and end hidden.
		Engine.Run(3);
		Assert.True(mesh.enabled);
		int hides = 0;
		for (int i = 0; i < 45; i++)
		{
			bool shown = mesh.enabled;
			Engine.Step();
			if (shown && !mesh.enabled)
				hides++;
		}
		Assert.InRange(hides, 2, 6);
		Assert.False(mesh.enabled);
		enemy.tag = "Untagged";
		// Once the enemy is untagged, the flash must stay off through 200 frames (4 s).
		for (int i = 0; i < 200; i++)
		{
			Engine.Step();
			Assert.False(mesh.enabled);
		}
	}

	[Fact]
	public void EnemyFacesItsCivilEveryFrameAndReadsFlagOne ()
	{
		new GameObject("EnemyPointing").AddComponent<EnemyPoiinting>().one = true;
		GameObject civilian = At("Civilian", 10, 10);
		GameObject enemy = new GameObject("Enemy");
		enemy.AddComponent<EnemyPointingCivil>().civil = civilian;
		EnemyPointingAI ai = enemy.AddComponent<EnemyPointingAI>();
		Engine.Step();
		// The enemy stands at the origin, so LookAt gives a yaw of atan2(10, 10) = 45° toward (10,
		// 0, 10) and atan2(-10, 0) = -90° toward (-10, 0, 0).
		Assert.Equal(45, enemy.transform.rotation.eulerAngles.y, 3);
		civilian.transform.position = new Vector3(-10, 0, 0);
		Engine.Step();
		Assert.Equal(-90, enemy.transform.rotation.eulerAngles.y, 3);
		// The flag is private, so reflection reads it to check that the script picked up one =
		// true.
		Assert.True((bool)typeof(EnemyPointingAI).GetField("enemyPointingOne", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ai));
	}

	[Fact]
	public void EnemiesArePlacedSwappedAndSpawnedEachAtOneSpot ()
	{
		// Twenty spots at x = 0 to 19, each with a yaw equal to its x. A character whose yaw
		// equals its x therefore took both its place and its rotation from one spot.
		GameObject[] spots = Enumerable.Range(0, 20).Select(i => At("Spot", i, 0)).ToArray();
		foreach (GameObject spot in spots)
			spot.transform.rotation.eulerAngles = new Vector3(0, spot.transform.position.x, 0);
		GameObject placed = new GameObject("Placed");
		placed.AddComponent<EnemyPos>().initialPos = spots.Select(s => s.transform).ToArray();
		EnemyShooterPosHandler swap = new GameObject("Swap").AddComponent<EnemyShooterPosHandler>();
		swap.enemy = At("Shooter", -1, 0);
		swap.totalPeople = new[] { At("Person", -2, 0), At("Person", -3, 0) };
		GenerateCharacter generator = new GameObject("Generator").AddComponent<GenerateCharacter>();
		generator.enemy = Hidden("Enemy");
		generator.vip = Hidden("VIP");
		generator.enemyPos = generator.vipPos = spots;
		Engine.Step();
		Assert.Contains(placed.transform.position, spots.Select(s => s.transform.position));
		// The shooter at -1 must trade places with one of the people at -2 or -3. The three x
		// values must stay -3, -2 and -1.
		Assert.Contains(swap.enemy.transform.position.x, new[] { -2f, -3f });
		Assert.Equal(new[] { -3f, -2f, -1f }, swap.totalPeople.Append(swap.enemy).Select(p => p.transform.position.x).OrderBy(x => x));
		foreach (Transform character in new[] { "Enemy(Clone)", "VIP(Clone)" }.Select(n => GameObject.Find(n).transform))
			Assert.Equal(character.position.x, character.rotation.eulerAngles.y);
	}

	[Fact]
	public void RobotBurnsAndItsWreckEndsTheMissionForTheLastRobot ()
	{
		GamePlayClickListener listener = AddUIRoot();
		Enemyhealth robot = Robot();
		Assert.False(robot.F_chest.activeSelf);
		// 40 damage drops the slider to 0.6 and lights the chest fire only.
		robot.DamageRobot(40, true);
		Assert.True(robot.F_chest.activeSelf);
		Assert.False(robot.F_left.activeSelf);
		Assert.Equal(0.6f, robot.slider.value, 3);
		// Damage(30) and then DamageRobot(10) must bring the slider to 0.2 (100 - 40 - 30 - 10 =
		// 20) with both side fires lit.
		robot.Damage(30, true);
		robot.DamageRobot(10, true);
		Assert.True(robot.F_left.activeSelf && robot.F_right.activeSelf);
		Assert.Equal(0.2f, robot.slider.value, 3);
		robot.DamageRobot(30, true);
		Engine.Step();
		Assert.True(robot == null);
		// The wreck must appear at the centre spot, whose x is 3. Three seconds later it must be
		// gone.
		Assert.Equal(3, GameObject.Find("Wreck(Clone)").transform.position.x);
		Assert.True(listener.missionCompleteUI.activeSelf);
		Engine.Run(3);
		Assert.Null(GameObject.Find("Wreck(Clone)"));
	}

	[Fact]
	public void RobotIsDestroyedByExactlyAHundredDamage ()
	{
		GamePlayClickListener listener = AddUIRoot();
		Enemyhealth robot = Robot();
		// Exactly 100 damage must destroy the robot. With lastRobot false, RobotController.canDie
		// sends nothing, so the panel stays hidden.
		robot.DamageRobot(100, false);
		Engine.Step();
		Assert.True(robot == null);
		Assert.NotNull(GameObject.Find("Wreck(Clone)"));
		Assert.False(listener.missionCompleteUI.activeSelf);
	}

	[Fact]
	public void MusicStartsWithTheLevel ()
	{
		GameObject camera = MainCamera();
		AudioSource music = camera.AddComponent<AudioSource>();
		music.clip = new AudioClip { name = "ambient" };
		// The music script starts disabled, and after two frames exactly one line, the ambient
		// clip, must be printed.
		camera.AddComponent<AmbientBackGroundMusic>().enabled = false;
		camera.AddComponent<GameStartSound>();
		Engine.Run(0.04f);
		Assert.True(music.isPlaying);
		Assert.Equal(new[] { "Sound: ambient" }, Lines());
	}

	[Fact]
	public void PortraitShowsTheTerroristsUniform ()
	{
		// The uniform is random: twenty levels see both.
		for (int level = 0; level < 20; level++)
		{
			// Each pass resets the scene, so every level rolls the uniform anew and Portrait finds
			// only that level's terrorist.
			Engine.Reset();
			GameObject terrorist = new GameObject("Terrorist");
			terrorist.AddComponent<MeshRenderer>();
			ReplaceTerroristMaterial uniform = terrorist.AddComponent<ReplaceTerroristMaterial>();
			uniform.materials = new[] { new Material(), new Material() };
			SelectedEnemyImage image = Portrait();
			Engine.Step();
			// randomTexture must index the same slot in the materials and in the portrait
			// textures.
			Assert.Same(uniform.materials[uniform.randomTexture], terrorist.GetComponent<Renderer>().material);
			Assert.Same(image.texArray[uniform.randomTexture], image.GetComponent<UITexture>().mainTexture);
		}
	}

	[Fact]
	public void PortraitOfNoTypeShowsTheFirstTexture ()
	{
		SelectedEnemyImage image = Portrait();
		// With Type.None the portrait must fall back to the first texture.
		image.terroristType = SelectedEnemyImage.Type.None;
		Engine.Step();
		Assert.Same(image.texArray[0], image.GetComponent<UITexture>().mainTexture);
	}

	[Fact]
	public void PoliceManIsShotAfterTwoSeconds ()
	{
		AddSoundHandler();
		new GameObject("Police").AddComponent<ShootPoliceMan>();
		// After 100 frames (2.0 s) nothing may be printed. The 101st step must print the fire
		// sound and then the death sound, in that order.
		Engine.Run(2);
		Assert.Empty(Lines());
		Engine.Step();
		Assert.Equal(new[] { "Sound: enemyFire", "Sound: civilDie" }, Lines());
	}

	[Fact]
	public void ZoomLabelRunsFromOneToTheGunsMaximum ()
	{
		GunsModel gun = new GameObject("Gun").AddComponent<GunsModel>();
		gun.gunZoom = 93;
		new GameObject("Weapons").AddComponent<WeaponsController>().gunModel = gun;
		// At slider 0 the label must read 1, and at slider 1 it must read 5 for a gun with zoom
		// 93.
		UILabel label = ZoomLabel(0);
		Engine.Step();
		Assert.Equal("1[FF0000]x[-]", label.text);
		label.GetComponent<UISlider>().value = 1;
		Engine.Step();
		Assert.Equal("5[FF0000]x[-]", label.text);
	}

	[Fact]
	public void ZoomLabelReadsThreeTimesAtFullSliderWithNoGun ()
	{
		// No WeaponsController or gun is built here, and the full slider must still give 3.
		UILabel label = ZoomLabel(1);
		Engine.Step();
		Assert.Equal("3[FF0000]x[-]", label.text);
	}

	[Fact]
	public void ClickListenerIsReachedThroughAdvanceModeHandler ()
	{
		GamePlayClickListener listener = AddUIRoot();
		listener.gameObject.AddComponent<AdvanceModeHandler>().ref_gamePlayClickListener = listener;
		// The handler added here must be the very one Instance returns.
		Assert.Same(listener, AdvanceModeHandler.Instance.ref_gamePlayClickListener);
	}
}
