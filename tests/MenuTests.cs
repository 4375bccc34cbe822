/*
 * Builds the front menu through the host, presses its buttons by method name and reads panel
 * alphas and the level-load settings. Menu sets the saved name before loading, because the scripts
 * read it while starting up. After each press the tests run 40 frames, longer than a default 0.5 s
 * tween (30 frames at 1/60 s), so that fades finish. Loads and level choices only go as requests
 * in Application.requestedLevel; no race is laid out.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The front menu, run on the host's menu scene.
public class MenuTests : Fresh
{
	static General Menu(string name = "")
	{
		PlayerPrefs.SetString("username", name);
		Host.Load("Menuandselection");
		// Sixty frames let the start-up scripts run and the first panel fade in.
		Host.Frames(60);
		return (General)Host.script;
	}

	static IRDSLevelLoadVariables Settings(General g) { return g.loadlevel.GetComponent<IRDSLevelLoadVariables>(); }

	[Fact]
	public void StartWithoutNameAsksForItAndShowsOneAd()
	{
		General g = Menu();
		Assert.Equal(1, Alpha(g.username));
		Assert.Equal(0, Alpha(g.mainmenu));
		Assert.False(Settings(g).initialPreviewOnRace);
		Assert.Equal(5, Settings(g).numberOfAiCars);
		Assert.Equal(1, Advertisement.shown);
	}

	[Fact]
	public void StartWithNameShowsMainMenuAndDestroysTheEarlierLevelLoad()
	{
		General first = Menu("Ann");
		General.t1 = General.sprintbool = true;
		General g = Menu("Ann");
		// Host.Load keeps every level-load object, so the first menu's one survives unless the
		// menu destroys it; the engine's == counts a destroyed object as null.
		Assert.True(first.loadlevel == null);
		Assert.False(g.loadlevel == null);
		// A new menu start clears the track and mode flags left from before.
		Assert.False(General.t1 || General.sprintbool);
		Assert.Equal(1, Alpha(g.mainmenu));
		Assert.Equal(0, Alpha(g.username));
		Assert.True(AdsManager.banner);
		Assert.False(Object.FindObjectOfType<IRDSManager>().FM.enabled);
	}

	[Fact]
	public void TypedNameIsSavedAndMainMenuShows()
	{
		General g = Menu();
		Run("type Ann", "startmainmenu", "frames 40");
		Assert.Equal("Ann", PlayerPrefs.GetString("username"));
		Assert.Equal(1, Alpha(g.mainmenu));
		Assert.Equal(0, Alpha(g.username));
	}

	[Fact]
	public void EmptyNameAsksAgainAtTheNextStart()
	{
		Menu();
		Run("startmainmenu", "frames 40");
		Host.Load("Menuandselection");
		Host.Frames(60);
		Assert.Equal(1, Alpha(((General)Host.script).username));
	}

	[Fact]
	public void ModeSetsItsFlagAndShowsTracks()
	{
		General g = Menu("Ann");
		Run("play", "frames 40");
		Assert.Equal(1, Alpha(g.modeselection));
		Run("checkpoints", "frames 40");
		Assert.True(General.checkpointsbool);
		Assert.Equal(1, Alpha(g.trackselection));
	}

	[Fact]
	public void TrackSetsItsFlagAndPreviewCameraWaitsForTheCarPanel()
	{
		General g = Menu("Ann");
		Run("play", "frames 40", "circuit", "frames 40", "track2", "frames 1");
		Assert.True(General.t2);
		// One frame after the track press the preview camera is still off; it turns on once the
		// car panel is shown.
		Assert.False(g.camera.activeSelf);
		Run("frames 40");
		Assert.Equal(1, Alpha(g.carselectionpanel));
		Assert.True(g.camera.activeSelf);
	}

	[Fact]
	public void CarGlideLandsOnTheNextAnchorAndIgnoresPressesOnTheWay()
	{
		General g = Menu("Ann");
		Assert.False(g.cleft.activeSelf);
		Run("nextcar", "frames 20", "nextcar", "previouscar");
		Assert.Equal(1, g.car);
		// The presses made during the glide are ignored, and the car number changes only when the
		// camera lands, 30 frames in.
		Run("frames 10");
		Assert.Equal(2, g.car);
		// Exact equality holds because MoveTowards lands exactly on its target.
		Assert.True(g.camera.transform.position == g.a2.transform.position);
		Run("nextcar", "frames 30");
		Assert.Equal(3, g.car);
		Assert.True(g.locked.GetComponent<UILabel>().enabled);
		Run("nextcar", "frames 30");
		Assert.False(g.cright.activeSelf);
		// The right arrow hides at the last car, 4, which stays locked.
		Assert.True(g.locked.GetComponent<UILabel>().enabled);
		Run("previouscar", "frames 30", "previouscar", "frames 30");
		Assert.Equal(2, g.car);
		Assert.True(g.cleft.activeSelf && g.cright.activeSelf);
		Assert.False(g.locked.GetComponent<UILabel>().enabled);
	}

	[Theory]
	[InlineData("circuit", "track1", 1, 2, 2, "RabelPrefab", "Monza Track")]
	[InlineData("sprint", "track2", 2, 1, 2, "Celica GT4", "Tutorial Track")]
	[InlineData("checkpoints", "track3", 3, 1, 0, "Honda NSX", "Offroadtrack")]
	[InlineData("checkpoints", "track1", 4, 1, 0, "Nissan R34", "Monza Track")]
	[InlineData("checkpoints,backmenu,circuit", "track2,backmenu,track1", 1, 2, 2, "RabelPrefab", "Monza Track")]
	public void CarSelectedSetsTheRaceAndRequestsTheTrack(string mode, string track, int car, int laps, int ai, string name, string level)
	{
		General g = Menu("Ann");
		// Unlocks cars 3 and 4 so that the rows choosing them can load.
		g.okcar3 = g.okcar4 = true;
		g.car = car;
		// Every press, starting with play, is followed by 40 frames.
		foreach (string press in ("play," + mode + "," + track).Split(',')) Run(press, "frames 40");
		Run("carselected");
		IRDSLevelLoadVariables l = Settings(g);
		Assert.Equal(laps, l.laps);
		Assert.Equal(ai, l.numberOfAiCars);
		Assert.Equal(name, l.selectedCar);
		Assert.Equal("Ann", l.playerName);
		Assert.True(l.initialPreviewOnRace && l.enableDAC && l.disableRacingLine && !l.AIcarDemo);
		Assert.Equal(level, Application.requestedLevel);
		Assert.False(AdsManager.banner);
		// The loading screen has started fading in.
		Assert.Equal(AnimationOrTween.Direction.Forward, g.loadingscrn.GetComponent<TweenAlpha>().direction);
	}

	[Theory]
	[InlineData(3)]
	[InlineData(4)]
	public void LockedCarLoadsNothing(int car)
	{
		General g = Menu("Ann");
		g.car = car;
		Run("play", "frames 40", "circuit", "frames 40", "track1", "frames 40", "carselected");
		// A locked car requests no level, sets no car and keeps the car panel shown.
		Assert.Null(Application.requestedLevel);
		Assert.Null(Settings(g).selectedCar);
		Assert.Equal(1, Alpha(g.carselectionpanel));
	}

	[Fact]
	public void SoundTogglesVolumeAndTextureEachFrame()
	{
		General g = Menu("Ann");
		Run("setting", "frames 40");
		Assert.Equal(1, Alpha(g.settingpanel));
		// One frame is enough for the toggle to show in both volume and texture.
		Run("soundonoff", "frames 1");
		Assert.Equal(0, AudioListener.volume);
		Assert.Same(g.off, g.soundtexture.GetComponent<UITexture>().mainTexture);
		Run("soundonoff", "frames 1");
		Assert.Equal(1, AudioListener.volume);
		Assert.Same(g.on, g.soundtexture.GetComponent<UITexture>().mainTexture);
	}

	[Fact]
	public void QuitPanelCancelsOrQuits()
	{
		General g = Menu("Ann");
		Run("quit", "frames 40");
		Assert.Equal(1, Alpha(g.quitpanel));
		// The button method is named quitcanlce, spelled so.
		Run("quitcanlce", "frames 40");
		Assert.Equal(1, Alpha(g.mainmenu));
		Assert.False(Application.quitting);
		Run("confirm");
		Assert.True(Application.quitting);
	}

	[Fact]
	public void EscapeOnMainMenuOpensQuitPanelAndEscapeThereCancels()
	{
		General g = Menu("Ann");
		Run("key escape", "frames 40");
		Assert.Equal(1, Alpha(g.quitpanel));
		// Escape also plays the Quit button's rotation and the quit panel's button scales forward,
		// and a second escape plays them back.
		Assert.Equal(1, g.mainmenu.transform.FindChild("Quit").GetComponent<TweenRotation>().factor);
		Assert.Equal(1, g.quitpanel.transform.FindChild("Confirm").GetComponent<TweenScale>().factor);
		Run("key escape", "frames 40");
		Assert.Equal(1, Alpha(g.mainmenu));
		Assert.Equal(0, g.quitpanel.transform.FindChild("Cancle").GetComponent<TweenScale>().factor);
	}

	[Theory]
	[InlineData("play", "MainMenu")]
	[InlineData("play,sprint", "ModePanel")]
	[InlineData("play,sprint,track1", "TrackPanel")]
	[InlineData("setting", "MainMenu")]
	public void BackGoesBackOnePanel(string presses, string panel)
	{
		// Both the back button and the escape key are tried, each from a freshly loaded menu.
		foreach (string back in new[] { "backmenu", "key escape" })
		{
			Menu("Ann");
			foreach (string press in presses.Split(',')) Run(press, "frames 40");
			Run(back, "frames 40");
			Assert.Equal(1, Alpha(GameObject.Find(panel)));
		}
	}

	[Fact]
	public void MoreOpensTheStoreAndRestartRequestsMonza()
	{
		Menu("Ann");
		Run("more", "restart");
		Assert.StartsWith("https://play.google.com/store/", Application.openedURL);
		Assert.Equal("Monza Track", Application.requestedLevel);
	}

	[Fact]
	public void BackFromRaceHidesMobileControls()
	{
		// Set as on a return from a race; one frame on the menu removes MobileControls and clears
		// the flag.
		ingamemenu.back = true;
		Host.Load("Menuandselection");
		Host.Frames(1);
		Assert.Null(GameObject.Find("MobileControls"));
		Assert.False(ingamemenu.back);
	}
}
