// One short test for each job of shared/JOBS.md, through the example's scene and its commands (a component
// that the scene doesn't hold on its own object), then the rules that the jobs rest on.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	/// <summary>
	/// A fresh scene is built for every test, because xUnit creates a new JobTests instance per
	/// test. The static Host, Screen and Time state is shared, which is why the assembly turns off
	/// parallel runs.
	/// </summary>
	readonly GameObject player = Scene.Build();
	Player Stats => player.GetComponent<Player>();
	CharacterMotor Motor => player.GetComponent<CharacterMotor>();
	fire_object Gun => player.GetComponentInChildren<fire_object>();
	/// <summary>
	/// This is true only when both the player's MouseLook and the camera's MouseLook are enabled,
	/// so turning either one off makes it false.
	/// </summary>
	bool Looks => player.GetComponent<MouseLook>().enabled && GameObject.Find("Main Camera").GetComponent<MouseLook>().enabled;
	/// <summary>
	/// This returns null when no stack has that name, which the eaten-Twinkie check relies on.
	/// </summary>
	Food Stack(string name) => player.GetComponent<inventory_new>().inv_list.Find(food => food.foodname == name);
	/// <summary>
	/// This returns the spawner's zombie prefab, which tests instantiate next to the player, the
	/// lava or the bullet's path.
	/// </summary>
	static Rigidbody Zombie() => GameObject.Find("zombie spawn box").GetComponent<spawn_zombies>().zombie;
	/// <summary>
	/// The match is on exact text among everything drawn, so partial texts need StartsWith instead.
	/// </summary>
	static bool Shows(string text) => Host.drawn.Any(d => d.text == text);
	static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

	/// <summary>
	/// The commands run in order against one shared writer, and the combined output is returned.
	/// Tests search it for the "level ..." line that a level load writes.
	/// </summary>
	static string Run(params string[] commands)
	{
		var output = new StringWriter();
		foreach (string command in commands)
			Commands.Run(command, output);
		return output.ToString();
	}

	[Fact]
	public void StartShowsTheHudBarsAndRoundsAndLocksTheCursor()
	{
		Run("wait 1.5");
		Assert.True(Shows("Bullets: 5") && Shows("Time Survived: 1"));
		// The bars are compared in draw order, rounded to two decimals. The expected widths are
		// 90, three at 67.5, and 27.
		Assert.Equal(new[] { 90, 67.5, 67.5, 67.5, 27 }, Host.drawn.Where(d => d.kind == "texture" && d.text.EndsWith(" bar")).Select(d => Math.Round(d.rect.width, 2)));
		// There are five round icons, one per bullet in a full gun.
		Assert.Equal(5, Host.drawn.Count(d => d.text == "round"));
		Assert.Equal(Color.green, player.GetComponent<HUD>().crosshair.color);
		Assert.True(Screen.lockCursor);
		Run("wait 1");
		Assert.True(Shows("Time Survived: 2") && Shows("HEALTHY"));
	}

	[Fact]
	public void EachStepDrainsNutrientsMoreAfterWalkingAndRegainsHealth()
	{
		Run("hold S 1", "wait 0.7");
		// After 0.7 seconds, sugar drops by 0.4. It then drops by a further 6/1500 for each 0.009
		// in 0.4, which is about 44.4 × 0.004 ≈ 0.178, leaving about 74.422.
		Assert.Equal(75 - 0.4 - 6 / 1500.0 * (0.4 / 0.009), Stats.Sugar, 3);
		// Protein loses only the plain 0.4, with no walking term.
		Assert.Equal(74.6, Stats.Protein, 3);
		Assert.Equal(100, Stats.Health);
		Assert.Equal("HEALTHY", Stats.status);
	}

	[Fact]
	public void OnlyStatsStrictlyOutOfRangeCostHealthWhichStaysWithinZeroToHundred()
	{
		Run("wait 1");
		// Health is set through its HealthStats entry rather than through the Health property.
		Stats.HealthStats["health"]._Value = 50;
		Stats.Fat = 80;
		Stats.Sugar = 80;
		Run("wait 1");
		// Fat and sugar at exactly 80 cost nothing, so health still rises from 50 to 50.26.
		Assert.Equal(50.26, Stats.Health, 3);
		Assert.Equal("HEALTHY", Stats.status);
		Stats.HealthStats["health"]._Value = 0.1f;
		Stats.Sugar = 90;
		// Sugar at 90 is strictly out of range. It drains 0.1 health to 0, and the value stops at
		// 0 instead of going negative.
		Run("wait 1.7");
		Assert.Equal(0, Stats.Health);
		Assert.Equal("UNHEALTHY", Stats.status);
		Assert.True(player.GetComponent<pause_menu>().dead && Shows("Game Over"));
	}

	[Fact]
	public void SugarAboveItsBoundTriplesThePaceAndBelowItDividesIt()
	{
		Run("wait 1");
		Stats.Sugar = 90;
		Run("wait 1", "hold S 1");
		// At sugar 90 the expected pace is 18 and 90, and at sugar 10 it is 2 and 10. That is a
		// factor of nine between the two settings.
		Assert.Equal(new[] { 18f, 90f }, new[] { Motor.movement.maxForwardSpeed, Motor.movement.maxGroundAcceleration });
		// Holding S for one second at speed 18 moves the player to z = -18.
		Assert.Equal(-18, player.transform.position.z, 3);
		Stats.Sugar = 10;
		Run("wait 0.5");
		Assert.Equal(new[] { 2f, 10f }, new[] { Motor.movement.maxForwardSpeed, Motor.movement.maxGroundAcceleration });
	}

	[Fact]
	public void WalkingIntoFoodStacksItByNameWithNoticesThatDropOnePerDelay()
	{
		Run("hold W 1.5");
		Assert.Equal(2, Stack("Apple").amount_of);
		Assert.Null(GameObject.Find("Apple"));
		// Walking into two apples leaves two notices at once. One second later one of them is
		// gone.
		Assert.Equal(2, Host.drawn.Count(d => d.text == "Picked up 1 Apple"));
		Run("wait 1");
		Assert.Equal(1, Host.drawn.Count(d => d.text == "Picked up 1 Apple"));
	}

	[Fact]
	public void APickupPastInventorySizeLeavesTheFoodAndWarnsWhileExactlyFullIsTaken()
	{
		// With room for one item, the first apple is taken and the second stays in the scene.
		player.GetComponent<inventory_new>().inventory_size = 1;
		Run("hold W 1.5");
		Assert.Equal(1, Stack("Apple").amount_of);
		Assert.NotNull(GameObject.Find("Apple"));
		Assert.True(Shows("Inventory Capacity Reached"));
	}

	[Fact]
	public void HoveringNamesTheFoodAndAClickPicksItUpOnlyWithinFiveUnits()
	{
		Run("wait 0.1");
		Assert.True(Shows("Apple"));
		// The first click picks up the hovered apple. A second apple still shows its name after
		// the wait, but a click on it takes nothing.
		Run("fire", "wait 1");
		Assert.Equal(1, Stack("Apple").amount_of);
		Assert.True(Shows("Apple"));
		Run("fire");
		Assert.Equal(1, Stack("Apple").amount_of);
		Assert.NotNull(GameObject.Find("Apple"));
	}

	[Fact]
	public void TheInventoryWindowListsSelectsEatsAndDropsStacksWhileFreeingTheCursor()
	{
		Run("hold W 2.5", "press I");
		Assert.True(Shows("Inventory") && Shows("Apple") && Shows("Twinkie") && Shows("Apple:") && Shows("Description: A crisp red apple."));
		Assert.True(Shows("40") && Shows("14g") && Shows("4g"));
		// While the window is open, the cursor is free and looking, moving and firing are all off.
		Assert.False(Screen.lockCursor || Looks || Motor.enabled || Gun.canfire);
		float sugar = Stats.Sugar;
		// Eating the Twinkie adds 20 sugar, removes its stack and resets the selection to the
		// first slot.
		Run("click Twinkie", "click Eat Item", "wait 0.1");
		Assert.Equal(sugar + 20, Stats.Sugar);
		Assert.Null(Stack("Twinkie"));
		Assert.Equal(0, player.GetComponent<inventory_new>().item_selected);
		// Dropping an apple lowers its stack from 2 to 1 and does not change sugar.
		Run("click Drop Item");
		Assert.Equal(1, Stack("Apple").amount_of);
		Assert.Equal(sugar + 20, Stats.Sugar);
		Run("click Close Inventory");
		Assert.True(Screen.lockCursor && Looks && Motor.enabled && Gun.canfire);
	}

	[Fact]
	public void TheSupplementSetsItsSugarProteinAndFiberToTen()
	{
		Run("wait 0.1");
		Supplement supplement = GameObject.Find("Supplement").GetComponent<Supplement>();
		Assert.Equal(new[] { 10f, 10f, 10f }, new[] { supplement.sugar, supplement.protein, supplement.fiber });
	}

	[Fact]
	public void PauseFreezesTimeAndMovementClosesTheInventoryAndShowsItsTexts()
	{
		Run("press I", "press P");
		Assert.True(Shows("Pause Menu") && Screen.showCursor);
		Assert.Equal(0, Time.timeScale);
		Assert.False(player.GetComponent<inventory_new>().disp_inv || Looks || Motor.enabled);
		Run("click Instructions");
		// Some drawn entries have no text, so the null-conditional call and the "== true" keep
		// those from throwing.
		Assert.Contains(Host.drawn, d => d.text?.StartsWith("Survive by avoiding zombies") == true);
		Run("click Back", "click Controls");
		Assert.Contains(Host.drawn, d => d.text?.StartsWith("a = strafe left") == true);
		Run("click Back", "click Resume", "wait 0.1");
		Assert.False(Shows("Pause Menu"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(Looks && Motor.enabled);
	}

	[Fact]
	public void PauseMenuRestartRebuildsTheSceneAndQuitLeavesForTheMainMenu()
	{
		Run("hold W 1", "press P", "click Restart");
		GameObject rebuilt = GameObject.FindGameObjectWithTag("Player");
		Assert.NotSame(player, rebuilt);
		// The rebuilt player is back at z = 0 even though it walked forward before the restart.
		Assert.Equal(0, rebuilt.transform.position.z);
		Assert.Contains("level main", Run("press P", "click Quit"));
	}

	[Fact]
	public void DyingFromAZombieContactShowsGameOverWithTimeAndScoreUntilRestart()
	{
		Run("wait 1");
		Stats.HealthStats["health"]._Value = 20;
		Object.Instantiate(Zombie(), player.transform.position, Quaternion.identity);
		Run("wait 0.1", "press P");
		pause_menu menu = player.GetComponent<pause_menu>();
		Assert.True(menu.dead && menu.score > 0 && Shows("Game Over"));
		// The whole game-over text must match, with the score formatted by N2.
		Assert.True(Shows("GAME OVER\nTime Survived: " + menu.time + " Seconds\nScore: " + menu.score.ToString("N2") + "\n"));
		Run("click Restart");
		Assert.NotSame(player, GameObject.FindGameObjectWithTag("Player"));
	}

	[Fact]
	public void TheScoreIsAThirdOfTheStatsScaledBySurvivalTime()
	{
		Run("wait 1");
		pause_menu menu = player.GetComponent<pause_menu>();
		menu.time = 70;
		menu.calcScore();
		// The expected score is 0.33 × 355 × 70 / 7 = 1171.5, checked to one decimal.
		Assert.Equal(0.33 * 355 * 70 / 7, menu.score, 1);
	}

	[Fact]
	public void FiringSpendsARoundAlongTheGunAndAnEmptyGunClicksUntilAReload()
	{
		Run("fire");
		// The bullet leaves straight ahead along z at speed 10.
		Assert.Equal(new Vector3(0, 0, 10), GameObject.Find("bullet(Clone)").rigidbody.velocity);
		Assert.NotNull(GameObject.Find("particle(Clone)"));
		Assert.True(GameObject.Find("gun holder").GetComponent<Animation>().IsPlaying("fire"));
		Assert.Contains("shot", Host.sounds);
		Assert.True(Shows("Bullets: 4"));
		Assert.Equal(4, Host.drawn.Count(d => d.text == "round"));
		// Four of these shots spend the four remaining rounds. The fifth plays the empty sound.
		Run("fire", "fire", "fire", "fire", "fire");
		Assert.Equal("empty", Host.sounds.Last());
		Assert.True(Shows("Bullets: 0"));
		// Five seconds of waiting brings the empty gun back to one bullet.
		Run("wait 5");
		Assert.True(Shows("Bullets: 1"));
	}

	[Fact]
	public void AClickWhenTheRayHitsNothingPlaysTheEmptySoundAndKeepsTheRound()
	{
		// Aiming at the bottom edge of the screen hits nothing, so the only sound is "empty" and
		// all five rounds remain.
		Run("mouse 640 719", "fire");
		Assert.Equal(new[] { "empty" }, Host.sounds);
		Assert.Equal(5, Gun.bullet_count);
	}

	[Fact]
	public void ABulletEnteringAZombieDestroysBoth()
	{
		// The zombie is placed at (0, 1.4, 6), in the path of the first bullet.
		var zombie = (Rigidbody)Object.Instantiate(Zombie(), new Vector3(0, 1.4f, 6), Quaternion.identity);
		Run("fire", "wait 1");
		Assert.DoesNotContain(zombie.gameObject, Host.scene);
		Assert.Null(GameObject.Find("bullet(Clone)"));
	}

	[Fact]
	public void ABulletCollidingWithANonTriggerEnemyDestroysBoth()
	{
		var enemy = new GameObject("target") { tag = "Enemy" };
		enemy.transform.position = new Vector3(0, 1.4f, 6);
		// A plain, non-trigger collider makes the hit go through the collision path rather than
		// the trigger path.
		enemy.AddComponent<Collider>();
		Run("fire", "wait 1");
		Assert.DoesNotContain(enemy, Host.scene);
		Assert.Null(GameObject.Find("bullet(Clone)"));
	}

	[Fact]
	public void ZombiesSpawnWalkToThePlayerAndFillTheBoxUpToTheClampAfterTheDelay()
	{
		Run("wait 5");
		GameObject first = GameObject.FindGameObjectWithTag("Enemy");
		// After five seconds, three zombies exist, and the first one has walked closer than its
		// starting depth.
		Assert.Equal(3, Count("Enemy"));
		Assert.True(first.transform.position.z < 27);
		Assert.True(first.GetComponent<Animation>().IsPlaying("walk") && first.GetComponent<AudioSource>().isPlaying);
		Run("wait 26");
		Assert.Equal(20, Count("Enemy"));
	}

	[Fact]
	public void SpawnZomDoublesItsBatchAndStopsAtTheTotalClamp()
	{
		spawn_zombies spawner = GameObject.Find("zombie spawn box").GetComponent<spawn_zombies>();
		// Each call doubles the batch: 3, then 3 + 6 = 9, then 9 + 12 = 21, which is clamped to
		// 20.
		spawner.spawnZom();
		Assert.Equal(3, Count("Enemy"));
		spawner.spawnZom();
		Assert.Equal(9, Count("Enemy"));
		spawner.spawnZom();
		Assert.Equal(20, Count("Enemy"));
	}

	[Fact]
	public void ThePitShowsYouDiedAndItsMainMenuButtonLoadsTheDeathLevel()
	{
		// Strafing left for 1.5 seconds carries the player into the pit.
		Run("hold A 1.5");
		Assert.True(Shows("You Died") && Shows("Game Over"));
		Assert.Contains("level ZombieMenuTest", Run("click Main Menu"));
	}

	[Fact]
	public void LavaKillsThePlayerAndDestroysAnythingElseThatEnters()
	{
		var zombie = (Rigidbody)Object.Instantiate(Zombie(), new Vector3(10, 1, 0), Quaternion.identity);
		Run("hold D 1.5");
		Assert.DoesNotContain(zombie.gameObject, Host.scene);
		Assert.True(Shows("Game Over"));
		Assert.Contains("level main", Run("click Quit"));
	}

	[Fact]
	public void EscapeFreesTheCursorWhileHeldAndTheLockTogglesFlipTheirParts()
	{
		// The pause menu is turned off so that Escape only affects the cursor here.
		player.GetComponent<pause_menu>().enabled = false;
		Run("hold Escape 0.1");
		Assert.False(Screen.lockCursor);
		Run("wait 0.1");
		Assert.True(Screen.lockCursor);
		player.GetComponent<mouse_lock>().lockToggle();
		Run("wait 0.1");
		Assert.False(Screen.lockCursor);
		mouse_look_lock locks = player.GetComponent<mouse_look_lock>();
		locks.toggleMouseLook();
		locks.toggleMovement();
		Assert.False(player.GetComponent<MouseLook>().enabled || GameObject.Find("Main Camera").GetComponent<MouseLook>().enabled || Motor.enabled);
		locks.toggleMouseLook();
		locks.toggleMovement();
		Assert.True(Looks && Motor.enabled);
	}

	[Fact]
	public void TheLevelTimerCountsDownAndEndsAtZeroOrWhenEveryChestIsComplete()
	{
		// The built scene is cleared. The timer's score and complete are static, so they are reset
		// by hand.
		Host.Reset();
		new GameObject("chest") { tag = "chest" };
		var o = new GameObject("level timer");
		score_timer timer = o.AddComponent<score_timer>();
		timer.timer = o.AddComponent<GUIText>();
		score_timer.score = score_timer.complete = 0;
		Host.Run(1);
		// One second off two minutes shows as 1:59.
		Assert.Equal("1:59", timer.timer.text);
		o.SendMessage("setScore", 5);
		Assert.Equal(5, score_timer.score);
		// Complete equal to the one chest requests the credits level on the next frame.
		score_timer.complete = 1;
		Host.Frame();
		Assert.Equal("credits", Application.requested);
		Application.requested = null;
		score_timer.complete = 0;
		// With one second left, one frame ends the level as well.
		timer.totalTime = 1;
		Host.Frame();
		Assert.Equal("credits", Application.requested);
	}

	[Fact]
	public void TheOlderInventoriesSortFoodsAndEatThroughDigestion()
	{
		Host.Reset();
		var o = new GameObject("First Person Controller");
		Player stats = o.AddComponent<Player>();
		o.AddComponent<Digestion>();
		inventory slots = o.AddComponent<inventory>();
		slots.textures = new[] { new Texture2D { name = "apple" }, new Texture2D { name = "twinkie" }, new Texture2D { name = "supplement" } };
		slots.select = true;
		o.AddComponent<my_Inventory>();
		// All ten objects are named "Supplement", but only the first has its foodname set.
		Food[] foods = Enumerable.Range(0, 10).Select(i => new GameObject("Supplement").AddComponent<Supplement>()).ToArray();
		foods[0].foodname = "Supplement";
		Host.Frame();
		slots.addItem(foods[0]);
		Host.click = "apple";
		Host.Frame();
		Host.Frame();
		Assert.Equal(85, stats.Sugar);
		// After the apple click there are no apples, one Twinkie and one Supplement.
		Assert.Equal(new[] { 0, 1, 1 }, new[] { slots.num_apples, slots.num_twinkies, slots.getItemAmount(foods[0]) });
		foreach (Food food in foods)
			o.SendMessage("foodpickup", food);
		Host.Frame();
		// After ten pickups, only one object named "Supplement" is left in the scene.
		Assert.Single(Host.scene, s => s.name == "Supplement");
		// Eating slot 0 raises sugar from 85 to 95 and brings protein to 90.
		o.SendMessage("foodeat", 0);
		Assert.Equal(new[] { 95f, 90f }, new[] { stats.Sugar, stats.Protein });
	}
}
