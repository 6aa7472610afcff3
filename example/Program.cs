// The start example does the engine's part: it builds the level, then runs the frames of each action read.
using System.Linq;
using UnityEngine;

public class Level
{
	public GameObject Player, Piece;
	GameObject ResetZone, Room;
	GameObject[] Orbs = new GameObject[3];

	public Level()
	{
		// Loading clears the stub's scene list, so every new Level builds on an empty scene;
		// static fields such as the cursor flag are not reset by it.
		Application.LoadLevel("Level");
		Player = new GameObject("Player") { tag = "Player" };
		Player.AddComponent<Collider>();
		Player.AddComponent<SkinnedMeshRenderer>();
		Player.AddComponent<Light>();
		var mood = Player.AddComponent<PlayerMoodUpdate>();
		// Every public Material field of PlayerMoodUpdate gets a material named after that field,
		// so a material name Show prints matches the field it came from.
		foreach (var field in typeof(PlayerMoodUpdate).GetFields().Where(f => f.FieldType == typeof(Material)))
		{
			field.SetValue(mood, new Material { name = field.Name });
		}

		var manager = new GameObject("SessionManager").AddComponent<SessionManager>();
		for (int i = 0; i < Orbs.Length; i++)
		{
			Orbs[i] = new GameObject("Orb") { tag = "Orbs" };
			var orb = Orbs[i].AddComponent<Orb>();
			// Orb i gets the PlayerColor of value i + 1, so the colour of value 0 goes to no orb.
			orb.orbColor = (PlayerColor)(i + 1);
			orb.sessionManager = manager;
		}

		ResetZone = Place("ResetZone", 0, -10, 0);
		var reset = ResetZone.AddComponent<PlayerReset>();
		reset.ResetPosition = Place("SpawnPoint", 0, 1, 0);
		// A prefab is out of the scene; its copies are in it.
		reset.particleSys = new GameObject("Particles") { tag = "Particles" };
		// Inactive, the prefab gets no messages and is skipped by tag searches, so Show lists only
		// its copies.
		reset.particleSys.SetActive(false);

		Piece = Place("MovingPiece", 0, 0, 30);
		var move = Piece.AddComponent<MoveObject>();
		move.Destination = Place("Destination", 0, 10, 30);
		move.Speed = 2;
		Room = new GameObject("RoomTrigger");
		Room.AddComponent<RoomMoveTrigger>().MovingStuff = Piece;

		// Start reaches every active object before the first frame, which passes no time.
		Send("Start");
		Frame(0);
	}

	static GameObject Place(string name, float x, float y, float z)
	{
		var placed = new GameObject(name);
		placed.transform.position = new Vector3(x, y, z);
		return placed;
	}

	static void Send(string message)
	{
		// The list is taken once, so an object created while the message runs first gets a message
		// on the next Send.
		foreach (var active in GameObject.FindObjectsOfType<GameObject>())
		{
			active.SendMessage(message);
		}
	}

	static void Frame(float deltaTime)
	{
		Time.deltaTime = deltaTime;
		Send("Update");
		// Cleared before OnGUI so the countdown text holds only what this frame's labels wrote.
		GUI.screenText = "";
		Send("OnGUI");
	}

	// An action takes a frame in which no time passes; a wait then runs frames of 0.02 seconds.
	public string Do(string action)
	{
		string[] words = action.Split(' ');
		if (words[0] == "fall")
		{
			// Falling puts the player at the reset zone before that zone's trigger fires.
			Player.transform.position = ResetZone.transform.position;
		}
		var trigger = words[0] == "orb" ? Orbs[int.Parse(words[1])] : words[0] == "fall" ? ResetZone : words[0] == "room" ? Room : null;
		trigger?.SendMessage("OnTriggerEnter", Player.GetComponent<Collider>());
		// The key counts as pressed for this one frame only.
		Input.pressedKey = words[0] == "esc" ? KeyCode.Escape : KeyCode.None;
		Frame(0);
		Input.pressedKey = KeyCode.None;
		// wait n runs n × 50 frames, rounded up: wait 6.53 needs i < 326.5, so 327 frames, 6.54
		// seconds.
		for (int i = 0; words[0] == "wait" && i < float.Parse(words[1]) * 50; i++)
		{
			Frame(0.02f);
		}
		return Show();
	}

	public string Show()
	{
		var particles = GameObject.FindGameObjectsWithTag("Particles").Select(p => p.transform.position);
		string line = $"material {Player.GetComponent<SkinnedMeshRenderer>().material.name}, light {Player.GetComponent<Light>().color}, "
			+ $"countdown {GUI.screenText}, alpha {SessionManager.MaterialAlpha}, player {Player.transform.position}, "
			+ $"piece {Piece.transform.position}, particles {string.Join(" ", particles)}, cursor {(Screen.showCursor ? "shown" : "hidden")}";
		return Application.loadedLevelName == "Level" ? line : line + ", level " + Application.loadedLevelName;
	}

	static void Main()
	{
		var level = new Level();
		System.Console.WriteLine(level.Show());
		string action;
		// Input stops being read once the level changes, for example to GameFinish or MainMenu, or
		// when input ends.
		while (Application.loadedLevelName == "Level" && (action = System.Console.ReadLine()) != null)
		{
			System.Console.WriteLine(level.Do(action));
		}
	}
}
