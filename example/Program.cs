// The engine's part: builds a scene's objects in code as the editor would, sends the game's
// scripts their messages and prints what changed. No argument: the main menu; N: level N.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using static Scenes;

// With no argument the menu is built, sent Start only (Begin would also send Awake), and then each
// button is pressed in turn with the state printed after it. Each printed line therefore shows
// what that one press added. OnExit comes twice, once before OnNo and once before OnYes.
if (args.Length == 0) {
	var menu = Menu();
	Send("Start");
	Console.WriteLine("Start: " + MenuState());
	foreach (var button in new Action[] { menu.OnExit, menu.OnNo, menu.OnMoreApps, menu.OnRateUs, menu.OnPlay, menu.OnExit, menu.OnYes }) {
		button();
		Console.WriteLine(button.Method.Name + ": " + MenuState());
	}
} else {
	// int.Parse throws on an argument that is not a whole number, before any scene is built.
	int n = int.Parse(args[0]);
	Level(n);
	// Send does not check activeSelf, so switched-off objects get Awake and Start as well.
	Begin();
	Console.WriteLine($"Level {n} set up: {State()}");
	Input.SetAxis("Vertical", 1);
	// FixedUpdate comes before LateUpdate in each step, so the camera moves to where the car is
	// after the force. For a controlled car facing +z, each step adds 50 × 1 × 0.02 = 1 to its z
	// velocity, giving 1, 2, 3.
	for (int step = 1; step <= 3; step++) {
		Send("FixedUpdate");
		Send("LateUpdate");
		Console.WriteLine($"Physics step {step}, Vertical held: {Motion()}");
	}
	// The axis is released before the triggers, so no later FixedUpdate keeps driving.
	Input.SetAxis("Vertical", 0);
	Enter(B.gameObject, Boat);
	Console.WriteLine($"The boat enters its finish: {State()}");
	// This may find no car, and then the goal step is skipped.
	var car = L.Cars.FirstOrDefault(c => c.GetComponent<VehicleControl>().activeControl);
	if (car != null) {
		Enter(car, Goal(n));
		Console.WriteLine($"{car.name} reaches its goal: {State()}");
	}
}

public static class Scenes {
	public static MainMenuControler M;
	public static levelController L;
	public static boatColider B;
	public static GameObject Boat;
	/// <summary>
	/// Menu replaces scene but leaves watched as it was. Only Level makes a new watched list.
	/// </summary>
	static List<GameObject> scene, watched;

	// Makes a scene object; one made off is one the scripts switch on, and is watched.
	static GameObject Make(string name, GameObject parent = null, bool off = false) {
		var o = new GameObject(name);
		if (parent != null) o.transform.SetParent(parent.transform);
		if (off) {
			o.SetActive(false);
			watched.Add(o);
		}
		// Objects are kept in the order they were made, and Send reaches them in that order.
		scene.Add(o);
		return o;
	}

	public static void Send(string message) {
		// Sends to every object, including ones switched off. The stub's SendMessage still skips
		// any behaviour whose enabled is false.
		foreach (var o in scene) o.SendMessage(message);
	}

	public static void Begin() {
		Send("Awake");
		Send("Start");
	}

