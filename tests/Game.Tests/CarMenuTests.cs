// The car game's menus (002_part): brand shop, colour picker, routers, spawning the chosen car, previews, slaloms.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Most tests chain scenes by setting Host.BuildScene to add the next scene's script when a level
/// loads, then check PlayerPrefs, LoadedLevels and the spawned cars.
/// </summary>
public class CarMenuTests : EngineTest
{
	/// <summary>
	/// A name's index is the BrandSelected code the shop stores, for example Camaro 2, thunder_bird
	/// 5, aston_martin_ventage 6.
	/// </summary>
	static readonly string[] Cars = { "aston_martin", "BMW_X6", "Camaro", "Ford_Pickup_F250", "mustang_gt500", "thunder_bird", "aston_martin_ventage" };
	/// <summary>
	/// Colour code k, as saved in Car_color, is C[k − 1]; the order follows SelectRed through
	/// Selectyellow.
	/// </summary>
	static readonly Color[] C = { Color.red, Color.green, Color.blue, Color.black, Color.gray, Color.cyan, Color.magenta, Color.white, Color.yellow };
	/// <summary>
	/// A colour no button gives, so any repaint is visible.
	/// </summary>
	static readonly Color Own = new Color(0.1f, 0.2f, 0.3f);

	// A car as Resources holds it: tagged CAR_FOLLOW, with a painted part tagged Car_Color.
	static GameObject Car(string name, bool prefab = true)
	{
		// The painted body is the car's only child, which Paint relies on by reading child 0.
		GameObject car = Make(name), body = Make("body", typeof(Renderer));
		car.tag = "CAR_FOLLOW";
		body.tag = "Car_Color";
		body.renderer.material.color = Own;
		body.transform.parent = car.transform;
		// Registered cars are what the scripts load and clone; an unregistered car is painted
		// where it stands.
		if (prefab) Host.Register(name, car);
		return car;
	}
	static T Add<T>(string name) where T : Component { return Make(name, typeof(T)).GetComponent<T>(); }
	static Transform Node()
	{
		Transform n = Make("node1").transform;
		// Spawns are expected here, at (1, 2, 3), facing +x because of the 90° yaw.
		n.position = new Vector3(1, 2, 3);
		n.rotation = Quaternion.Euler(0, 90, 0);
		return n;
	}
	// A UI button calling its handler, then the frame it happens in.
	static void Click(object script, string handler) { script.GetType().GetMethod(handler).Invoke(script, null); Host.Frame(); }
	static int[] Prefs(params string[] keys) { return keys.Select(k => PlayerPrefs.GetInt(k)).ToArray(); }
	static Color Paint(string car) { return GameObject.Find(car).transform.GetChild(0).renderer.material.color; }

	static Select_Brand Brands(int cash)
	{
		PlayerPrefs.SetInt("CashText", cash);
		// Color_picker starts at 1 so a click that resets it to 0 shows.
		PlayerPrefs.SetInt("Color_picker", 1);
		Make("cash", typeof(Text)).tag = "my_current_cash";
		Select_Brand b = Make("brands", typeof(Select_Brand), typeof(AudioSource)).GetComponent<Select_Brand>();
		// The clip name makes a refused purchase show in the log as "play one shot cant".
		b.Click_sound = new AudioClip { name = "cant" };
		Host.Frame();
		return b;
	}

	// Scene 2: Find_car spawns the chosen preview at node1, then Color_picker collects its parts; bg_sound comes from the menu.
	static Color_picker Picker(int brand)
	{
		PlayerPrefs.SetInt("BrandSelected", brand);
		// Find_car clones the brand's "_select" preview at node1.
		Car(Cars[brand] + "_select");
		Add<Find_car>("finder").node1 = Node();
		// bg_sound is the music object that the track and Back buttons are expected to remove.
		Make("bg_sound", typeof(sound_script));
		Color_picker p = Add<Color_picker>("picker");
		Host.Frame();
		return p;
	}

