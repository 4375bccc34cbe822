/*
 * Tests for the in-race overlay script, run through Host. Race sets the static General mode and
 * track flags, loads the matching track scene, turns the intro preview on and steps one frame.
 * Each test then sends Run commands such as countdown, frames, pause and finish, and checks the
 * HUD objects, the checkpoint clock, Time.timeScale and the AdsManager counters. These statics are
 * shared and are read straight after each Run call.
 */
using UnityEngine;
using Xunit;

// The race overlay, run on the host's race scene.
public class RaceTests : Fresh
{
	// A race as the menu starts it: mode and track flags set, intro preview on.
	static ingamemenu Race(string mode, int track)
	{
		// Only an exact mode string sets a flag, so an unknown mode leaves all three false.
		General.circuitbool = mode == "circuit";
		General.sprintbool = mode == "sprint";
		General.checkpointsbool = mode == "checkpoints";
		General.t1 = track == 1;
		General.t2 = track == 2;
		General.t3 = track == 3;
		// Set to true first so that the start test can see the race clear it.
		AdsManager.banner = true;
		// Track 0 loads the empty name, and a track above 3 throws IndexOutOfRangeException.
		Host.Load(new[] { "", "Monza Track", "Tutorial Track", "Offroadtrack" }[track]);
		ingamemenu m = (ingamemenu)Host.script;
		// This is set before the single frame step, so that first frame runs with the preview on.
		m.levelload.GetComponent<IRDSLevelLoadVariables>().initialPreviewOnRace = true;
		Host.Frames(1);
		return m;
	}

	/// <summary>
	/// Uses activeSelf, so this is true even when a parent is inactive. It needs all four objects
	/// to be on.
	/// </summary>
	static bool HudShown(ingamemenu m)
	{
		return m.mobilecontrols.activeSelf && m.topbar.activeSelf && m.pausebutton.activeSelf && m.camchangebutton.activeSelf;
	}

	[Fact]
	public void StartHidesLabelsAndCountdownThreeBringsTheHudBack()
	{
		ingamemenu m = Race("circuit", 1);
		Assert.False(m.percntlabel.activeInHierarchy || m.timelabel.activeInHierarchy);
		Assert.Same(GameObject.FindGameObjectWithTag("Player"), helperclass.playercar);
		Assert.Same(Object.FindObjectOfType<IRDSManager>().gameObject, m.irdsmanager);
		Assert.False(AdsManager.banner);
		Assert.False(m.mobilecontrols.activeSelf || m.panelleft.activeSelf || m.panelright.activeSelf);
		Run("countdown 3", "frames 1");
		Assert.True(m.mobilecontrols.activeSelf && m.panelleft.activeSelf && m.panelright.activeSelf);
		Assert.False(m.percntlabel.activeInHierarchy || m.timelabel.activeInHierarchy);
		// Countdown 3 sets the clock to 50 on track 1, but to 40 on track 3.
		Assert.Equal(50, checkpoints.checkpointtime);
		Run("countdown Race!", "frames 1");
		Assert.False(helperclass.timestart);
	}

	[Theory]
	[InlineData(1, 301, "10%")]
	[InlineData(1, 201, "100%")]
	[InlineData(2, 198, "0%")]
	[InlineData(3, 100, "89%")]
	public void ProgressShiftsAndWrapsByTrack(int track, int waypoint, string label)
	{
		ingamemenu m = Race("sprint", track);
		checkpoints.checkpointtime = 12.7f;
		Run("waypoint " + waypoint, "frames 1");
		Assert.Equal(label, m.percntlabel.GetComponent<UILabel>().text);
		Assert.Equal("12", m.timelabel.GetComponent<UILabel>().text);
	}