	/// <summary>
	/// The other object's Collider is looked up, so other needs one. Boat and every goal get one in
	/// Level.
	/// </summary>
	public static void Enter(GameObject trigger, GameObject other) => trigger.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());

	public static MainMenuControler Menu() {
		scene = new List<GameObject>();
		// These statics outlive a run, so they are reset here. Otherwise a quit or scene load from
		// an earlier run would still show.
		Screen.sleepTimeout = 0;
		Application.quitCalled = false;
		SceneManager.loadedScene = null;
		M = Make("menu").AddComponent<MainMenuControler>();
		M.audio = new AudioClip();
		M.Exit = Make("Exit");
		// Exit is switched off by hand, not made off, so it is not added to watched.
		M.Exit.SetActive(false);
		var camera = Make("Main Camera");
		// MenuState counts clicks on this camera's AudioSource, so Camera.main must be set before
		// any button is pressed.
		Camera.main = camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		return M;
	}

	public static string MenuState() => $"sleep timeout {(Screen.sleepTimeout == SleepTimeout.NeverSleep ? "never sleep" : "system")}, "
		+ $"Exit panel {(M.Exit.activeSelf ? "shown" : "hidden")}, {Camera.main.GetComponent<AudioSource>().played.Count(c => c == M.audio)} clicks, "
		+ $"scene {SceneManager.loadedScene ?? "main menu"}, quit {(Application.quitCalled ? "yes" : "no")}";

	// Saves N as LevelNo and UnlockLevels, as level selection would, and builds the level scene.
	public static void Level(int n) {
		scene = new List<GameObject>();
		watched = new List<GameObject>();
		// Prefs from an earlier run are cleared. With n = 0, LevelNo and UnlockLevels read as 0.
		PlayerPrefs.DeleteAll();
		if (n != 0) {
			PlayerPrefs.SetInt("LevelNo", n);
			PlayerPrefs.SetInt("UnlockLevels", n);
		}
		// A completed level sets the time scale to 0, so it and both axes are reset for the next
		// build.
		Time.timeScale = 1;
		Input.SetAxis("Horizontal", 0);
		Input.SetAxis("Vertical", 0);
		L = Make("levels").AddComponent<levelController>();
		L.levelControlr = Make("levelControlr");
		for (int i = 1; i <= 8; i++) {
			// There are eight level objects under levelControlr, each with one goal child tagged
			// Finish. Both are made off and watched. Goal relies on this layout.
			var goal = Make("goal " + i, Make("level " + i, L.levelControlr, true), true);
			goal.tag = "Finish";
			goal.AddComponent<Collider>();
		}
		L.ship = Make("ship");
		L.ship.AddComponent<Rigidbody>();
		L.ship.AddComponent<Engine>().enabled = false;
		Make("Plane", L.ship, true);
		Boat = Make("boat", L.ship);
		Boat.tag = "boat";
		Boat.AddComponent<Collider>();
		L.canvas = Make("canvas");
		foreach (var panel in new[] { "boatControl", "bikeControl", "levelComplete", "Control" }) Make(panel, L.canvas, true);
		L.Cars = Enumerable.Range(0, 4).Select(i => Make("car" + i, null, true)).ToArray();
		foreach (var car in L.Cars) {
			car.AddComponent<Rigidbody>();
			car.AddComponent<VehicleControl>();
			car.AddComponent<detectCollision>().canvas = L.canvas;
			// This child is switched off directly rather than made off, so Car reports it instead
			// of the shown list.
			Make("Componets", car).SetActive(false);
		}
		L.tempPos = Enumerable.Range(0, 6).Select(i => Make("spot " + i)).ToArray();
		// Spot i is placed at x = 10(i + 1), so spot 0 is at (10, 0, 0) and spot 5 at (60, 0, 0).
		for (int i = 0; i < 6; i++) L.tempPos[i].transform.position = new Vector3(10 * (i + 1), 0, 0);
		L.camera = Make("camera", null, true);
		L.camera.AddComponent<VehicleCamera>();
		L.boatCamera = Make("boatCamera", null, true);
		L.rings = Make("rings", null, true);
		B = Make("boat finish").AddComponent<boatColider>();
		B.bikeCamera = Make("bikeCamera", null, true);
		B.resetShip = Make("resetShip");
		B.resetShip.transform.position = new Vector3(0, 0, 100);
		(B.canvas, B.ship, B.carCamera, B.levelControl, B.car, B.car3) = (L.canvas, L.ship, L.camera, L.levelControlr, L.Cars[0], L.Cars[3]);
	}

	/// <summary>
	/// n must be from 1 to 8, because level n is child n − 1. Any other value makes GetChild throw.
	/// </summary>
	public static GameObject Goal(int n) => L.levelControlr.transform.GetChild(n - 1).GetChild(0).gameObject;

	static string Car(GameObject car) {
		// The position must equal a spot's exactly, or the index is −1 and no spot is named.
		int spot = Array.FindIndex(L.tempPos, t => t.transform.position.Equals(car.transform.position));
		var words = new[] {
			car.GetComponent<VehicleControl>().activeControl ? "control" : null,
			car.transform.parent == L.ship.transform ? "on ship" : null,
			spot < 0 ? null : "on spot " + spot,
			car.transform.FindChild("Componets").gameObject.activeSelf ? "Componets" : null,
			car.GetComponent<detectCollision>().enabled ? null : "parked" }.Where(w => w != null);
		// A car with none of these words gives null, and Setup leaves it out.
		return words.Any() ? car.name + " " + string.Join(", ", words) : null;
	}

	// What the player sees set up: objects shown, the cars, the camera's target, the boat control.
	public static string Setup() => string.Join("; ", new[] { "shown: " + string.Join(", ", watched.Where(o => o.activeSelf).Select(o => o.name)) }
		.Concat(L.Cars.Select(Car).Where(c => c != null))
		.Append("camera follows " + (L.camera.GetComponent<VehicleCamera>().target?.gameObject.name ?? "nothing"))
		.Append("boat control " + (L.ship.GetComponent<Engine>().enabled ? "on" : "off")));

	public static string State() => $"{Setup()}; ship at {L.ship.transform.position}; UnlockLevels {PlayerPrefs.GetInt("UnlockLevels")}; time scale {Time.timeScale}";

	/// <summary>
	/// The four cars are listed first and the ship last.
	/// </summary>
	public static string Motion() => "velocities: " + string.Join(", ", L.Cars.Append(L.ship).Select(o => $"{o.name} {o.GetComponent<Rigidbody>().velocity}"))
		+ $"; camera at {L.camera.transform.position}";
}
