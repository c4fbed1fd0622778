/*
 * Plays Track3FreeMode with Wagon 3 and Engine 2 saved beforehand. It holds the Engine's
 * TrainSpeedControl and the SpeedControl slider used as the lever. Drive hides Help and places the
 * engine at a chosen x, and all but one test start from it. Tests then set the lever, speed, fuel
 * or crash state, step frames, and check speed, limit, fuel, scenery positions and the level that
 * follows.
 */
using UnityEngine;
using Xunit;

public class TrackTests : Game
{
	readonly TrainSpeedControl drive;
	readonly UISlider lever;

	public TrackTests()
	{
		// These are saved before loading, so the level shows Wagon3 and Engine2.
		PlayerPrefs.SetInt("Wagon", 3);
		PlayerPrefs.SetInt("Engine", 2);
		Load("Track3FreeMode");
		Frames(1);
		drive = Get<TrainSpeedControl>("Engine");
		lever = Get<UISlider>("SpeedControl");
	}

	void Drive(float x)
	{
		Find("Help").SetActive(false);
		Find("Engine").transform.position = new Vector3(x, 0, 0);
	}

	[Fact]
	public void DrivingFollowsTheLeverAndStopsAtTheStation()
	{
		// While Help is active the lever has no effect: after 50 frames speed and position are
		// still 0.
		lever.value = 0.75f;
		Frames(50);
		Assert.Equal(0, drive.speed);
		Assert.Equal(0, At("Engine").x);

		Find("Help").SetActive(false);
		// At 0.5 the train holds still, fuel stays at 110, and only the saved wagon and engine
		// models are shown.
		lever.value = 0.5f;
		Frames(10);
		Assert.Equal(110, drive.fuelval);
		Assert.True(Find("Wagon3").activeSelf && Find("Engine2").activeSelf);
		Assert.False(Find("Wagon1").activeSelf || Find("Engine1").activeSelf);

		// At 0.75 the limit becomes 10 and speed starts at 0.05, reaching the limit within 300
		// frames. The Speed text then reads 150 and some fuel has been burnt.
		lever.value = 0.75f;
		Frames(2);
		Assert.Equal(10, drive.limit);
		Assert.Equal(0.05f, drive.speed);
		Frames(298);
		Assert.Equal(10, drive.speed, 1);
		Assert.Equal("150", Get<TextMesh>("Speed").text);
		Assert.True(drive.fuelval < 110);

		// A touch of 0.52, then 0.5 with the brake on, stops the train within 150 frames. This
		// loads trainStaion as station 1 in the city.
		lever.value = 0.52f;
		Frames(1);
		lever.value = 0.5f;
		drive.isBrake = true;
		Frames(150);
		Assert.Equal("trainStaion", Application.loadedLevelName);
		Assert.Equal(1, phatakScript.stationNumber);
		Assert.Equal("city", phatakScript.TerrainName);
	}

	[Theory]
	[InlineData(0.15f, -4)]
	[InlineData(0.52f, 0)]
	[InlineData(0.95f, 20)]
	[InlineData(0.05f, 6)]
	public void LeverBandsSetTheLimit(float value, float limit)
	{
		Drive(0);
		drive.limit = 6;
		lever.value = value;
		Frames(1);
		Assert.Equal(limit, drive.limit);
	}

	[Fact]
	public void AboveTheLimitSpeedHoldsUntilTheBrake()
	{
		// Speed 5 above a limit of 0 is kept until isBrake is set. Five braking frames then take
		// off 0.5, that is 0.1 per frame.
		Drive(0);
		drive.speed = 5;
		lever.value = 0.5f;
		Frames(5);
		Assert.Equal(5, drive.speed);
		drive.isBrake = true;
		Frames(5);
		Assert.Equal(4.5f, drive.speed, 3);
	}

