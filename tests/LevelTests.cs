using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void TheTruckRunsTheReversedCircuitCheckpointByCheckpointToTheLevelCompleteScreen()
	{
		Play.Start();
		Transform truck = Play.Find("Truck/Truck").transform;
		Assert.True(truck.position == new Vector3(0, 0, 0));
		Assert.True(truck.forward == Vector3.forward);

		// The checkpoints stand at z 100, 200 and 300. Cargo entering one leaves it in place, and
		// only the truck's entry takes it and brings up the next.
		for (int z = 100; z < 400; z += 100)
		{
			Assert.True(Play.Find("checkpoint(Clone)").transform.position == new Vector3(0, 0, z));
			Play.Run("enter checkpoint(Clone) Cargo", "frame");
			Assert.NotNull(Play.Find("checkpoint(Clone)"));
			Play.Run("enter checkpoint(Clone) Truck/Truck", "frame");
		}
		Assert.Null(Play.Find("checkpoint(Clone)"));
		Assert.True(Play.Find("meta(Clone)").transform.position == new Vector3(0, 0, 400));
		Assert.Equal(3, Play.Count("sound starClip pitch 1"));

		// From (100, 0, 397) the meta at (0, 0, 400) lies along (-100, 0, 3), whose normalized x
		// is about -0.9996, below the -0.99 the compass must reach.
		Play.Run("move Truck/Truck 100 0 397", "frame");
		Assert.True(Play.Find("Truck/Truck/Compass").transform.forward.x < -0.99f);
		Assert.False(Play.Drawn("texture captionCompleteTexture"));
		Play.Run("enter meta(Clone) Truck/Truck", "frame");
		Assert.True(Play.Drawn("texture captionCompleteTexture"));
	}

	[Fact]
	public void TheMedicalCarGetsTheSuperCheckpointTentAndMedicopterOfItsLevel()
	{
		Play.Start("--medical", "--level", "1");
		Assert.True(Play.Find("MedicalTent1").activeInHierarchy);
		Assert.True(Play.Find("Medicopter1").activeInHierarchy);
		Assert.Null(Play.Find("MedicalTent0"));

		Play.Run("enter checkpoint(Clone) Truck/Truck", "frame");
		GameObject super = Play.Find("super_checkpoint(Clone)");
		Assert.True(super.transform.position == new Vector3(1000, 0, 200));
		Assert.Null(super.GetComponent<Waypoint>());
	}

	[Fact]
	public void TheLevelCompleteScreenCountsStarsRecordsAndSavesTheResult()
	{
		Play.Start();
		// At 0.02 s a frame, these 4498 frames alone make 89.96 s of the 90.04 s the finish must
		// show.
		Play.Run("frame 4498");
		Play.DriveToFinish();
		// 100 frames make 2 s. The time label must be missing 98 frames after the finish and
		// present by 102.
		Play.Run("frame 98");
		Assert.False(Play.Drawn("label 1:30.04"));
		Play.Run("frame 102");
		Assert.True(Play.Drawn("label 1:30.04"));
		Assert.True(Play.Drawn("label 2:00 (648, 412, 128, 64)"));
		Assert.Equal(1, Play.Count("sound starClip pitch 0.5"));
		Assert.Equal(0, Play.Count("sound starClip pitch 0.75"));
		Assert.Equal(2, Host.Draws.FindAll(d => d.StartsWith("texture starEmptyTexture")).Count);
		Assert.Equal(1, Play.Count("sound newRecClip pitch 1"));
		Assert.True(Play.Drawn("texture badgeBestTexture (1355, 308, 171, 171)"));
		Assert.False(Play.Drawn("texture bestTexture"));
		Assert.Equal(90.04f, UserSettings.GetLevelTime(0), 2);
		Assert.Equal(1, UserSettings.GetLevelStars(0));

		// Restart: slower this time, so the best-time row shows the saved record.
		Play.Run("click 960 794", "frame");
		Play.Run("frame 5000");
		Play.DriveToFinish();
		Play.Run("frame 200");
		Assert.True(Play.Drawn("label 1:30.04"));
		Assert.True(Play.Drawn("texture bestTexture"));
		Assert.False(Play.Drawn("texture badgeBestTexture"));
		// The count is still one in all, so the slower run plays no newRecClip.
		Assert.Equal(1, Play.Count("sound newRecClip pitch 1"));
	}

	/// <summary>
	/// The three buttons share y 794 and stand 282 apart around the centre x 960. Only the right
	/// one sets the active level to 1.
	/// </summary>
	[Theory]
	[InlineData(678, "scene 1 is not in this build", -1)]
	[InlineData(960, "scene 2 loaded", -1)]
	[InlineData(1242, "scene 2 loaded", 1)]
	public void TheLevelCompleteButtonsLoadTheirScene(float x, string loaded, int level)
	{
		Play.Start();
		Play.DriveToFinish();
		Host.Log.Clear();
		// Because the log was cleared, every counted line comes from this click alone.
		Play.Run("click " + x + " 794");
		Assert.Equal(1, Play.Count("sound clickClip pitch 1"));
		Assert.Equal(1, Play.Count(loaded));
		Assert.Equal(level, Settings.GetActiveLevel());
	}

	[Fact]
	public void TheFailureScreenShowsItsTwoButtonsAndHides()
	{
		Play.Start();
		Play.Run("send Failed Show", "frame");
		Assert.True(Play.Drawn("texture captionFailedTexture"));
		// Host.Click runs a frame itself, and the requested scene loads at that frame's end, so no
		// extra frame is needed before counting.
		Play.Run("click 800 1000");
		Assert.Equal(1, Play.Count("scene 1 is not in this build"));
		Play.Run("click 1100 1000", "frame");
		Assert.Equal(2, Play.Count("scene 2 loaded"));
		Play.Run("send Failed Show", "frame", "send Failed Hide", "frame");
		Assert.False(Play.Drawn("texture captionFailedTexture"));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void TheGearboxKnobSwitchesBetweenForwardAndReverse(bool android)
	{
		Play.Start(android ? new[] { "--android" } : new string[0]);
		Play.Run("frame");
		// A click uses y down and a touch uses y up: on the 1200-high screen, 1200 - 475 gives
		// 725, the same knob.
		string press = android ? "touch 1838 725" : "click 1838 475";
		Play.Run(press, "frame");
		Assert.Equal(-1, Car.GEAR_ID);
		Assert.True(Play.Drawn("texture knob2Texture"));
		// A touch already runs two frames, finger down and then up, so no extra frame follows.
		Play.Run(press);
		Assert.Equal(1, Car.GEAR_ID);
		Assert.Equal(2, Play.Count("sound gearClip pitch 1"));
	}

	[Fact]
	public void TheHealthBarFollowsTheHealth()
	{
		Play.Start();
		LevelCore.HEALTH = 0.5f;
		Play.Run("frame");
		Assert.True(Play.Drawn("texture textureBar (708, 122, 252, 32)"));
	}

	[Fact]
	public void TheConveyorUnloadsTheAlignedTruckAndFreesItAfterThreeCargo()
	{
		Play.Start();
		GameObject cargo = Play.Find("Cargo");
		Play.Run("send Conveyor Reset", "frame");
		Assert.True(cargo.transform.position == new Vector3(0, 3.25f, 0));

		// The truck goes to (20, 0, 50) for 10 frames, to z 40 for one frame, and back to z 50 for
		// 19 frames. The test expects it still free there and locked only after one more frame.
		Play.Run("move Truck/Truck 20 0 50", "frame 10", "move Truck/Truck 20 0 40", "frame", "move Truck/Truck 20 0 50", "frame 19");
		Rigidbody truck = Play.Find("Truck/Truck").rigidbody;
		Assert.False(truck.isKinematic);
		Play.Run("frame");
		Assert.True(truck.isKinematic);
		Assert.True(cargo.rigidbody.velocity == new Vector3(0, 0, 4));
		Assert.True(Play.Find("Conveyor/ConveyorCamera").GetComponent<Camera>().enabled);

		// A reset with no frame puts the cargo back within 1 of the truck's spot and stops it.
		Play.Run("send Conveyor Reset");
		Assert.True(Vector3.Distance(cargo.transform.position, new Vector3(20, 0, 50)) < 1);
		Assert.True(cargo.rigidbody.velocity == Vector3.zero);

		// Both entries land in the same frame. Two cargo entries are not enough, and the third
		// shows the dump texture and frees the truck.
		Play.Run("enter ConveyorCheckpoint Cargo", "enter ConveyorCheckpoint Cargo", "frame");
		Assert.False(Play.Drawn("texture dumpTexture"));
		Play.Run("enter ConveyorCheckpoint Cargo", "frame");
		Assert.True(Play.Drawn("texture dumpTexture"));
		Assert.False(truck.isKinematic);
		Assert.True(Play.Find("Truck/Truck/TruckCamera").GetComponent<Camera>().enabled);
	}

	[Fact]
	public void TheTreePoolsStandOnTheTerrainsTreesOfTheirType()
	{
		Play.Start();
		Assert.True(Play.Find("TreePool1Tree0").transform.position == new Vector3(-400, 0, -100));
		Assert.True(Play.Find("TreePool1Tree1").transform.position == new Vector3(0, 0, -100));
		Assert.True(Play.Find("TreePool4Tree1").transform.position == new Vector3(300, 0, 100));
	}

	[Fact]
	public void TheDetectorLogsWhatEntersIt()
	{
		Play.Start();
		Assert.True(Play.Find("Detector").GetComponent<BoxCollider>().isTrigger);
		// No frame is needed, because Host.Enter sends OnTriggerEnter at once. It sends only when
		// the truck has a Collider.
		Play.Run("enter Detector Truck/Truck");
		Assert.Equal(1, Play.Count("collision Truck"));
	}
}
