/*
 * Builds the menu or a level scene through the Scenes helpers, drives the game's scripts with
 * messages, input and trigger entries, and compares the printed state strings. Every test rebuilds
 * its scene first, because Menu and Level reset the shared statics. Level tests follow a fixed
 * order: Level, then Begin, then input, Send or Enter, then the assertion.
 */
using System;
using UnityEngine;
using Xunit;
using static Scenes;

// One class, so that tests sharing the engine's static state run one after another.
public class JobTests {
	[Theory]
	[InlineData("", "never sleep, Exit panel hidden, 0 clicks")]
	[InlineData("OnExit", "Exit panel shown, 1 clicks")]
	[InlineData("OnExit OnNo", "Exit panel hidden, 2 clicks")]
	[InlineData("OnYes", "1 clicks, scene main menu, quit yes")]
	[InlineData("OnPlay", "1 clicks, scene LevelSelection, quit no")]
	[InlineData("OnMoreApps OnRateUs", "hidden, 2 clicks, scene main menu, quit no")]
	public void MenuButtons(string buttons, string expected) {
		var menu = Menu();
		Send("Start");
		// Each word names a public button method, called by reflection. An empty string presses
		// nothing. A misspelled name makes GetMethod return null and the call throw.
		foreach (var button in buttons.Split(' ', StringSplitOptions.RemoveEmptyEntries)) typeof(MainMenuControler).GetMethod(button).Invoke(menu, null);
		// Contains checks only the listed part of the state, so each case pins down just what its
		// presses change.
		Assert.Contains(expected, MenuState());
	}

	[Theory]
	[InlineData(0, "shown: ; camera follows nothing; boat control off")]
	[InlineData(1, "shown: level 1, car0; car0 control; camera follows car0; boat control off")]
	[InlineData(2, "shown: level 2, car0, car1; car0 on spot 0, parked; car1 control; camera follows car1; boat control off")]
	[InlineData(3, "shown: level 3, car0, car1; car0 control, on spot 0; car1 on spot 1; camera follows car0; boat control off")]
	[InlineData(4, "shown: level 4, car2; camera follows nothing; boat control off")]
	[InlineData(5, "shown: level 5, car2, car3, boatCamera; car2 on ship, on spot 2; car3 on ship, on spot 3; camera follows nothing; boat control off")]
	[InlineData(6, "shown: level 6, boatControl, boatCamera, rings; car0 on spot 5; camera follows nothing; boat control on")]
	[InlineData(7, "shown: level 7, Control, car0, car1, car3, camera; car0 on ship, on spot 0; car1 control; car3 on ship, on spot 1; camera follows car1; boat control off")]
	[InlineData(8, "shown: level 8, Control, car0, car1, car3, camera; car0 on ship, on spot 0, Componets; car1 control, on ship, on spot 2, Componets; car3 on ship, on spot 1, Componets; camera follows car1; boat control off")]
	public void LevelSetUp(int level, string expected) {
		Level(level);
		Begin();
		Assert.Equal(expected, Setup());
	}

	[Fact]
	public void BoatDrivesOnInputOnlyWhenSwitchedOn() {
		Level(6);
		Begin();
		Input.SetAxis("Vertical", 1);
		Send("FixedUpdate");
		Input.SetAxis("Vertical", 0);
		Input.SetAxis("Horizontal", 1);
		Send("FixedUpdate");
		// Horizontal alone must turn the ship by 0.03 in the quaternion's y, the same rate
		// VehicleControl uses.
		Assert.Equal(0.03f, L.ship.transform.rotation.y);
		L.ship.GetComponent<Engine>().enabled = false;
		// With Engine disabled, the stub's SendMessage skips it. This third step must therefore
		// leave the ship's velocity as the first step left it.
		Send("FixedUpdate");
		Assert.Contains("ship (0, 0, 1.4)", Motion());
	}

	[Theory]
	[InlineData(5, "shown: level 5, goal 5, Plane, bikeControl, car2, car3, boatCamera, bikeCamera; car2 on ship, on spot 2; car3 on ship, on spot 3, Componets; camera follows nothing; boat control off; ship at (0, 0, 100); UnlockLevels 5; time scale 1")]
	[InlineData(6, "shown: level 6, goal 6, Plane, boatControl, car0, boatCamera, rings; car0 control, on spot 5; camera follows nothing; boat control off; ship at (0, 0, 100); UnlockLevels 6; time scale 1")]
	[InlineData(4, "shown: level 4, levelComplete, car2; camera follows nothing; boat control off; ship at (0, 0, 0); UnlockLevels 5; time scale 0")]
	public void BoatReachesItsFinish(int level, string expected) {
		Level(level);
		Begin();
		Enter(B.gameObject, Boat);
		Assert.Equal(expected, State());
	}

	[Theory]
	[InlineData(1, 1, 2)]
	[InlineData(1, 3, 3)]
	[InlineData(10, 10, 10)]
	public void OnlyTheNewestLevelUnlocksTheNext(int level, int unlocked, int expected) {
		// Both ways of finishing are checked, rebuilding the level each time so prefs and time
		// scale start fresh. UnlockLevels is overwritten after Level saved it and before the
		// trigger reads it. For the car, detectCollision raises it only when LevelNo equals it and
		// is not 10. So 1/1 gives 2, 1/3 stays 3, and 10/10 stays 10.
		foreach (var byBoat in new[] { true, false }) {
			Level(level);
			PlayerPrefs.SetInt("UnlockLevels", unlocked);
			Begin();
			Enter(byBoat ? B.gameObject : L.Cars[0], byBoat ? Boat : Goal(1));
			Assert.Equal(expected, PlayerPrefs.GetInt("UnlockLevels"));
			// Either path must stop time, even when nothing is unlocked.
			Assert.Equal(0, Time.timeScale);
		}
	}

	[Fact]
	public void CarReachingItsGoalCompletesTheLevel() {
		Level(1);
		Begin();
		Enter(L.Cars[0], Goal(1));
		Assert.Equal("shown: level 1, levelComplete, car0; camera follows car0; boat control off; ship at (0, 0, 0); UnlockLevels 2; time scale 0", State());
	}

	[Fact]
	public void WrongTagOrParkedCarChangesNothing() {
		Level(2);
		Begin();
		var before = State();
		// These are three entries that must change nothing: the boat finish given a goal instead
		// of the boat, car1 given the boat (tagged "boat", not "Finish"), and car0, which level 2
		// leaves parked with detectCollision disabled.
		Enter(B.gameObject, Goal(2));
		Enter(L.Cars[1], Boat);
		Enter(L.Cars[0], Goal(2));
		Assert.Equal(before, State());
	}

	[Fact]
	public void OnlyTheControlledCarDrivesAndTheCameraFollowsIt() {
		Level(8);
		Begin();
		Input.SetAxis("Vertical", 1);
		Send("FixedUpdate");
		Send("LateUpdate");
		// Only car1 has control, so it alone gets z velocity 50 × 0.02 = 1. The camera follows
		// car1 at spot 2, (30, 0, 0). Six back along +z and three up gives (30, 3, −6).
		Assert.Equal("velocities: car0 (0, 0, 0), car1 (0, 0, 1), car2 (0, 0, 0), car3 (0, 0, 0), ship (0, 0, 0); camera at (30, 3, -6)", Motion());
	}
}
