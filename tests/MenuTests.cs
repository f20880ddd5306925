/*
 * Drives the menu and garage scene, build index 1, through GarageManager's public methods and the
 * other menu scripts, checking the results by the object names Scenes.Menu gives and by saved
 * PlayerPrefs values. Progress is planted in PlayerPrefs before Menu() builds the scene; calling
 * Menu() again rebuilds it while those values carry over, which is how a later visit is checked.
 * Timed behaviour is checked with one step just before and one just after each expected moment.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	static GarageManager Menu()
	{
		Program.Load(1);
		return Script<GarageManager>();
	}

	[Fact]
	public void MenuStart_GrantsFirstCoinsOnceAndShowsSavedProgress()
	{
		// Seven stars: 4 for level 1 light star1_1 to star1_4 and 3 for level 2 light star2_1 to
		// star2_3. Level 2 opens on its saved 2, but lock7 stays off with the same value because 7
		// stars are under the 20 it needs.
		PlayerPrefs.SetInt("levelstar1", 4);
		PlayerPrefs.SetInt("levelstar2", 3);
		PlayerPrefs.SetInt("level 2", 2);
		PlayerPrefs.SetInt("level 7", 2);
		PlayerPrefs.SetInt("CarSelected", 3);
		PlayerPrefs.SetInt("number_of_laps", 3);
		Menu();
		Assert.Equal(500, Pref("score"));
		Assert.Equal("500", Text("score"));
		Assert.All(new[] { "star1_1", "star1_2", "star1_3", "star1_4", "star2_1", "star2_2", "star2_3" }, star => Assert.True(Object(star).activeSelf));
		Assert.False(Object("star2_4").activeSelf);
		Assert.Equal("7", Text("total_stars"));
		Assert.True(On("lock2"));
		Assert.False(On("lock3"));
		Assert.False(On("lock7"));
		Assert.Equal(0, Pref("number_of_laps"));
		Assert.Equal(new[] { "car3" }, ShownOf("car"));
		Assert.True(Shown("main_canvas"));
		Assert.False(Shown("level_canvas"));
		Assert.Equal(1, Logged("HeyzapAds.Start YOUR_HEYZAP_PUBLISHER_ID"));
		Assert.Equal(1, Logged("Advertisement.Initialize YOUR_UNITY_ADS_GAME_ID"));

		// The saved 20 survives the reload, so the 500 coins are not granted again.
		PlayerPrefs.SetInt("score", 20);
		Menu();
		Assert.Equal(20, Pref("score"));
	}

	[Fact]
	public void StarGates_Level7Needs20StarsAndLevel13Needs42()
	{
		PlayerPrefs.SetInt("level 7", 2);
		PlayerPrefs.SetInt("level 13", 2);
		// Rows are (stars, lock7 on, lock13 on); both levels are marked 2 above, so the thresholds
		// 20 and 42 alone decide.
		foreach (var (stars, seven, thirteen) in new[] { (19, false, false), (20, true, false), (41, true, false), (42, true, true) })
		{
			PlayerPrefs.SetInt("levelstar1", stars);
			Menu();
			Assert.Equal(seven, On("lock7"));
			Assert.Equal(thirteen, On("lock13"));
		}
	}

	[Fact]
	public void GarageBrowsing_ShowsOneCarWithItsPanelAndBuyButton()
	{
		// Marks car2 as bought, so car2 shows no buy button while car1 shows its own, buy1.
		PlayerPrefs.SetInt("carsbought2", 1);
		GarageManager menu = Menu();
		menu.car_selection();
		Assert.True(Shown("garage_canvas"));
		Assert.Equal(new[] { "car0" }, ShownOf("car"));
		menu.next_car();
		Assert.Equal(new[] { "car1" }, ShownOf("car"));
		Assert.Equal(new[] { "performance1" }, ShownOf("performance"));
		Assert.Equal(new[] { "buy1" }, ShownOf("buy"));
		Assert.Equal(1, my_color_manager.go);
		menu.next_car();
		Assert.Equal(new[] { "car2" }, ShownOf("car"));
		Assert.Empty(ShownOf("buy"));
		menu.back_car();
		Assert.Equal(new[] { "car1" }, ShownOf("car"));
		Assert.Equal(new[] { "performance1" }, ShownOf("performance"));
	}

	[Fact]
	public void GarageCount_StaysOnTheFiveCars()
	{
		GarageManager menu = Menu();
		menu.car_selection();
		// Presses past either end stop at car4 and car0; the chosen car4 must come back after a
		// rebuild.
		for (int i = 0; i < 8; i++)
		{
			menu.next_car();
		}
		Assert.Equal(4, menu.COUNT);
		Assert.Equal(new[] { "car4" }, ShownOf("car"));
		for (int i = 0; i < 8; i++)
		{
			menu.back_car();
		}
		Assert.Equal(0, menu.COUNT);
		Assert.Equal(new[] { "car0" }, ShownOf("car"));
		for (int i = 0; i < 5; i++)
		{
			menu.next_car();
		}
		menu.setcar_gameplay();
		Menu();
		Assert.Equal(new[] { "car4" }, ShownOf("car"));
	}

	[Fact]
	public void BuyingACar_TakesThePriceAndSavesIt()
	{
		GarageManager menu = Menu();
		// The score is set after loading; 16000 leaves 1000, so car2 costs 15000. buybutton takes
		// the car index less one: 1 here saves carsbought2, and 0 at car1 below checks
		// carsbought1.
		PlayerPrefs.SetInt("score", 16000);
		menu.car_selection();
		menu.next_car();
		menu.next_car();
		menu.buybutton(1);
		Assert.Equal(1000, Pref("score"));
		Assert.Equal(1, Pref("carsbought2"));
		Assert.Equal("1000", Text("score"));
		Assert.Empty(ShownOf("buy"));
	}

	[Fact]
	public void BuyingWithTooFewCoins_SavesNothingAndTogglesThePanel()
	{
		GarageManager menu = Menu();
		menu.car_selection();
		menu.next_car();
		menu.buybutton(0);
		Assert.Equal(500, Pref("score"));
		Assert.Equal(0, Pref("carsbought1"));
		Assert.True(Shown("not_enough_coins"));
		menu.buybutton(0);
		Assert.False(Shown("not_enough_coins"));
	}

	[Fact]
	public void ChoosingTheRaceCar_SavesItAndGoingBackShowsItAgain()
	{
		GarageManager menu = Menu();
		menu.car_selection();
		menu.next_car();
		menu.setcar_gameplay();
		Assert.Equal(1, Pref("CarSelected"));
		Assert.True(Shown("level_canvas"));
		Assert.False(Shown("garage_canvas"));
		menu.car_selection();
		menu.next_car();
		// Back shows car1 because CarSelected is already 1, but the garage reopens at car0, so
		// choosing at once saves 0.
		menu.back_from_car_selection();
		Assert.Equal(new[] { "car1" }, ShownOf("car"));
		Assert.True(Shown("main_canvas"));
		menu.car_selection();
		menu.setcar_gameplay();
		Assert.Equal(0, Pref("CarSelected"));
	}

	[Fact]
	public void StartingALevel_SavesItsSettingsAndLoadsItsTrack()
	{
		GarageManager menu = Menu();
		menu.play();
		Assert.True(Shown("level_canvas"));
		// Level 10 saves 3 opponents, 4 opponent laps and 2 laps; the pre-level ad comes within
		// 1.1 s with scene 1 still loaded, and by 2.1 s build index 3, the track of
		// bike_level2_manager, is in.
		menu.level_call(10);
		Assert.Equal((3, 4, 2), (Pref("total_enemies"), Pref("laps_enemies"), Pref("number_of_laps")));
		Assert.Equal(10, GarageManager.level);
		Assert.True(Shown("loading_canvas"));
		Engine.Run(0.1f);
		Assert.Contains(Object("loading_background").GetComponent<Image>().sprite.name, new[] { "background0", "background1" });
		Engine.Run(1f);
		Assert.Equal(1, Logged("AdsManager.ShowPreLevelAd"));
		Assert.Equal(1, Application.loadedLevel);
		Engine.Run(1f);
		Assert.Equal(3, Application.loadedLevel);
		Assert.NotNull(Script<bike_level2_manager>());
	}

	[Fact]
	public void MenuPanels_EachTogglesOrSwitchesItsPanel()
	{
		GarageManager menu = Menu();
		foreach (var (press, panel) in new (Action, string)[] { (menu.setting, "settings"), (menu.privacy_policy, "privacy_policy"), (menu.rate_us, "rate_us"), (menu.more_games, "more_games"), (menu.not_enough_coins2, "not_enough_coins2"), (menu.not_enough_coins3, "not_enough_coins3") })
		{
			press();
			Assert.True(Shown(panel));
			press();
			Assert.False(Shown(panel));
		}
		menu.more_games();
		menu.more_yes();
		Assert.Equal(1, Logged("OpenURL https://play.google.com/store/apps/dev?id=1234567890123456789&hl=en"));
		menu.more_no();
		Assert.False(Shown("more_games"));
		menu.play();
		menu.back_from_chapters_to_main();
		Assert.True(Shown("main_canvas"));
		Assert.False(Shown("level_canvas"));
	}

	[Fact]
	public void QuitDialog_ShowsTheFetchedInterstitialOnceAndCloses()
	{
		GarageManager menu = Menu();
		menu.quit_pressed();
		Assert.True(Shown("quit_canvas"));
		Assert.Equal(1, Pref("quit"));
		Assert.Equal(1, Logged("AdsManager.ShowQuitAd"));
		// The interstitial is expected after two frames, shown once, with heyzap back at 0;
		// no_quit then closes the dialog and resets quit to 0.
		Engine.Frame();
		Engine.Frame();
		Assert.Equal(1, Logged("HZInterstitialAd.Show"));
		Assert.Equal(0, Pref("heyzap"));
		menu.no_quit();
		Assert.False(Shown("quit_canvas"));
		Assert.Equal(0, Pref("quit"));
	}

	[Fact]
	public void AdButtons_ShowAdHoldsTheThreeButtonsOff10Seconds()
	{
		GarageManager menu = Menu();
		Assert.Equal(1, Logged("AdsManager.ShowAdmobInterstitial Final Garage"));
		// ShowAd turns off unity0 to unity2, still off at 9.9 s and on again by 10.1 s.
		menu.ShowAd();
		Assert.Equal(1, Logged("Advertisement.Show"));
		Assert.All(new[] { "unity0", "unity1", "unity2" }, button => Assert.False(On(button)));
		Engine.Run(9.9f);
		Assert.False(On("unity0"));
		Engine.Run(0.2f);
		Assert.All(new[] { "unity0", "unity1", "unity2" }, button => Assert.True(On(button)));
	}

	[Fact]
	public void DisablerV_KeepsItsButtonOff15SecondsThenFollowsItsAd()
	{
		// inster0 comes on between 14.5 s and 16 s, then follows admobInterstitialLoaded; adnumber
		// 2 makes it follow unityRewardedVideoLoaded, and adnumber 3 turns it off although that
		// video is still loaded.
		AdsManager.defaultManager.admobInterstitialLoaded = true;
		Menu();
		Engine.Run(14.5f);
		Assert.False(On("inster0"));
		Engine.Run(1.5f);
		Assert.True(On("inster0"));
		AdsManager.defaultManager.admobInterstitialLoaded = false;
		Engine.Run(1f);
		Assert.False(On("inster0"));
		DisablerV disabler = Script<DisablerV>();
		disabler.adnumber = 2;
		AdsManager.defaultManager.unityRewardedVideoLoaded = true;
		Engine.Run(1f);
		Assert.True(On("inster0"));
		disabler.adnumber = 3;
		Engine.Run(1f);
		Assert.False(On("inster0"));
	}

	[Fact]
	public void CarPaintRestore_PaintsTheCarAtGoWithItsSavedColour()
	{
		// ChosenColorfor1 paints car0, so the key is the car index plus one; car1 stays bare
		// though ChosenColorfor2 is saved.
		PlayerPrefs.SetInt("ChosenColorfor1", 3);
		PlayerPrefs.SetInt("ChosenColorfor2", 5);
		Menu();
		Assert.Equal("paint3", Object("car0_body").GetComponent<MeshRenderer>().sharedMaterial.mainTexture.name);
		Assert.Null(Object("car1_body").GetComponent<MeshRenderer>().sharedMaterial.mainTexture);
	}

	/// <summary>
	/// Mirrors the palette fill in Scenes.Menu, compared at byte precision: Cell(0, 2) is (0.25,
	/// 0.75, 0.5), which rounds to (64, 191, 128).
	/// </summary>
	static Color32 Cell(int i, int j)
	{
		return new Color((i + 1) / 4f, (j + 1) / 4f, 0.5f);
	}

	[Fact]
	public void PaletteColourPicker_AppliesThePickedColourToTheShownCar()
	{
		GarageManager menu = Menu();
		menu.car_selection();
		menu.next_car();
		ColorPicker picker = Script<ColorPicker>();
		// Colour 2 is cell (0, 2); on car1 it sets the texture offset to (0, 0.5), leaves car0
		// alone and saves colorcar = 2.
		picker.ChangeColor(2);
		picker.ApplyColorToGameObject();
		Assert.Equal(new Vector2(0f, 0.5f), Object("car1_body").GetComponent<MeshRenderer>().sharedMaterial.mainTextureOffset);
		Assert.Equal(new Vector2(0f, 0f), Object("car0_body").GetComponent<MeshRenderer>().sharedMaterial.mainTextureOffset);
		Assert.Equal(2, Pref("colorcar"));
		Image sprite = Object("loading_background").GetComponent<Image>();
		picker.ApplyColorToSprite(sprite);
		Assert.Equal(Cell(0, 2), (Color32)sprite.color);
		Assert.Equal(Cell(0, 2), (Color32)Object("selected_color").GetComponent<Image>().color);
	}

	[Fact]
	public void PaletteColourPicker_ClampsTheColourAndPalettePage()
	{
		GarageManager menu = Menu();
		menu.car_selection();
		ColorPicker picker = Script<ColorPicker>();
		Image selected = Object("selected_color").GetComponent<Image>();
		// Colour numbers clamp to cells (0, 0) through (3, 3), and the palette page to 0 through
		// 5.
		picker.ChangeColor(-3);
		Assert.Equal(Cell(0, 0), (Color32)selected.color);
		picker.ChangeColor(100);
		Assert.Equal(Cell(3, 3), (Color32)selected.color);
		for (int i = 0; i < 8; i++)
		{
			picker.change_color_pallete_forward();
		}
		Assert.Equal(5, picker.COUNT_COLOR);
		for (int i = 0; i < 8; i++)
		{
			picker.change_color_pallete_back();
		}
		Assert.Equal(0, picker.COUNT_COLOR);
	}

	[Fact]
	public void VehicleColourButtons_ApplySaveAndLogTheClickedColour()
	{
		PlayerPrefs.SetInt("ChosenColor", 5);
		Menu();
		Material paint = Object("vehicle").GetComponent<MeshRenderer>().sharedMaterial;
		Assert.Equal("decal5", paint.mainTexture.name);
		// The vehicle starts on the saved decal5; the click at (100, 50) is expected to hit the
		// red button, which applies decal1, saves 1 and logs it.
		Engine.Click(100f, 50f);
		Engine.Frame();
		Assert.Equal("decal1", paint.mainTexture.name);
		Assert.Equal(1, Pref("ChosenColor"));
		Assert.Equal(1, Logged("ChosenColor = Red"));
	}
}
