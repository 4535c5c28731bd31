/*
 * Drives level 1 through the host's commands. Each test loads the Vechils scene from saved
 * PlayerPrefs, starts the drive with the HUD's start button, and places the first bus along z. It
 * then checks what is shown, saved and printed, and where objects stand. Stops sit every 40 units
 * of z, the third one ends the drive, and the crossings at z 20 and 60 meet the signals.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DriveTests : GameTest {

	// Level 1 (3 stops, 180 s) with the first bus.
	static void Level1() {
		PlayerPrefs.SetInt("currentlevel", 1);
		Engine.Load("Vechils");
	}

	/// <summary>
	/// Level 1 with the drive started through the HUD's start button after 0.6 s of play.
	/// </summary>
	static void Drive() {
		Level1();
		Run("wait 0.6", "click HUD OnGameStart");
	}

	/// <summary>
	/// Places the first bus's clone at height 1 and lets 0.1 s run, so scripts can react before the
	/// caller asserts.
	/// </summary>
	static void MoveBus(float x, float z) { Run("move Bus1(Clone) " + x + " 1 " + z, "wait 0.1"); }

	/// <summary>
	/// Stop n stands at z = 40 n, so StopAt(2) drives to z 80 and then presses the door button.
	/// </summary>
	static void StopAt(int stop) {
		MoveBus(0, 40 * stop);
		Run("click HUD OnClickOpenDoor");
	}

	[Fact]
	public void TheChosenLevelAndBusAppearAtPositionbus() {
		PlayerPrefs.SetInt("currentlevel", 2);
		PlayerPrefs.SetInt("CurrentPlayer", 1);
		Engine.Load("Vechils");
		Run("wait 0.4");
		Assert.True(Shown("Level2(Clone)") && !Shown("Level1(Clone)"));
		Assert.Equal(new Vector3(0, 1, -10), Obj("Bus2(Clone)").transform.position);
		Assert.Equal(4, Engine.Objects.Count(o => o.name.StartsWith("Stop") && o.activeInHierarchy));
	}

	[Fact]
	public void ControlsSteerPedalGearBrakeHornPauseAndMenu() {
		Drive();
		// A 50-pixel drag to the right gives a steering angle of 0.25.
		Run("touch Began 100 100", "touch Moved 150 100", "wait 0.04");
		Assert.Equal(0.25f, PlayerController.angle);
		Run("click HUD AcclButton_PressDown");
		Assert.Equal(1, PlayerController.Accl);
		// After the gear change the pedal gives -1. The brake shows BreakLight, and the reverse
		// and horn sounds each play once.
		Run("click HUD GearChange", "click HUD AcclButton_PressDown", "click HUD BreakButton_PressDown", "click HUD OnHornClick");
		Assert.Equal(-1, PlayerController.Accl);
		Assert.True(Shown("GearDown") && !Shown("GearUp") && Shown("BreakLight"));
		Assert.Equal(1, Printed("sound: ReverseSound"));
		Assert.Equal(1, Printed("sound: Horn"));
		Assert.Equal("03:00", Text("Time"));
		// Pausing freezes the clock over 2 s, and resuming lets it run again.
		Run("click HUD OnPauseClick", "wait 0.1");
		string frozen = Text("Time");
		Run("wait 2");
		Assert.Equal(frozen, Text("Time"));
		Assert.True(Shown("Pause"));
		Run("click HUD OnResumeClick", "wait 2");
		Assert.NotEqual(frozen, Text("Time"));
		// Leaving through the menu loads the Menu scene and saves Win as 1.
		Run("click HUD OnMenuClick");
		Assert.Equal(1, Printed("scene: Menu"));
		Assert.Equal(1, PlayerPrefs.GetInt("Win"));
	}

	[Fact]
	public void CountdownPadsSecondsWithAZero() {
		Drive();
		// 180 s less 55 leaves 125 s, which prints as 02:05 with the seconds padded.
		Run("wait 55");
		Assert.Equal("02:05", Text("Time"));
	}

	[Fact]
	public void EachStopCountsOnceOpensTheDoorAndTheLastEndsTheDrive() {
		PlayerPrefs.SetInt("openlevel", 1);
		Drive();
		// At z 46 the stop is not counted. Only at z 40 with 0.5 s of waiting does Stop reach 1,
		// the door open, the sound play and the drive pause.
		MoveBus(0, 46);
		Assert.Equal(0, PlayerPrefs.GetInt("Stop"));
		MoveBus(0, 40);
		Run("wait 0.5");
		Assert.Equal(1, PlayerPrefs.GetInt("Stop"));
		Assert.True(Constant.isDoorOpen && !Constant.isGameStart);
		Assert.True(Shown("DoorOpen") && !Shown("DoorClose"));
		Assert.Equal(1, Printed("sound: doorSound"));
		// Closing the door resumes the drive. The third stop at z 120 ends it and raises openlevel
		// from 1 to 2.
		Run("click HUD OnClickOpenDoor");
		Assert.True(Constant.isGameStart && Shown("DoorClose"));
		StopAt(2);
		MoveBus(0, 120);
		Assert.Equal(1, Printed("scene: Menu"));
		Assert.Equal(2, PlayerPrefs.GetInt("openlevel"));
		Run("wait 0.04");
		Assert.Equal("5165", Text("ResultCoins"));
	}

	[Fact]
	public void ReplayingALowerLevelOpensNoNewLevel() {
		// With openlevel already 3, finishing level 1 leaves it at 3.
		PlayerPrefs.SetInt("openlevel", 3);
		Drive();
		StopAt(1);
		StopAt(2);
		MoveBus(0, 120);
		Assert.Equal(1, Printed("scene: Menu"));
		Assert.Equal(3, PlayerPrefs.GetInt("openlevel"));
	}

	[Fact]
	public void TimeOutEndsTheDriveWithoutTheBonus() {
		Drive();
		// Just past the 180 s limit, the drive ends on the TimeUp panel with no drive bonus.
		Run("wait 180.1");
		Assert.Equal(1, Printed("scene: Menu"));
		Assert.True(Shown("TimeUp"));
		Assert.Equal("0", Text("DriveCoins"));
	}

	[Fact]
	public void CrossingTheScoringSignalScoresAndTheNextCrossingClears() {
		Drive();
		// Crossing at z 20 scores a Traffic point. Going on to 60 and back to 20 scores a second
		// point without a minus.
		MoveBus(0, 20);
		Assert.Equal(1, PlayerPrefs.GetInt("Traffic"));
		Assert.Equal(1, Printed("animation: PlusPoint PlayMe"));
		Assert.True(Shown("PlusPoint"));
		MoveBus(0, 60);
		MoveBus(0, 20);
		Assert.Equal(2, PlayerPrefs.GetInt("Traffic"));
		Assert.Equal(0, Printed("animation: MinusPoint PlayMe"));
	}

	[Fact]
	public void AnotherSignalGivesAMinusAndTheScoringOneMovesOn() {
		Drive();
		// Crossing at z 60 first plays a minus and scores nothing. After 10 s the second child of
		// Signal60 is active and that of Signal20 is not.
		MoveBus(0, 60);
		Assert.Equal(0, PlayerPrefs.GetInt("Traffic"));
		Assert.Equal(1, Printed("animation: MinusPoint PlayMe"));
		Run("wait 10");
		Assert.True(Obj("Signal60").transform.GetChild(1).gameObject.activeSelf);
		Assert.False(Obj("Signal20").transform.GetChild(1).gameObject.activeSelf);
	}

	[Fact]
	public void TrafficStartsOnItsWaypointsLoopsAndHaltsForTheBus() {
		Level1();
		Run("wait 0.04");
		// Car n starts at the n-th listed waypoint, within 0.2 units.
		string[] starts = { "Way 0", "Way 7", "Way 10", "Way 15", "Way 20" };
		for (int n = 0; n < 5; n++)
			Assert.InRange(Vector3.Distance(Obj("Car" + (n + 1)).transform.position, Obj(starts[n]).transform.position), 0, 0.2f);
		// After 7 s, Car5, which started at Way 20, is within 8 units of Way 0.
		Run("wait 7");
		Assert.InRange(Vector3.Distance(Obj("Car5").transform.position, Obj("Way 0").transform.position), 0, 8);
		var car = Obj("Car1").transform;
		var sensor = Obj("Sensor").transform.position;
		// With the bus on the Sensor, Car1 holds still for a whole second. Moving the bus away
		// saves Collision as 0.1, and Car1 moves again within 0.1 s.
		MoveBus(sensor.x, sensor.z);
		var halted = car.position;
		Run("wait 1");
		Assert.Equal(halted, car.position);
		MoveBus(0, -10);
		Assert.Equal(0.1f, PlayerPrefs.GetFloat("Collision"), 3);
		Run("wait 0.1");
		Assert.NotEqual(halted, car.position);
	}

	[Fact]
	public void EditingRenamesTheWaypointsAndDrawsThePath() {
		Level1();
		Run("wait 0.04");
		var path = Obj("Path").GetComponent<WaypointSystem>();
		// The edit command rebuilds a renamed waypoint and an emptied list: 25 waypoints named Way
		// n again, one sphere each, and 24 lines, one for each neighbouring pair.
		Obj("Way 3").name = "Moved";
		path.waypoints.Clear();
		Run("edit");
		Assert.Equal(25, path.waypoints.Count);
		Assert.Equal("Way 3", path.waypoints[3].name);
		Assert.Equal(25, Printed("gizmo: sphere"));
		Assert.Equal(24, Printed("gizmo: line"));
	}
}
