/*
 * Plays the track scenes with race settings planted in PlayerPrefs, makes riders cross triggers by
 * entering the finish, checkpoint and loose_check objects by name, and checks countdown, control,
 * placing, rewards, pause and the boost lock. Placing depends on how many opponents finished
 * before the player's last lap; first and second place save rewards while third saves none. The
 * last test runs Program.Main on commands.txt and searches its printed log.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
	/// <summary>
	/// Settings and the static GarageManager.level are set before the load so the new track finds
	/// them in place.
	/// </summary>
	static void Race(int scene, int laps, int enemyLaps, int enemies, int level)
	{
		PlayerPrefs.SetInt("number_of_laps", laps);
		PlayerPrefs.SetInt("laps_enemies", enemyLaps);
		PlayerPrefs.SetInt("total_enemies", enemies);
		GarageManager.level = level;
		Program.Load(scene);
	}

	/// <summary>
	/// One counted lap: the checkpoint, then the finish.
	/// </summary>
	static void Lap(string rider)
	{
		Enter("checkpoint", rider);
		Enter("finish", rider);
	}

	[Fact]
	public void RaceStart_ShowsTheBikeAndOpponentsAndGivesControlAtGo()
	{
		PlayerPrefs.SetInt("CarSelected", 4);
		// Level 13 on build index 4; CarSelected picks the bike, so 4 points the camera at
		// player4's children. Volume comes out 0.15 even with 0.5 saved.
		Race(4, 1, 1, 2, 13);
		Assert.Equal(0.15f, AudioListener.volume);
		Assert.Same(Object("player4_target").transform, Script<BikeCamera>().target);
		Assert.Same(Object("player4_pelvis").transform, Script<BikeCamera>().BikerMan);
		PlayerPrefs.SetInt("CarSelected", 2);
		PlayerPrefs.SetFloat("volume", 0.5f);
		Race(4, 1, 1, 2, 13);
		Assert.Equal(0.15f, AudioListener.volume);
		Assert.Equal(new[] { "player2" }, ShownOf("player"));
		Assert.Equal(new[] { "enemy0", "enemy1" }, ShownOf("enemy"));
		Assert.Empty(ShownOf("fourth_line_a"));
		BikeCamera bikeCamera = Script<BikeCamera>();
		Assert.Same(Object("player2_target").transform, bikeCamera.target);
		Assert.Same(Object("player2_pelvis").transform, bikeCamera.BikerMan);
		BikeControl control = Object("player2").GetComponent<BikeControl>();
		Assert.False(control.activeControl);
		// Opponents are tuned by 1.6 s while count3 shows; control comes between 3.4 s and 3.6 s,
		// together with count_go.
		Engine.Run(1.6f);
		RGSK.Motorbike_Controller opponent = Object("enemy1").GetComponent<RGSK.Motorbike_Controller>();
		Assert.Equal((3500f, 45f), (opponent.engineTorque, opponent.maxSteerAngle));
		Assert.True(Shown("count3"));
		Engine.Run(1.8f);
		Assert.False(control.activeControl);
		Engine.Run(0.2f);
		Assert.True(control.activeControl);
		Assert.True(Shown("count_go"));
	}

	[Fact]
	public void LapCounting_SecondPlaceAfterAnOpponentFinishesFirst()
	{
		Race(2, 2, 2, 2, 5);
		Engine.Run(4f);
		// The first finish, with no checkpoint, is expected to show lap 1; enemy0 then finishes
		// twice, its two laps, so the player's two laps give second place, 200 coins, 3 stars for
		// level 5 and level 6 opened.
		Enter("finish", "player0");
		Engine.Frame();
		Assert.Equal("1", Object("lap_display").GetComponent<TextMesh>().text);
		Enter("finish", "enemy0");
		Enter("finish", "enemy0");
		Lap("player0");
		Engine.Frame();
		Assert.False(mylapcount.player_completed);
		Lap("player0");
		Engine.Run(1f);
		Assert.Equal(new[] { "second_place" }, Array.FindAll(new[] { "first_place", "second_place", "third_place", "fourth_place" }, Shown));
		Assert.Equal("3", Object("lap_display").GetComponent<TextMesh>().text);
		Assert.Equal(200, Pref("score"));
		Assert.Equal(3, Pref("levelstar5"));
		Assert.Equal(2, Pref("level 6"));
		Assert.Equal(1, Logged("went_in"));
		// loose_check reacts to the myplayer rider, not to a Player bike.
		Enter("loose_check", "player0");
		Assert.False(determine.check_for_loose);
		Enter("loose_check", "rider");
		Assert.True(determine.check_for_loose);
	}

	[Fact]
	public void RaceResult_FirstPlaceWithNoOpponentAhead()
	{
		Race(2, 1, 1, 3, 1);
		Lap("player0");
		Engine.Frame();
		Enter("finish", "enemy0");
		Engine.Frame();
		Assert.True(Shown("first_place"));
		Assert.Equal(0, mylapcount.count_enemies);
		Assert.Equal(1, Logged("AdsManager.ShowVictoryAd"));
		Assert.Equal(500, Pref("score"));
		Assert.Equal(4, Pref("levelstar1"));
		Assert.Equal(2, Pref("level 2"));
	}

	[Fact]
	public void RaceResult_IsGivenOnceAndThirdPlaceSavesNothing()
	{
		// Two opponents ahead give third place, which leaves the 100 coins and level 8's records
		// as they were.
		PlayerPrefs.SetInt("score", 100);
		Race(3, 1, 1, 3, 8);
		Enter("finish", "enemy0");
		Enter("finish", "enemy1");
		Lap("player0");
		Engine.Run(1f);
		Assert.True(Shown("third_place"));
		Assert.False(Shown("second_place"));
		Assert.Equal(1, Logged("went_in"));
		Assert.Equal(100, Pref("score"));
		Assert.Equal(0, Pref("levelstar8"));
		Assert.Equal(0, Pref("level 9"));
	}

	[Fact]
	public void PauseAndLeaving_PauseSlowsTimeAndTheButtonsLeaveTheTrack()
	{
		Race(2, 1, 1, 2, 1);
		bike_level1_manager manager = Script<bike_level1_manager>();
		// Pausing silences audio and slows time to 0.001, so 2 s of paused time do not reach
		// count3; 0.6 s after resuming it shows.
		manager.pause();
		Assert.True(Shown("pause_panel"));
		Assert.Equal((0f, 0.001f), (AudioListener.volume, Time.timeScale));
		Engine.Run(2f);
		Assert.False(Shown("count3"));
		manager.pause();
		Assert.False(Shown("pause_panel"));
		Assert.Equal((0.15f, 1f), (AudioListener.volume, Time.timeScale));
		Engine.Run(0.6f);
		Assert.True(Shown("count3"));

		manager.pause();
		// restart and quit reload build index 2 and 1 within 0.04 s with time at full speed again;
		// next_pressed_button opens the level canvas.
		manager.restart();
		Engine.Run(0.04f);
		Assert.Equal(2, Application.loadedLevel);
		Assert.NotSame(manager, Script<bike_level1_manager>());
		Assert.Equal(1f, Time.timeScale);
		Script<bike_level1_manager>().quit();
		Engine.Run(0.04f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Shown("main_canvas"));
		Program.Load(2);
		Script<bike_level1_manager>().next_pressed_button();
		Engine.Run(0.04f);
		Assert.True(Shown("level_canvas"));
		Assert.False(Shown("main_canvas"));
	}

	[Fact]
	public void NitroLock_Holding3SecondsTurnsTheBoostOffFor3Seconds()
	{
		Program.Load(2);
		// Holding Space 3.1 s turns the boost off; it returns between 5.9 s and 6.2 s.
		Engine.KeyDown(KeyCode.Space);
		Engine.Run(3.1f);
		Assert.False(On("boost"));
		Engine.Run(2.8f);
		Assert.False(On("boost"));
		Engine.Run(0.3f);
		Assert.True(On("boost"));
	}

	[Fact]
	public void NitroLock_AnEarlyReleaseCancelsIt()
	{
		Program.Load(2);
		Engine.KeyDown(KeyCode.Space);
		Engine.Run(1f);
		Engine.KeyUp(KeyCode.Space);
		Engine.Run(3f);
		Assert.True(On("boost"));
	}

	[Fact]
	public void Example_PlaysAFirstRunFromTheMenuThroughLevel1AndBack()
	{
		// The console is swapped for commands.txt and a buffer, and restored in finally so a
		// failing Main leaves later tests the real console.
		TextReader input = Console.In;
		TextWriter output = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetIn(new StreamReader("commands.txt"));
		Console.SetOut(printed);
		try
		{
			Program.Main();
		}
		finally
		{
			Console.SetIn(input);
			Console.SetOut(output);
		}
		// Line endings are normalised so the multi-line checks match on any platform.
		string text = printed.ToString().Replace("\r", "");
		Assert.Contains("firssst=1\n", text);
		Assert.Contains("score=500\n", text);
		Assert.Contains("player1 active\n", text);
		Assert.Contains("count3 active\ncount2 inactive\ncount1 inactive\ncount_go inactive\ncount3 active\ncount2 active\ncount1 inactive\ncount_go inactive\ncount3 active\ncount2 active\ncount1 active\ncount_go inactive\ncount3 active\ncount2 active\ncount1 active\ncount_go active\n", text);
		Assert.Contains("AdsManager.ShowVictoryAd\nplayer 1\nfirst_place active\n", text);
		Assert.Contains("level 2=2\nlevelstar1=4\n", text);
		Assert.Contains("score=1500\n", text);
		Assert.Contains("level_canvas active\nlock2 active interactable=True\nlock3 active interactable=False\nstar1_1 active\nstar1_2 active\nstar1_3 active\nstar1_4 active\n", text);
	}
}
