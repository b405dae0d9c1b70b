// The start: a console program that does the host's part. It builds the game scene out of the project's
// components, with the values an inspector would give them, and runs it on commands read from standard input.
using System;
using System.IO;
using UnityEngine;

/// <summary>The game scene. The player stands at the origin facing +z; see the README for the layout.</summary>
public static class Scene
{
	/// <summary>
	/// Textures and clips carry only a name, and that name is what Host.drawn and Host.sounds
	/// record.
	/// </summary>
	static Texture2D Blank(string name) => new Texture2D { name = name };
	static AudioClip Clip(string name) => new AudioClip { name = name };

	/// <summary>
	/// Makes a named, tagged object with a box Collider of the given scale centred on the position.
	/// The trigger flag decides whether a new overlap sends OnTriggerEnter or OnCollisionEnter.
	/// </summary>
	static GameObject Box(string name, string tag, Vector3 position, Vector3 scale, bool trigger)
	{
		var o = new GameObject(name) { tag = tag };
		o.transform.position = position;
		o.transform.localScale = scale;
		o.AddComponent<Collider>().isTrigger = trigger;
		return o;
	}

	/// <summary>
	/// Places a 1x1x1 trigger box carrying script T, which is Food or a class derived from it,
	/// filled with the given name, description and nutrient values. The texture is named after the
	/// lowercased name, so "Twinkie" is drawn as "twinkie".
	/// </summary>
	static void Food<T>(string name, string description, Vector3 position, float sugar, float protein, float fiber, float fat, float health) where T : Food
	{
		T food = Box(name, "Untagged", position, new Vector3(1, 1, 1), true).AddComponent<T>();
		food.foodname = name;
		food.description = description;
		food.texture = Blank(name.ToLower());
		food.pickup_sound = Clip("pickup");
		food.sugar = sugar;
		food.protein = protein;
		food.fiber = fiber;
		food.fat = fat;
		food.health = health;
	}

	/// <summary>Builds the scene anew and returns the player.</summary>
	public static GameObject Build()
	{
		// Host.Reset runs first. It clears the old scene, time and input and reseeds the random
		// numbers, so each build, including a rebuild from Commands.Run, starts from the same
		// state.
		Host.Reset();
		Food<Food>("Apple", "A crisp red apple.", new Vector3(0, 1, 3), 10, 1, 4, 0, 5);
		Food<Food>("Apple", "A crisp red apple.", new Vector3(0, 1, 8), 10, 1, 4, 0, 5);
		Food<Food>("Twinkie", "A cream-filled snack cake.", new Vector3(0, 1, 12), 20, 1, 0, 5, -5);
		Food<Supplement>("Supplement", "A daily vitamin tablet.", new Vector3(-3, 1, 5), 0, 0, 0, 0, 10);

		GameObject zombie = Box("zombie", "Enemy", Vector3.zero, new Vector3(1, 2, 1), true);
		zombie.AddComponent<Rigidbody>();
		zombie.AddComponent<enemy_move_towards_player>().speed = 1;
		zombie.AddComponent<dieOnCollide>();
		zombie.AddComponent<zombie_logic>();
		zombie.AddComponent<loop_animation>().sounds = new[] { Clip("groan") };
		zombie.AddComponent<Animation>();
		zombie.AddComponent<AudioSource>();
		GameObject bullet = Box("bullet", "Bullet", Vector3.zero, new Vector3(0.2f, 0.2f, 0.2f), false);
		bullet.AddComponent<Rigidbody>();
		bullet.AddComponent<bullet_logic>();
		GameObject particle = new GameObject("particle");
		// Taken out of Host.scene before any frame runs, so the zombie, bullet and particle get no
		// Start, Update or collisions and only serve as originals that Instantiate copies. Left
		// in, the zombie box at the origin would overlap the player box at (0, 1, 0): on y, |0 -
		// 1| = 1 is under (2 + 2) / 2 = 2.
		Host.Remove(zombie);
		Host.Remove(bullet);
		Host.Remove(particle);

		GameObject spawnBox = new GameObject("zombie spawn box");
		spawnBox.transform.position = new Vector3(0, 1, 40);
		spawnBox.transform.localScale = new Vector3(20, 0, 10);
		spawn_zombies spawner = spawnBox.AddComponent<spawn_zombies>();
		spawner.zombie = zombie.rigidbody;
		spawner.spawn_delay = 30;
		GameObject spawnPoint = new GameObject("zombie spawn point");
		spawnPoint.transform.position = new Vector3(0, 1, 30);
		Spawn spawn = spawnPoint.AddComponent<Spawn>();
		spawn.theBody = zombie.rigidbody;
		spawn.count = 2;
		Box("wall", "Untagged", new Vector3(0, 1, 50), new Vector3(40, 20, 1), false);
		Box("pit", "Untagged", new Vector3(-10, 1, 0), new Vector3(2, 2, 2), true).AddComponent<dieOnCollide>().group = new Rect(0.5f, 0.5f, 100, 75);
		Box("lava", "Untagged", new Vector3(10, 1, 0), new Vector3(2, 2, 2), true).AddComponent<kill_everything_on_contact>();

		GameObject player = Box("First Person Controller", "Player", new Vector3(0, 1, 0), new Vector3(1, 2, 1), false);
		player.AddComponent<CharacterMotor>().movement.maxForwardSpeed = 6;
		player.AddComponent<MouseLook>();
		player.AddComponent<Player>();
		player.AddComponent<Health>();
		player.AddComponent<Digestion>();
		inventory_new inventory = player.AddComponent<inventory_new>();
		inventory.label = Blank("nutrition facts");
		inventory.eat_sound = Clip("eat");
		inventory.numColumns = 1;
		inventory.rowSize = new Vector2(150, 40);
		inventory.windowMargin = new Vector2(40, 30);
		inventory.listMargin = new Vector2(20, 20);
		player.AddComponent<pause_menu>().windowMargin = new Vector2(40, 30);
		player.AddComponent<mouse_lock>();
		player.AddComponent<mouse_look_lock>();
		player.AddComponent<HUD>().crosshair = player.AddComponent<GUITexture>();
		healthbars bars = player.AddComponent<healthbars>();
		bars.group = new Rect(200, 0, 150, 150);
		bars.bar_frame = Blank("bar frame");
		bars.textures = new[] { Blank("health bar"), Blank("sugar bar"), Blank("protein bar"), Blank("fiber bar"), Blank("fat bar") };
		Bullets rounds = player.AddComponent<Bullets>();
		rounds.group = new Rect(0, 0, 150, 125);
		rounds.texture = Blank("round");

		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		// The parent is set before the position, and the parent setter keeps the world position,
		// so (0, 1.4, 0) is a world point. With the player at (0, 1, 0), the camera's
		// localPosition becomes (0, 0.4, 0).
		camera.transform.parent = player.transform;
		camera.transform.position = new Vector3(0, 1.4f, 0);
		Camera eye = camera.AddComponent<Camera>();
		camera.AddComponent<MouseLook>();
		GameObject holder = new GameObject("gun holder");
		holder.transform.parent = camera.transform;
		// This is also a world point. Against the camera at (0, 1.4, 0), the holder's
		// localPosition becomes (0.3, -0.3, 0.5).
		holder.transform.position = new Vector3(0.3f, 1.1f, 0.5f);
		holder.AddComponent<Animation>();
		GameObject gun = new GameObject("gun");
		gun.transform.parent = holder.transform;
		fire_object fire = gun.AddComponent<fire_object>();
		fire.cannonBall = bullet.rigidbody;
		fire.part = particle;
		fire.fire_sound = Clip("shot");
		fire.empty = Clip("empty");
		fire.firstpersoncamera = eye;
		fire.gun = gun;
		gun.AddComponent<AudioSource>();
		return player;
	}
}

