/*
 * Checks the end-of-race window. Each test builds the scene and plays briefly so the scripts
 * start. It then forces a race end by writing a distance and a coin count into the rail camera and
 * the coin counter, and sending "customStart" to the die window. The tests read labels, score
 * fields, printed lines and the prefs file. Calls to EndRace within one test reuse the same window
 * and score object, so counters and printed lines build up across races.
 */
using UnityEngine;
using Xunit;

public class GameOverTests : SceneTest
{
	DieWindow Die => Get<DieWindow>("DieWindow");
	MenuGUI Menu => Get<MenuGUI>("MenuGUI");

	/// <summary>
	/// The asserted labels show these two values, so they are written before the message. The extra
	/// frame lets per-frame scripts react to the opened window.
	/// </summary>
	void EndRace(float distance, int coins = 0)
	{
		Get<CameraRunnerUnl>("RailCam").distanceRunned = distance;
		Get<coinsCount>("PlusPunt").coins = coins;
		Object("DieWindow").SendMessage("customStart");
		Engine.Frame();
	}

	/// <summary>
	/// Gives a finished 1234-meter race with no coins, for tests that only need the window open.
	/// </summary>
	void Race()
	{
		Scene.Build();
		Engine.Play(0.2f);
		EndRace(1234);
	}

	[Fact]
	public void TheGameOverScreenShowsTheRaceAndSavesTheRecord()
	{
		Scene.Build();
		Engine.Play(0.2f);
		EndRace(1234, 42);
		// 1234 meters is shown in thousands with three decimals, and 42 coins is padded to four
		// digits.
		Assert.Equal("1.234", Get<UILabel>("DistText").text);
		Assert.Equal("0042", Get<UILabel>("CoinsText").text);
		Assert.Equal(1234, Score.maxDistance01);
		Assert.True(Object("HighScore").active);
		Assert.False(Object("PauseMenu").active);
		Assert.Equal((1, 1), (Score.numRuns, Score.numRaces));
		// Saved reads the prefs file, so the record has to reach disk during the race end.
		Assert.Contains("maxDistance01 1234", Saved);
		// The first game over only caches an interstitial. The second one shows it and sets the
		// race count back to 0.
		Assert.Equal((1, 0), (Count("ad: cache interstitial"), Count("ad: show interstitial")));
		EndRace(10);
		Assert.Equal((1, 1), (Count("ad: cache interstitial"), Count("ad: show interstitial")));
		Assert.Equal(0, Score.numRaces);
	}

	/// <summary>
	/// Covers padding after the point: 7 becomes "0.007", not "0.7".
	/// </summary>
	[Theory]
	[InlineData(7, "0.007")]
	[InlineData(70, "0.070")]
	[InlineData(700, "0.700")]
	[InlineData(1234, "1.234")]
	public void TheDistanceTextHasThreeDecimals(float distance, string text)
	{
		Scene.Build();
		Engine.Play(0.2f);
		EndRace(distance);
		Assert.Equal(text, Get<UILabel>("DistText").text);
	}

	[Fact]
	public void ANewRecordOnlyWhenGreaterInTheWorldPlayed()
	{
		Scene.Build();
		Engine.Play(0.2f);
		// With world 2 selected and its record at 600, an equal distance is not a record. At 601
		// it is, and only the world-2 field changes.
		Score.mundoToLoad = 2;
		Score.maxDistance02 = 600;
		EndRace(600);
		Assert.False(Object("HighScore").active);
		EndRace(601);
		Assert.True(Object("HighScore").active);
		Assert.Equal((0, 601, 0), (Score.maxDistance01, Score.maxDistance02, Score.maxDistance03));
	}

