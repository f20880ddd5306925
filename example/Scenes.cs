// The scenes that the scripts load, built in code in place of the engine's scene files: the objects
// that the scripts name in their fields, wired as the scripts read them, with blank placeholder art.
// Build index 1 is the menu and garage; 2, 3 and 4 are the race tracks.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Pairs each build index with a builder; the three tracks share Track and differ only in the
	/// manager script it adds.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterScene(1, Menu);
		Engine.RegisterScene(2, Track<bike_level1_manager>);
		Engine.RegisterScene(3, Track<bike_level2_manager>);
		Engine.RegisterScene(4, Track<bike_level3_manager>);
	}

	/// <summary>
	/// Hangs the object under parent, or at the root when parent is null, before SetActive, so its
	/// place in the hierarchy is settled when its active state is set.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject made = new GameObject(name);
		made.transform.parent = parent == null ? null : parent.transform;
		made.SetActive(active);
		return made;
	}

	/// <summary>
	/// Names run from first: Many("buy", 5, garage, false, 1) gives buy1 to buy5, and Many("lock",
	/// 17, levels, true, 2) gives lock2 to lock18, in array order.
	/// </summary>
	static GameObject[] Many(string name, int count, GameObject parent = null, bool active = true, int first = 0)
	{
		return Enumerable.Range(first, count).Select(i => Make(name + i, parent, active)).ToArray();
	}

	static Button[] Buttons(GameObject[] objects, bool interactable)
	{
		return objects.Select(o => { Button button = o.AddComponent<Button>(); button.interactable = interactable; return button; }).ToArray();
	}

	/// <summary>
	/// A 1 by 1 texture that matters only by its name, which is how the tests tell textures apart.
	/// </summary>
	static Texture2D Blank(string name)
	{
		return new Texture2D(1, 1) { name = name };
	}

	static Texture2D[] Blanks(string name, int count)
	{
		return Enumerable.Range(0, count).Select(i => Blank(name + i)).ToArray();
	}

	/// <summary>
	/// Of the four canvases only main_canvas starts active; the others start off.
	/// </summary>
	static void Menu()
	{
		GameObject main = Make("main_canvas");
		GameObject garage = Make("garage_canvas", null, false);
		GameObject levels = Make("level_canvas", null, false);
		GameObject loadingCanvas = Make("loading_canvas", null, false);

		// Five inactive cars, car0 to car4, each with a body child whose own material, carN_paint,
		// is the one the paint scripts change.
		GameObject[] cars = Many("car", 5, null, false);
		foreach (GameObject car in cars)
		{
			Make(car.name + "_body", car).AddComponent<MeshRenderer>().sharedMaterial = new Material { name = car.name + "_paint" };
		}

		GameObject picker = Make("color_picker", garage);
		ColorPicker colorPicker = picker.AddComponent<ColorPicker>();
		colorPicker.numRows = 4;
		colorPicker.numCols = 4;
		colorPicker.textureSize = 256;
		// 4 rows by 4 columns over 256 pixels makes 64-pixel cells, matching the fill below.
		colorPicker.colorsPalette = new Texture2D(256, 256) { name = "palette" };
		// One colour a 64-pixel cell: cell (i, j) covers x from 64i and y from 64j.
		for (int x = 0; x < 256; x++)
		{
			for (int y = 0; y < 256; y++)
			{
				// With integer division, x = 130 and y = 200 give x / 64 = 2 and y / 64 = 3, so
				// Color(0.75, 1, 0.5), the colour of cell (2, 3).
				colorPicker.colorsPalette.SetPixel(x, y, new Color((x / 64 + 1) / 4f, (y / 64 + 1) / 4f, 0.5f));
			}
		}
		colorPicker.selectedColorImage = Make("selected_color", picker).AddComponent<Image>();

		my_color_manager colorManager = Make("color_manager").AddComponent<my_color_manager>();
		colorManager.car_intl = cars;
		colorManager.textures = Blanks("paint", 9);

		MeshRenderer vehicleRenderer = Make("vehicle").AddComponent<MeshRenderer>();
		vehicleRenderer.sharedMaterial = new Material { name = "vehicle_paint" };
		// The manager sits on the object it paints, and vehicle01 is that object's own renderer.
		VehicleGraphicsManager graphics = vehicleRenderer.gameObject.AddComponent<VehicleGraphicsManager>();
		graphics.vehicle01 = vehicleRenderer;
		graphics.textures = Blanks("decal", 9);
		graphics.btnTextureBlue = Blank("button_blue");
		graphics.btnTextureRed = Blank("button_red");
		graphics.btnTextureGreen = Blank("button_green");
		graphics.btnTextureYellow = Blank("button_yellow");
		graphics.btnTexturePurple = Blank("button_purple");
		graphics.btnTextureTeal = Blank("button_teal");
		graphics.btnTextureGray = Blank("button_gray");
		graphics.btnTextureWhite = Blank("button_white");
		graphics.btnTextureHotPink = Blank("button_hotpink");

		// loading sits on the inactive loading canvas; BG is its child with an Image, and imgs
		// holds the two sprites it can show.
		loading loader = loadingCanvas.AddComponent<loading>();
		loader.BG = Make("loading_background", loadingCanvas);
		loader.BG.AddComponent<Image>();
		loader.imgs = new[] { new Sprite { name = "background0" }, new Sprite { name = "background1" } };

		Make("ads").AddComponent<firstsceneloading>();
		// inster0 is the one interactable button on the main canvas; DisablerV on the same object
		// controls it, and the same array becomes inster_buttons below.
		Button[] insterButtons = Buttons(Many("inster", 1, main), true);
		DisablerV disabler = insterButtons[0].gameObject.AddComponent<DisablerV>();
		disabler.button = insterButtons[0];

		GarageManager manager = Make("garage_manager").AddComponent<GarageManager>();
		manager.Main_canvas = main;
		manager.car_selection_canvas = garage;
		manager.level_canvas = levels;
		manager.loading_canvas = loadingCanvas;
		manager.CARS = cars;
		// Performance panels are numbered from 0 like the cars, buy buttons from 1.
		manager.performance_panels = Many("performance", 5, garage, false);
		manager.buybuttons = Many("buy", 5, garage, false, 1);
		manager.setting_panel = Make("settings", main, false);
		manager.panel_privacy_policy = Make("privacy_policy", main, false);
		manager.rate_us_panel = Make("rate_us", main, false);
		manager.more_games_panel = Make("more_games", main, false);
		manager.quit_canvas = Make("quit_canvas", null, false);
		manager.Panels_coins_not_enough = Make("not_enough_coins", garage, false);
		manager.Panels_coins_not_enough2 = Make("not_enough_coins2", null, false);
		manager.Panels_coins_not_enough3 = Make("not_enough_coins3", null, false);
		manager.Score = Make("score", main).AddComponent<Text>();
		manager.total_stars_text = Make("total_stars", levels).AddComponent<Text>();
		manager.locks = Buttons(Many("lock", 17, levels, true, 2), false);
		// Four stars for each of 18 levels: index i is named star(i / 4 + 1)_(i % 4 + 1), so i = 5
		// gives star2_2 and i = 71 gives star18_4.
		manager.damn_stars = Enumerable.Range(0, 72).Select(i => Make("star" + (i / 4 + 1) + "_" + (i % 4 + 1), levels, false)).ToArray();
		manager.unity_buttons = Buttons(Many("unity", 3, main), true);
		manager.inster_buttons = insterButtons;
	}

	static void Track<T>() where T : MonoBehaviour, new()
	{
		GameObject canvas = Make("race_canvas");
		// Result panels in finishing order; only first_place carries VictoryAd.
		GameObject[] panels = { Make("first_place", canvas, false), Make("second_place", canvas, false), Make("third_place", canvas, false), Make("fourth_place", canvas, false) };
		panels[0].AddComponent<VictoryAd>();

		// Bikes player0 to player4 start inactive and tagged Player; the opponents below are
		// tagged enemy and the separate rider myplayer.
		GameObject[] players = Many("player", 5, null, false);
		foreach (GameObject player in players)
		{
			player.tag = "Player";
			player.AddComponent<BikeControl>();
			player.AddComponent<Collider>();
		}
		GameObject[] enemies = Many("enemy", 3, null, false);
		foreach (GameObject enemy in enemies)
		{
			enemy.tag = "enemy";
			enemy.AddComponent<RGSK.Motorbike_Controller>();
			enemy.AddComponent<Collider>();
		}
		GameObject rider = Make("rider");
		rider.tag = "myplayer";
		rider.AddComponent<Collider>();

		BikeCamera bikeCamera = Make("camera").AddComponent<BikeCamera>();
		Make("finish").AddComponent<mylapcount>();
		Make("checkpoint").AddComponent<checkpoint2>();
		Make("loose_check").AddComponent<determine>();
		GameObject lapDisplay = Make("lap_display");
		lapDisplay.AddComponent<lap_display>().text_lap = lapDisplay.AddComponent<TextMesh>();
		Button boost = Make("boost", canvas).AddComponent<Button>();
		boost.gameObject.AddComponent<disable_button>().nos = boost;

		// The managers of the three tracks share their field names.
		dynamic manager = Make("race_manager").AddComponent<T>();
		manager.panel_position = panels;
		manager.player_bike = players;
		manager.enemy_bike = enemies;
		manager.pause_panel = Make("pause_panel", canvas, false);
		// The field one holds count3 and three holds count1.
		manager.one = Make("count3", canvas, false);
		manager.two = Make("count2", canvas, false);
		manager.three = Make("count1", canvas, false);
		manager.go = Make("count_go", canvas, false);
		manager.fourth_line = Many("fourth_line_a", 3);
		manager.fourth_line2 = Many("fourth_line_b", 3);
		manager.fourth_line3 = Many("fourth_line_c", 3);
		// Only players 1, 2 and 4 get target and pelvis children, so index 0, 1 and 2 of these
		// arrays belong to player1, player2 and player4.
		manager.bikes_1_target = new[] { Make("player1_target", players[1]).transform, Make("player2_target", players[2]).transform, Make("player4_target", players[4]).transform };
		manager.bikes_1_pelvis = new[] { Make("player1_pelvis", players[1]).transform, Make("player2_pelvis", players[2]).transform, Make("player4_pelvis", players[4]).transform };
		manager.shhhcamera = bikeCamera.transform;
	}
}