	[Theory]
	[InlineData("Aston_martin", 0)]
	[InlineData("BMW", 1)]
	[InlineData("ThunderBird", 5)]
	public void Brand_shop_shows_cash_and_free_brand_opens_colour_scene(string brand, int index)
	{
		Select_Brand b = Brands(300);
		Assert.Equal("300 KD", GameObject.Find("cash").GetComponent<Text>().text);
		// A value no button writes, so the check proves the click stored the index.
		PlayerPrefs.SetInt("BrandSelected", 9);
		Click(b, brand);
		Assert.Equal(new[] { index, 0, 300 }, Prefs("BrandSelected", "Color_picker", "CashText"));
		Assert.Equal(new[] { "5" }, Host.LoadedLevels);
	}

	[Theory]
	[InlineData("Camaro", "Camaro_bought", 20000, 2)]
	[InlineData("pickUp", "pickUp_bought", 12000, 3)]
	[InlineData("Mustang", "Mustang_bought", 17000, 4)]
	[InlineData("Aston_martin_ventage", "ventage_bought", 80000, 6)]
	public void Paid_brand_needs_cash_once_then_is_free(string brand, string flag, int price, int index)
	{
		// One short of the price: the click is refused with the sound, nothing is charged or
		// flagged and no level loads.
		Select_Brand b = Brands(price - 1);
		Click(b, brand);
		Assert.True(Logged("play one shot cant"));
		Assert.Equal(new[] { price - 1, 0, 0 }, Prefs("CashText", flag, "BrandSelected"));
		Assert.Empty(Host.LoadedLevels);
		// Exactly the price is enough: cash drops to 0 and the bought flag is set.
		PlayerPrefs.SetInt("CashText", price);
		Click(b, brand);
		Assert.Equal(new[] { 0, 1, index }, Prefs("CashText", flag, "BrandSelected"));
		// A fresh shop with no cash still opens the brand because the bought flag is kept.
		Click(Brands(0), brand);
		Assert.Equal(new[] { 0, 1, index }, Prefs("CashText", flag, "BrandSelected"));
		Assert.Equal(new[] { "5", "5" }, Host.LoadedLevels);
	}

	[Theory]
	[InlineData("highway_track", 4)]
	[InlineData("night_track", 7)]
	[InlineData("mountains_track", 8)]
	[InlineData("towers_track", 3)]
	public void Track_button_stores_track_drops_music_and_splash_opens_it(string button, int track)
	{
		// Each loaded scene gets a Start_game_splash, which on the next frame opens the stored
		// track.
		Host.BuildScene = (n, i) => Make("splash", typeof(Start_game_splash));
		Click(Picker(0), button);
		Assert.Equal(track, PlayerPrefs.GetInt("Start_game"));
		Assert.Null(GameObject.Find("bg_sound"));
		Host.Frame();
		Assert.Equal(new[] { "6", track.ToString() }, Host.LoadedLevels);
	}

	[Fact]
	public void Back_from_colour_scene_goes_through_splash_to_main_menu()
	{
		// The splash opens "1" only for a non-zero Color_picker, as the routing test shows, so the
		// expected "1" means Back leaves it non-zero.
		Host.BuildScene = (n, i) => Make("splash", typeof(color_picker_splash));
		Click(Picker(0), "Back_to_main_menu");
		Assert.Null(GameObject.Find("bg_sound"));
		Host.Frame();
		Assert.Equal(new[] { "5", "1" }, Host.LoadedLevels);
	}