	[Fact]
	public void PassingResetPointMovesPath1Ahead()
	{
		// Moving forward past x 121 sends path1 to 280, while path3 stays at 0 and FuelStation
		// moves to 370.
		Drive(121);
		lever.value = 0.75f;
		Frames(3);
		Assert.Equal(280, At("path1").x);
		Assert.Equal(0, At("path3").x);
		Assert.Equal(370, At("FuelStation").x);
	}

	[Fact]
	public void StoppingAtTheFuelStationRefills()
	{
		// Stopped at x 90 with fuel 50, the meter grows past 3 and the lever hides. After 450 more
		// frames fuel is back to 110, the lever returns and fuelsound plays.
		Drive(90);
		drive.fuelval = 50;
		Frames(300);
		Assert.True(Find("FuelMeter").transform.localScale.x > 3);
		Assert.False(Find("SpeedControl").activeSelf);
		Assert.Equal(50, drive.fuelval);

		Frames(450);
		Assert.Equal(110, drive.fuelval);
		Assert.True(Find("SpeedControl").activeSelf);
		Assert.True(Get<AudioSource>("fuelsound").isPlaying);
	}

	[Fact]
	public void RunningOutOfFuelEndsTheGame()
	{
		Drive(0);
		// With only 0.1 fuel at 0.75, fuel runs out within 5 frames. Then fuelending plays,
		// FuelScreen shows, limit and lever reset to 0 and 0.5, time stops and a video ad is
		// shown.
		drive.fuelval = 0.1f;
		lever.value = 0.75f;
		Frames(5);
		Assert.True(Get<AudioSource>("fuelending").isPlaying);
		Assert.True(Find("FuelScreen").activeSelf);
		Assert.Equal(0, drive.limit);
		Assert.Equal(0.5f, lever.value);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("ad: video shown", output.ToString());
	}

	[Fact]
	public void GatesOpenAndCloseOnTheirTimers()
	{
		Drive(0);
		SpriteRenderer red = Get<SpriteRenderer>("RedLight"), green = Get<SpriteRenderer>("GreenLight");
		Frames(240);
		Assert.Equal(358, Find("Gate1").transform.eulerAngles.x);
		Frames(120);
		Assert.InRange(Find("Gate1").transform.eulerAngles.x, 270, 271);
		Assert.True(green.enabled && !red.enabled);
		Frames(640);
		Assert.Equal(358, Find("Gate2").transform.eulerAngles.x);
		Assert.True(red.enabled && !green.enabled);
	}

	[Fact]
	public void CrossAheadWarningFlashesOnceWhileTheGatesClose()
	{
		Drive(25);
		int flashes = 0;
		bool shown = false;
		for (int i = 0; i < 1900; i++)
		{
			Player.Frame();
			if (Find("CrossAhead").activeSelf && !shown)
				flashes++;
			shown = Find("CrossAhead").activeSelf;
		}
		Assert.Equal(3, flashes);
	}

	[Fact]
	public void CrashShowsTheCrashScreenAndAsksForARatingOnce()
	{
		Drive(0);
		// life 0 starts the phataksingh animation. The crash screen and rating prompt appear only
		// after 55 more frames, with time stopped and a video ad shown.
		Get<phatakScript>("Train_Modified").life = 0;
		Frames(1);
		Assert.True(Get<Animation>("phataksingh").isPlaying);
		Assert.False(Find("CrashScreen").activeSelf);
		Frames(55);
		Assert.True(Find("CrashScreen").activeSelf && Find("RatePrompt").activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("ad: video shown", output.ToString());

		// Time scale is restored before reloading. A second crash shows no prompt, and
		// rateusfakhar is expected to read 2.
		Time.timeScale = 1;
		Load("Track3FreeMode");
		Frames(1);
		Drive(0);
		Get<phatakScript>("Train_Modified").life = 0;
		Frames(56);
		Assert.True(Find("CrashScreen").activeSelf);
		Assert.False(Find("RatePrompt").activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("rateusfakhar"));
	}
}
