using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SceneryTests : Game
{
	[Fact]
	public void StationOneBoardsThePassengersThenReturnsToTheTrack()
	{
		// At half time scale and 600 frames, train to station reaches z 4 and both passengers end
		// near z 0. The walker's animation stops, and CrashCamera holds at about -13 for 50 more
		// frames.
		phatakScript.stationNumber = 1;
		phatakScript.TerrainName = "city";
		Time.timeScale = 0.5f;
		Load("trainStaion");
		Animation walker = Get<Animation>("public to train passenger");
		Frames(600);
		Assert.Equal(4, At("train to station").z);
		Assert.InRange(At("train to station passenger").z, -0.02f, 0);
		Assert.InRange(At("public to train passenger").z, -0.02f, 0);
		Assert.False(walker.isPlaying);
		Assert.InRange(At("CrashCamera").z, -13.01f, -13);
		Frames(50);
		Assert.InRange(At("CrashCamera").z, -13.01f, -13);
		// TerrainName city shows only the city scenery, and 360 frames later the scene returns to
		// Track3FreeMode.
		Assert.True(Find("city").activeSelf);
		Assert.False(Find("forest").activeSelf || Find("desert").activeSelf);

		Frames(360);
		Assert.Equal("Track3FreeMode", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(2, 8, 0)]
	[InlineData(3, 8, 8)]
	public void OtherStationsSendThePassengersByTheirFacing(int station, float toStation, float toTrain)
	{
		phatakScript.stationNumber = station;
		Load("trainStaion");
		Frames(400);
		Assert.InRange(At("train to station passenger").z, toStation - 0.02f, toStation + 0.02f);
		Assert.InRange(At("public to train passenger").z, toTrain - 0.02f, toTrain + 0.02f);
	}

	[Theory]
	[InlineData("forest", "Track2FreeMode")]
	[InlineData("desert", "temp")]
	public void TerrainNameChoosesTheTrackToReturnTo(string terrain, string level)
	{
		// Two frames are enough for the named terrain to be shown; forest returns to
		// Track2FreeMode and desert to temp.
		phatakScript.TerrainName = terrain;
		Load("trainStaion");
		Frames(2);
		Assert.True(Find(terrain).activeSelf);
		Assert.False(Find("city").activeSelf);
		Frames(500);
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Fact]
	public void ImageEffectsSendTheirValuesToTheirShaders()
	{
		Load("Track3FreeMode");
		// A threshold of 0.5 is expected to reach the shader as _Treshold=0.25. Render prints one
		// blit line per effect, listing its material values.
		Get<EdgeDetectEffect>("Main Camera").threshold = 0.5f;
		Get<GrayscaleEffect>("Main Camera").rampOffset = 0.25f;
		Player.Frame();
		Get<Camera>("Main Camera").Render();
		Assert.Contains("blit Hidden/Color Correction Effect: _RampTex=ramp\n", output.ToString());
		Assert.Contains("blit Hidden/Edge Detect X: _Treshold=0.25\n", output.ToString());
		Assert.Contains("blit Hidden/Grayscale Effect: _RampTex=ramp _RampOffset=0.25\n", output.ToString());

		EdgeDetectEffect edge = Get<EdgeDetectEffect>("Main Camera");
		// m_Material is private to ImageEffectBase, so reflection reads it. Disabling the effect
		// is expected to destroy the material, which then converts to false.
		FieldInfo made = typeof(ImageEffectBase).GetField("m_Material", BindingFlags.NonPublic | BindingFlags.Instance);
		Material material = (Material)made.GetValue(edge);
		Assert.True(material);
		edge.enabled = false;
		Assert.False(material);
	}

	[Fact]
	public void EffectsWithoutAUsableShaderTurnThemselvesOff()
	{
		Load("Track3FreeMode");
		// A null shader and one built with false both count as unusable. After a frame each effect
		// has turned itself off, so only the colour correction blit is printed.
		Get<EdgeDetectEffect>("Main Camera").shader = null;
		Get<GrayscaleEffect>("Main Camera").shader = new Shader("Hidden/Grayscale Effect", false);
		Player.Frame();
		Assert.False(Get<EdgeDetectEffect>("Main Camera").enabled || Get<GrayscaleEffect>("Main Camera").enabled);
		Get<Camera>("Main Camera").Render();
		Assert.Equal("blit Hidden/Color Correction Effect: _RampTex=ramp", output.ToString().Trim());
	}

	[Fact]
	public void SmokePuffsForRandomSpells()
	{
		Load("Track3FreeMode");
		// Smoke plays after the first frame, stops within 49 to 551 frames and starts again within
		// 700. The frame caps make a stuck system fail instead of looping forever.
		ParticleSystem smoke = Get<ParticleSystem>("Smoke");
		Player.Frame();
		Assert.True(smoke.isPlaying);
		int frames = 0;
		for (; smoke.isPlaying && frames < 600; frames++)
			Player.Frame();
		Assert.InRange(frames, 49, 551);
		for (frames = 0; !smoke.isPlaying && frames < 700; frames++)
			Player.Frame();
		Assert.True(smoke.isPlaying);
	}

	[Theory]
	[InlineData(null, 2000, 2000)]
	[InlineData(new int[0], 1, 2000)]
	[InlineData(new[] { 3001, 3002, 3003 }, 3001, 3002)]
	public void RenderQueuesApplyQueueThenEachIndex(int[] queues, int first, int second)
	{
		Load("Track3FreeMode");
		Get<SetRenderQueue>("Glass").queues = queues;
		Player.Frame();
		Assert.Equal(new[] { first, second }, Get<Renderer>("Glass").sharedMaterials.Select(m => m.renderQueue));
	}

	[Fact]
	public void FollowerTakesTheTargetsXAndZAndScaledY()
	{
		Load("Track3FreeMode");
		// A target at (3, 4, 5) gives the follower (3, 2, 5): x and z copied, y halved.
		Find("Engine").transform.position = new Vector3(3, 4, 5);
		Player.Frame();
		Vector3 at = At("Follower");
		Assert.Equal((3f, 2f, 5f), (at.x, at.y, at.z));
	}

	[Fact]
	public void VideoAdWaitsUntilTheServiceIsReady()
	{
		// Called before any frame has run, the video is shown only after the next frame.
		Get<UnityAdsSample>("UnityAds").ShowUnityVideo();
		Assert.DoesNotContain("ad: video shown", output.ToString());
		Player.Frame();
		Assert.Contains("ad: video shown", output.ToString());
	}
}