	// Each colour: the picker paints the preview and saves the code; the track's Instance and coloring read it back.
	[Theory]
	[InlineData("SelectRed", 1)]
	[InlineData("SelectGreen", 2)]
	[InlineData("SelectBlue", 3)]
	[InlineData("SelectBlack", 4)]
	[InlineData("Selectgray", 5)]
	[InlineData("Selectcyan", 6)]
	[InlineData("Selectmagenta", 7)]
	[InlineData("Selectwhite", 8)]
	[InlineData("Selectyellow", 9)]
	public void Picked_colour_paints_preview_then_the_car_on_track(string button, int code)
	{
		Color_picker p = Picker(3);
		Click(p, button);
		Assert.Equal(C[code - 1], Paint("Ford_Pickup_F250_select(Clone)"));
		Assert.Equal(code, PlayerPrefs.GetInt("Car_color"));
		// Storing a track ends the colour scene; the track's car is then set up by hand from a
		// registered prefab and an Instance spawner.
		Click(p, "highway_track");
		Car("Ford_Pickup_F250");
		Add<Instance>("spawner").node1 = Node();
		Host.Frame();
		Assert.Equal(C[code - 1], Paint("Ford_Pickup_F250(Clone)"));
		GameObject.FindWithTag("Car_Color").renderer.material.color = Own;
		Add<coloring>("colorer");
		Host.Frame();
		Assert.Equal(C[code - 1], Paint("Ford_Pickup_F250(Clone)"));
	}

	[Fact]
	public void Chosen_car_spawns_at_node1_in_own_colour_until_one_is_picked()
	{
		// 6 is aston_martin_ventage; with no Car_color saved, the spawned car keeps its own
		// colour.
		PlayerPrefs.SetInt("BrandSelected", 6);
		Car("aston_martin_ventage");
		Add<Instance>("spawner").node1 = Node();
		Host.Frame();
		Transform car = GameObject.Find("aston_martin_ventage(Clone)").transform;
		Assert.Equal(new Vector3(1, 2, 3), car.position);
		Assert.Equal(new Vector3(1, 0, 0), car.forward);
		Assert.Equal(Own, Paint(car.name));
	}

	[Fact]
	public void Colour_scene_shows_the_chosen_preview_at_node1()
	{
		Picker(6);
		Assert.Equal(new Vector3(1, 2, 3), GameObject.Find("aston_martin_ventage_select(Clone)").transform.position);
	}

	[Fact]
	public void Coloring_paints_black_when_no_colour_was_picked()
	{
		// Not registered: coloring paints this scene car, and with no Car_color saved it uses
		// black.
		Car("car", false);
		Add<coloring>("colorer");
		Host.Frame();
		Assert.Equal(Color.black, Paint("car"));
	}

	[Theory]
	[InlineData(typeof(Start_game_splash), "Start_game", 0, "2")]
	[InlineData(typeof(Start_game_splash), "Start_game", 1, "1")]
	[InlineData(typeof(Start_game_splash), "Start_game", 8, "8")]
	[InlineData(typeof(color_picker_splash), "Color_picker", 0, "2")]
	[InlineData(typeof(color_picker_splash), "Color_picker", 1, "1")]
	public void Splash_routes_by_stored_value(Type splash, string key, int value, string level)
	{
		// For 0 the key is left unset, so the row also checks PlayerPrefs' default.
		if (value != 0) PlayerPrefs.SetInt(key, value);
		Make("splash", splash);
		Host.Frame();
		Assert.Equal(new[] { level }, Host.LoadedLevels);
	}

	[Fact]
	public void Transition_waits_a_second_keeping_music_and_buttons_load_their_levels()
	{
		Make("bg_sound", typeof(sound_script));
		Add<transition_script>("t");
		// 0.98 s is just short of the one-second wait; 0.04 s more crosses it.
		Host.Run(0.98f);
		Assert.Empty(Host.LoadedLevels);
		Host.Run(0.04f);
		Assert.NotNull(GameObject.Find("bg_sound"));
		// The level load removes the transition object but keeps bg_sound.
		Assert.Null(GameObject.Find("t"));
		Click(Add<start_game>("b"), "startGame1");
		Click(Add<start_game>("b"), "startGame2");
		Click(Add<Select_car>("s"), "StartGame");
		Assert.Equal(new[] { "1", "2", "3", "1" }, Host.LoadedLevels);
	}