/// <summary>The typed commands; see the README.</summary>
public static class Commands
{
	/// <summary>
	/// The key stays in Input.down only until the first frame ends, since Host.Frame clears that
	/// set. GetKeyDown therefore sees a single press, while GetKey sees the key held for the whole
	/// time. The name must match a KeyCode member exactly, or Enum.Parse throws.
	/// </summary>
	static void Hold(string key, float seconds)
	{
		KeyCode code = Enum.Parse<KeyCode>(key);
		Input.held.Add(code);
		Input.down.Add(code);
		Host.Run(seconds);
		Input.held.Remove(code);
	}

	/// <summary>Runs one command; false once the code has left for another level.</summary>
	public static bool Run(string line, TextWriter output)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.Length == 0 ? "" : words[0])
		{
			case "wait": Host.Run(float.Parse(words[1])); break;
			// Runs one frame, because FrameTime / FrameTime rounds to 1.
			case "press": Hold(words[1], Host.FrameTime); break;
			case "hold": Hold(words[1], float.Parse(words[2])); break;
			// Everything after the word click, inner spaces kept, becomes the button text, so
			// "click Save Game" names "Save Game". The one frame that follows lets GUI.Button
			// match it.
			case "click": Host.click = line.Trim().Substring(5).Trim(); Host.Frame(); break;
			// Input.fire lasts a single frame, since Host.Frame clears it. That frame also sends
			// OnMouseDown to the object under the cursor.
			case "fire": Input.fire = true; Host.Frame(); break;
			// Only moves the cursor. No frame runs, so the next frame's mouse pass is the first to
			// use the new position.
			case "mouse": Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0); break;
			case "show": Show(output); break;
			case "": break;
			default: output.WriteLine("unknown command: " + line); break;
		}
		// Any command can end in a level request. With no request the loop goes on; the loaded
		// level's own number rebuilds the scene in place; any other level ends the loop in Main.
		if (Application.requested == null)
			return true;
		if (Application.requested == Application.loadedLevel.ToString())
		{
			// Host.Reset inside Build clears Application.requested, so the next command starts
			// with no request.
			Scene.Build();
			return true;
		}
		output.WriteLine("level " + Application.requested);
		return false;
	}

	/// <summary>
	/// Prints what the last frame's OnGUI passes drew, with newlines written as \n so each entry
	/// stays on one line. It then prints the player's position to one decimal and whether the
	/// cursor is locked.
	/// </summary>
	static void Show(TextWriter output)
	{
		foreach (Drawn d in Host.drawn)
			output.WriteLine($"{d.kind} ({d.rect.x}, {d.rect.y}, {d.rect.width}, {d.rect.height}) {d.text?.Replace("\n", "\\n")}");
		output.WriteLine($"player {GameObject.FindGameObjectWithTag("Player").transform.position}, cursor {(Screen.lockCursor ? "locked" : "free")}");
	}

	public static void Main()
	{
		Scene.Build();
		string line;
		// Reads commands until input ends or Run reports a move to another level.
		while ((line = Console.ReadLine()) != null && Run(line, Console.Out)) { }
	}
}