	[Fact]
	public void CheckpointClockRunsAfterRaceAndEndsInGameOver()
	{
		ingamemenu m = Race("checkpoints", 3);
		Run("frames 60");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, Alpha(m.gameoverpanel));
		Run("countdown 3", "frames 1");
		Assert.Equal(40, checkpoints.checkpointtime);
		Assert.True(m.timelabel.activeInHierarchy && HudShown(m));
		Run("countdown Race!", "frames 61");
		// 61 frames after Race! take about one second off 40, which is about 60 frames per second
		// of scaled time.
		Assert.InRange(checkpoints.checkpointtime, 38.9f, 39.1f);
		// 1.5 s outlasts 29 frames (about 0.5 s), so timeScale is still 1. It runs out within the
		// next 40 frames.
		checkpoints.checkpointtime = 1.5f;
		Run("frames 29");
		Assert.Equal(1, Time.timeScale);
		Run("frames 40");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Alpha(m.gameoverpanel));
		Assert.False(HudShown(m) || m.percntlabel.activeInHierarchy);
		Assert.False(m.irdscam.GetComponent<IRDSCarGUI>().enabled);
		Assert.True(AdsManager.banner);
	}

	[Fact]
	public void SprintHidesLapsAndCheckpointsHideStatistics()
	{
		ingamemenu m = Race("sprint", 1);
		Run("frames 1");
		Assert.False(Object.FindObjectOfType<IRDSManager>().FL.lapActive);
		Assert.True(m.percntlabel.activeInHierarchy && m.irdsstaticticsgui.activeSelf);
		m = Race("checkpoints", 1);
		Assert.False(m.irdsstaticticsgui.activeSelf);
	}

	[Fact]
	public void RaceEndShowsEndMenuAndOneInterstitialAfterASecond()
	{
		ingamemenu m = Race("sprint", 2);
		Run("countdown Race!", "finish", "frames 59");
		Assert.True(m.endmenu.activeSelf);
		Assert.False(HudShown(m) || m.irdsstaticticsgui.activeSelf || Object.FindObjectOfType<IRDSManager>().FK.active);
		Assert.True(m.irdscam.GetComponent<IRDSCarCamera>().roadCamera && AdsManager.banner);
		Assert.Equal(0, AdsManager.interstitials);
		Run("frames 120");
		Assert.Equal(1, AdsManager.interstitials);
	}

	[Fact]
	public void PauseStopsTheClockAndResumeRestartsItOnlyAfterRace()
	{
		ingamemenu m = Race("checkpoints", 1);
		// The pause comes before Race!, so on resume timestart stays false.
		Run("countdown 3", "frames 1", "pause", "frames 40");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Alpha(m.pausemenu));
		Assert.True(AdsManager.banner);
		Assert.Equal(1, AdsManager.interstitials);
		Run("resume");
		Assert.False(helperclass.timestart);
		Assert.Equal(1, Time.timeScale);
		Assert.True(m.pausebutton.activeSelf);
		Run("countdown Race!", "frames 31", "pause", "frames 60");
		// 31 frames (about 0.5 s) bring 50 down to 49.5, and the 60 paused frames leave it there.
		// After resume, 31 more frames reach 49.0.
		Assert.InRange(checkpoints.checkpointtime, 49.4f, 49.6f);
		Run("resume");
		Assert.True(helperclass.timestart);
		Run("frames 31");
		Assert.InRange(checkpoints.checkpointtime, 48.9f, 49.1f);
	}

	[Fact]
	public void RestartReloadsTheTrackAndMainMenuGoesBack()
	{
		ingamemenu m = Race("checkpoints", 2);
		// Zeroed first so the test can show that restart puts the scale back to 1.
		Time.timeScale = 0;
		Run("restart");
		Assert.Equal(50, checkpoints.checkpointtime);
		Assert.Equal(1, Time.timeScale);
		// Uses Unity's overloaded ==, which also treats a destroyed object as null. Assert.Null
		// would not do that.
		Assert.True(m.levelload == null);
		Assert.Equal("Tutorial Track", Application.requestedLevel);
		Run("frames 1", "mainmenu");
		Assert.False(General.checkpointsbool);
		Assert.Equal("Menuandselection", Application.requestedLevel);
		Assert.True(ingamemenu.back);
	}

	[Fact]
	public void CameraCyclesFiveViewsThenRoadCameraOnAndOff()
	{
		Race("circuit", 1);
		IRDSCarCamera cam = Object.FindObjectOfType<IRDSCarCamera>();
		// Five presses reach view 5. The sixth turns the road camera on, the seventh turns it off,
		// and the eighth gives view 6.
		Run("camchange", "camchange", "camchange", "camchange", "camchange");
		Assert.Equal(5, cam.view);
		Run("camchange");
		Assert.True(cam.roadCamera);
		Run("camchange");
		Assert.False(cam.roadCamera);
		Run("camchange");
		Assert.Equal(6, cam.view);
	}

	[Fact]
	public void VolumeFollowsTheMenuSound()
	{
		Race("circuit", 1);
		General.soundbool = false;
		Run("frames 1");
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void SunOrbitsOneDegreeASecondOfScaledTime()
	{
		Race("circuit", 1);
		Transform sun = GameObject.Find("Sun").transform;
		sun.position = new Vector3(100, 50, 0);
		Run("frames 60");
		// One degree about the vertical axis keeps y at 50 and moves z from 0 to -100·sin 1°,
		// about -1.745.
		Assert.Equal(50, sun.position.y, 3);
		Assert.Equal(-100 * System.Math.Sin(System.Math.PI / 180), sun.position.z, 2);
		// With timeScale at 0, the sun does not move over 60 frames.
		Time.timeScale = 0;
		Vector3 before = sun.position;
		Run("frames 60");
		Assert.True(sun.position == before);
	}
}