	[Fact]
	public void TheButtonsOpenTheirScreensAndLeaveTheRace()
	{
		Race();
		// A tap away from every button must open nothing.
		Engine.Tap(50, 240);
		Assert.False(Get<Camera>("storeCam").enabled || Get<Camera>("galeriCam").enabled || Get<Renderer>("Loading").enabled);
		Tap("Store");
		Engine.Play(0.1f);
		Assert.True(Get<Camera>("storeCam").enabled);
		Assert.False(Get<storeUnlimited>("storeCam").openAsPopUp);
		// The camera is switched off by hand so that the next tap alone can turn it on again.
		Get<Camera>("storeCam").enabled = false;
		Tap("StorePopUp");
		Engine.Play(0.1f);
		Assert.True(Get<Camera>("storeCam").enabled && Get<storeUnlimited>("storeCam").openAsPopUp);
		Get<Camera>("storeCam").enabled = false;
		Tap("Gallery");
		Engine.Play(0.1f);
		Assert.True(Get<Camera>("galeriCam").enabled);
		Get<Camera>("galeriCam").enabled = false;
		Tap("Run");
		// Run shows the loading sign and starts its animation at once; play mode begins only after
		// a frame.
		Assert.True(Get<Renderer>("Loading").enabled && Get<Animation>("Loading").IsPlaying("zapatilla_conductor"));
		Engine.Frame();
		Assert.True(Menu.inPlayMode);
		Assert.False(Score.dieWin);
		EndRace(10);
		Tap("Menu");
		Engine.Frame();
		Assert.False(Menu.inPlayMode);
		// Put back into play mode so the Escape key's effect can be seen on its own.
		Menu.inPlayMode = true;
		EndRace(10);
		Engine.KeyUp(KeyCode.Escape);
		Engine.Frame();
		Assert.False(Menu.inPlayMode);
	}

	[Fact]
	public void WithoutSavedStateOrGalleryTheGameOverScreenStillShowsAndLeaves()
	{
		Scene.Build();
		// The score object and the gallery camera are switched off. The label and the buttons must
		// still work without them.
		Object("ScoreGlobal").SetActiveRecursively(false);
		Object("galeriCam").SetActiveRecursively(false);
		Engine.Play(0.2f);
		EndRace(1234);
		Assert.Equal("1.234", Get<UILabel>("DistText").text);
		Tap("Facebook");
		Engine.Play(3);
		Assert.Contains("facebook reward", output.ToString());
		Assert.False(Get<Renderer>("Loading").enabled);
		Tap("Run");
		Engine.Frame();
		Assert.True(Menu.inPlayMode);
	}

	[Fact]
	public void SharingOnFacebookPostsTheScoreAndRewardsOnce()
	{
		Race();
		Tap("Facebook");
		Engine.Play(3);
		Assert.Contains("facebook post: I just scored 1234 meters", output.ToString());
		// The first share of the 1234 race grants 20 coins; the second one posts again but grants
		// nothing.
		Assert.Equal(20, Score.totalCoins);
		Tap("Facebook");
		Engine.Play(3);
		Assert.Equal(2, Count("facebook post:"));
		Assert.Equal(20, Score.totalCoins);
		Assert.False(Get<Renderer>("Loading").enabled);
		EndRace(10);
		FacebookManager.dialogCompletedWithUrl("posted");
		Engine.Play(0.2f);
		// A completed dialog with a URL adds 200.
		Assert.Equal(220, Score.totalCoins);
		EndRace(10);
		FacebookManager.facebookComposerCompleted(true);
		FacebookManager.facebookComposerCompleted(true);
		Engine.Play(0.2f);
		// Two composer completions after one race add 200 only once: 220 + 200 = 420.
		Assert.Equal(420, Score.totalCoins);
	}

	[Fact]
	public void AFailedFacebookLoginStopsBeforePosting()
	{
		Race();
		// The coroutine is stepped by hand. The first MoveNext runs it to its first wait, and
		// after a failed login it ends without posting.
		var share = Die.shareFacebook();
		share.MoveNext();
		FacebookManager.loginFailed("denied");
		Assert.False(share.MoveNext());
		Assert.False(Get<Renderer>("Loading").enabled);
	}

	[Fact]
	public void SharingOnTwitterLogsInOnlyOnceAndPostsTheScore()
	{
		Race();
		Tap("Twitter");
		Engine.Play(0.2f);
		Assert.Contains("twitter post: I just scored 1234 meters", output.ToString());
		Tap("Twitter");
		Engine.Play(0.2f);
		// Two taps, two posts, but only one dialog shown.
		Assert.Equal((1, 2), (Count("show dialog"), Count("twitter post:")));
		// Calls the post and its completion callback directly. The success flag grants 200 coins
		// and starts the reward sound.
		Die.twitterPost();
		Die.twitterShit(true);
		Assert.Equal(200, Score.totalCoins);
		Assert.True(Get<AudioSource>("BigReward").isPlaying);
	}
}
