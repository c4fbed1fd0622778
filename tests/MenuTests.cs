/*
 * Drives the menu scenes through the Game base class. Each test loads a level, clicks named
 * buttons at their positions and steps enough frames for slides and scrolls to finish. It then
 * checks object positions, the saved PlayerPrefs keys and which level is loaded. Tests set any key
 * they depend on, such as Environment, themselves.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
	[Fact]
	public void WagonSelectionSlidesToTheChosenWagonAndSavesIt()
	{
		Load("WagonSelection");
		// Clicking back and waiting 60 frames is expected to leave W1 centred at x 0, with W2 one
		// slot of 10 units to its left.
		Click("back");
		Frames(60);
		Assert.Equal(0, At("W1").x);
		Assert.Equal(-10, At("W2").x);

		// Next, next, then back, with only 20 frames between the second next and back, must still
		// finish with W3 centred and W2 one slot to the right. Select then stores 3 under Wagon
		// and moves on to EngineSelection.
		Click("next");
		Frames(60);
		Click("next");
		Frames(20);
		Click("back");
		Frames(60);
		Assert.Equal(0, At("W3").x);
		Assert.Equal(10, At("W2").x);
		Click("select");
		Assert.Equal(3, PlayerPrefs.GetInt("Wagon"));
		Assert.Equal("EngineSelection", Application.loadedLevelName);
	}

	[Fact]
	public void EngineSelectionPicksTheEngineThenFreePlay()
	{
		Load("EngineSelection");
		// Environment is set after the load but before any mode button is clicked; value 2 is
		// expected to send free play to Track3FreeMode.
		PlayerPrefs.SetInt("Environment", 2);
		Click("next");
		Frames(60);
		Assert.Equal(0, At("W2").x);

		// Selecting shows the two mode buttons and hides next, back and select.
		Click("select");
		Assert.Equal(2, PlayerPrefs.GetInt("Engine"));
		Assert.True(Find("free").activeSelf && Find("challenge").activeSelf);
		Assert.False(Find("next").activeSelf || Find("back").activeSelf || Find("select").activeSelf);
		Click("free");
		Assert.Equal(1, PlayerPrefs.GetInt("GameMode"));
		Assert.Equal("Track3FreeMode", Application.loadedLevelName);
	}

	/// <summary>
	/// Environment 3 sends the challenge to Track2TimeChallenge, while 0 keeps the player on
	/// EngineSelection.
	/// </summary>
	[Theory]
	[InlineData(3, "Track2TimeChallenge")]
	[InlineData(0, "EngineSelection")]
	public void ChallengeGoesToTheEnvironmentsTrack(int environment, string level)
	{
		Load("EngineSelection");
		PlayerPrefs.SetInt("Environment", environment);
		Click("select");
		Click("challenge");
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Fact]
	public void BackKeyOnAndroidLeavesEngineSelection()
	{
		// Escape is expected to leave this screen only as Android, so the platform is set before
		// the level loads.
		Application.platform = RuntimePlatform.Android;
		Load("EngineSelection");
		Player.Key(KeyCode.Escape);
		Assert.Equal("EnvironmentSelection", Application.loadedLevelName);
	}

	[Fact]
	public void EnvironmentScreenStartsFreePlayOnTheChosenTrack()
	{
		Load("EnvironmentSelection");
		// One up with 40 frames to scroll saves environment 2 and brings city to its resting y of
		// -0.84.
		Click("up");
		Frames(40);
		Assert.Equal(2, PlayerPrefs.GetInt("Environment"));
		Assert.Equal(-0.84f, At("city").y);

		// Both are fetched before the click, which changes the loaded level.
		AudioSource sound = Get<AudioSource>("buttonsound");
		SpriteRenderer loading = Get<SpriteRenderer>("Loading");
		Click("free");
		Assert.True(sound.isPlaying);
		Assert.True(loading.enabled);
		Assert.Equal("Track3FreeMode", Application.loadedLevelName);
		Assert.Contains("ad: banner on LevelSelection", output.ToString());
		Assert.Contains("ad: interstitial on LevelSelection", output.ToString());
	}

	[Theory]
	[InlineData("free", "temp")]
	[InlineData("back", "MainMenu")]
	public void EnvironmentScreenButtonsOnTheFirstEnvironment(string button, string level)
	{
		Load("EnvironmentSelection");
		Click(button);
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Fact]
	public void EnvironmentScreenScrollsEnvironmentsEnginesAndWagons()
	{
		Load("EnvironmentSelection");
		// The down click comes 10 frames into the second scroll and is expected to have no effect.
		// The screen rests on environment 3, where up is hidden and its collider is off until down
		// is used.
		SpriteRenderer up = Get<SpriteRenderer>("up");
		Click("up");
		Frames(40);
		Click("up");
		Frames(10);
		Click("down");
		Frames(40);
		Assert.Equal(3, PlayerPrefs.GetInt("Environment"));
		Assert.Equal(-0.84f, At("jungle").y);
		Assert.False(up.enabled || Get<BoxCollider2D>("up").enabled);
		Click("down");
		Frames(40);
		Assert.True(up.enabled);

		// up1 and down1 scroll the engines the same way, saving Engine and moving engine2 to y
		// -1.509139.
		Click("up1");
		Frames(40);
		Assert.Equal(2, PlayerPrefs.GetInt("Engine"));
		Assert.Equal(-1.509139f, At("engine2").y);
		Assert.True(Get<SpriteRenderer>("down1").enabled);
		Click("down1");
		Frames(40);
		Assert.Equal(1, PlayerPrefs.GetInt("Engine"));

		// Each pass clicks down2 only 10 frames after up2, mid-scroll. Four passes are expected to
		// end on wagon 5 with up2 hidden, so none of those down2 clicks counts.
		for (int i = 0; i < 4; i++)
		{
			Click("up2");
			Frames(10);
			Click("down2");
			Frames(40);
		}
		Assert.Equal(5, PlayerPrefs.GetInt("Wagon"));
		Assert.Equal(-1.006681f, At("wagon5").y);
		Assert.False(Get<SpriteRenderer>("up2").enabled);
		Click("down2");
		Frames(40);
		Assert.Equal(4, PlayerPrefs.GetInt("Wagon"));
		Assert.True(Get<SpriteRenderer>("up2").enabled);
	}
}