	[Fact]
	public void Chosen_car_spawns_once_in_the_next_scene()
	{
		Host.BuildScene = (n, i) => Add<add_car>("spawner").node1 = Node();
		Car("ford_thunderbird");
		// A leftover selection that Select_car clears in its first frame.
		PlayerPrefs.SetInt("User_Selection", 2);
		Select_car s = Add<Select_car>("menu");
		Host.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("User_Selection"));
		Click(s, "addFord");
		Click(s, "StartGame");
		Host.Frame();
		Assert.Equal(new Vector3(1, 2, 3), GameObject.Find("ford_thunderbird(Clone)").transform.position);
		// Spawning clears the selection again, so a later scene spawns nothing.
		Assert.Equal(0, PlayerPrefs.GetInt("User_Selection"));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void Aston_spawns_unless_one_is_already_there(bool there)
	{
		Car("aston_martin");
		// An untagged object with the clone's name: it blocks the spawn, and without the tag it is
		// not counted below.
		if (there) Make("aston_martin(Clone)");
		Select_car s = Add<Select_car>("menu");
		Host.Frame();
		Click(s, "addAston");
		Add<add_car>("spawner").node1 = Node();
		Host.Frame();
		Assert.Equal(there ? 0 : 1, GameObject.FindGameObjectsWithTag("CAR_FOLLOW").Length);
		// addAston stores 2; a spawn resets it to 0, while a blocked spawn leaves it.
		Assert.Equal(there ? 2 : 0, PlayerPrefs.GetInt("User_Selection"));
	}

	[Theory]
	[InlineData(typeof(Select_car_logo))]
	[InlineData(typeof(Select_car_menu))]
	public void Preview_steps_through_six_cars_and_stops_at_both_ends(Type menu)
	{
		foreach (string c in Cars) Car(c + "_select");
		UnityEngine.Object.Instantiate(Resources.Load("aston_martin_select"));
		Component m = Make("menu", menu).GetComponent(menu);
		menu.GetField("node1").SetValue(m, Node());
		Host.Frame();
		// Five steps reach thunder_bird at index 5 and the sixth click is expected to change
		// nothing; only one preview stays tagged CAR_FOLLOW.
		for (int i = 0; i < 6; i++) Click(m, "NextClicked");
		Assert.Equal("thunder_bird_select(Clone)", GameObject.FindGameObjectsWithTag("CAR_FOLLOW").Single().name);
		Assert.Equal(5, PlayerPrefs.GetInt("Car_number"));
		for (int i = 0; i < 6; i++) Click(m, "PrevClicked");
		Assert.Equal("aston_martin_select(Clone)", GameObject.FindGameObjectsWithTag("CAR_FOLLOW").Single().name);
		Assert.Equal(0, PlayerPrefs.GetInt("Car_number"));
	}

	[Fact]
	public void Slaloms_spawn_on_track_once_enabled_until_pause_exit()
	{
		Host.Register("Slaloms", Make("Slaloms"));
		Click(Add<Enable_slaloms>("btn"), "Enable_Slaloms");
		Add<generate_slaloms>("gen").node1 = Node();
		Host.Frame();
		Assert.Equal(new Vector3(1, 2, 3), GameObject.Find("Slaloms(Clone)").transform.position);
		// OnExit resets Slaloms to 0 and loads level 6, which removes the first clone; the new
		// generator then spawns none.
		Click(Add<pause_screen>("pause"), "OnExit");
		Add<generate_slaloms>("gen").node1 = Node();
		Host.Frame();
		Assert.Null(GameObject.Find("Slaloms(Clone)"));
	}

	[Fact]
	public void Menu_camera_eases_to_its_mount_and_mutes()
	{
		Menu_cameras_script cam = Make("cam", typeof(Menu_cameras_script), typeof(AudioSource)).GetComponent<Menu_cameras_script>();
		cam.currentMount = Make("start").transform;
		Host.Frame();
		Transform mount = Node();
		cam.SetMount(mount);
		Host.Frame();
		// After one frame the camera is a tenth of the way from the origin to the mount at (1, 2,
		// 3).
		Assert.Equal(new Vector3(0.1f, 0.2f, 0.3f), cam.transform.position);
		Host.Run(3);
		Assert.Equal(mount.position, cam.transform.position);
		Assert.Equal(mount.forward, cam.transform.forward);
		Click(cam, "Sound_Off");
		Assert.Equal(0, cam.GetComponent<AudioSource>().volume);
	}
}
