// The car game on track (002_part): wheels, drift cash, speedometer, touch buttons, pause, getting in, login, small behaviours.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test builds a small scene with Make, runs it through Host frames and reads the results from
/// transforms, PlayerPrefs, clone counts and the Host log.
/// </summary>
public class CarDriveTests : EngineTest
{
	static T Add<T>(string name) where T : Component { return Make(name, typeof(T)).GetComponent<T>(); }
	/// <summary>
	/// Invokes a public parameterless handler by name through reflection, as a UI event would, then
	/// runs one frame; a misspelt name makes GetMethod return null and the call throw.
	/// </summary>
	static void Click(object script, string handler) { script.GetType().GetMethod(handler).Invoke(script, null); Host.Frame(); }
	static int Count(string name) { return GameObject.FindObjectsOfType(typeof(Transform)).Count(t => t.name == name); }
	/// <summary>
	/// Compares by the absolute dot product, so q and −q, which are the same rotation, both pass
	/// and small float error is tolerated.
	/// </summary>
	static void Same(Quaternion a, Quaternion b) { Assert.True(Math.Abs(Quaternion.Dot(a, b)) > 0.99999f, a + " vs " + b); }
	/// <summary>
	/// Registers the object with Host under its name; the scripts spawn copies of such objects,
	/// which Count then tallies as "name(Clone)".
	/// </summary>
	static GameObject Asset(string name) { GameObject g = Make(name); Host.Register(name, g); return g; }
	// Ground: a box whose top is at y 0.
	static void Ground() { Make("ground", typeof(BoxCollider)).transform.position = new Vector3(0, -0.5f, 0); GameObject.Find("ground").GetComponent<BoxCollider>().size = new Vector3(100, 1, 100); }

	// A car as the track holds it: four wheel colliders and meshes, skid smoke, and the cash label tagged CashText.
	static WheelCollider[] Car(out WheelAlignment2 a)
	{
		Ground();
		Make("cash", typeof(Text)).tag = "CashText";
		GameObject car = Make("car", typeof(WheelAlignment2));
		a = car.GetComponent<WheelAlignment2>();
		a.SkidSmoke = Asset("smoke");
		// This order fixes each wheel's index in the returned array and the names of the fields
		// set below.
		string[] n = { "FL", "FR", "RL", "RR" };
		WheelCollider[] w = new WheelCollider[4];
		for (int i = 0; i < 4; i++)
		{
			w[i] = Make("W" + n[i], typeof(WheelCollider)).GetComponent<WheelCollider>();
			w[i].transform.parent = car.transform;
			// Even indices sit left (x −1), the first two in front (z 1.5): index 3, RR, lands at
			// (1, 0.5, −1.5), half a unit above the ground top.
			w[i].transform.localPosition = new Vector3(i % 2 == 0 ? -1 : 1, 0.5f, i < 2 ? 1.5f : -1.5f);
			Transform mesh = Make("M" + n[i]).transform;
			mesh.parent = car.transform;
			// Fields are found by name, so renaming Wheel_XX or Mesh_XX makes GetField return null
			// and SetValue throw.
			typeof(WheelAlignment2).GetField("Wheel_" + n[i]).SetValue(a, w[i]);
			typeof(WheelAlignment2).GetField("Mesh_" + n[i]).SetValue(a, mesh);
		}
		return w;
	}

	[Fact]
	public void Wheels_sit_on_ground_steer_spin_and_front_left_drift_pays()
	{
		// The frames below are expected to raise CashText from 100 to 110 and bring
		// CurrentCashText from 50 to 10.
		PlayerPrefs.SetInt("CashText", 100);
		PlayerPrefs.SetInt("CurrentCashText", 50);
		WheelCollider[] w = Car(out WheelAlignment2 a);
		w[0].steerAngle = 30;
		w[0].rpm = 100;
		// Only front-left touches ground, at a point half a unit below its collider centre, with
		// sideways slip 6, over the smoke threshold of 5.
		w[0].groundHit = new WheelHit { point = new Vector3(-1, 0, 1.5f), sidewaysSlip = 6 };
		Host.Frame();
		Host.Frame();
		// The grounded mesh is expected back at the collider centre, not at the hit point.
		Assert.Equal(new Vector3(-1, 0.5f, 1.5f), a.Mesh_FL.position);
		// Yaw equals steerAngle 30; the pitch of 12 is the spin that rpm 100 builds up over the
		// two frames.
		Same(Quaternion.Euler(12, 30, 0), a.Mesh_FL.rotation);
		Assert.Equal(new[] { 110, 10 }, new[] { PlayerPrefs.GetInt("CashText"), PlayerPrefs.GetInt("CurrentCashText") });
		Assert.Equal("10 ", GameObject.Find("cash").GetComponent<Text>().text);
		Assert.Equal(2, Count("smoke(Clone)"));
		// RR never had a ground hit, so its mesh is expected 0.3 below its collider centre: 5 +
		// 0.5 − 0.3 = 5.2.
		a.transform.position = new Vector3(0, 5, 0);
		Host.Frame();
		Assert.Equal(new Vector3(1, 5.2f, -1.5f), a.Mesh_RR.position);
	}

	[Theory]
	[InlineData(0, 5f, 1f, 0)]
	[InlineData(0, -6f, 0.5f, 1)]
	[InlineData(1, 6f, 1f, 1)]
	[InlineData(2, 6f, 1f, 1)]
	[InlineData(3, 6f, 1f, 1)]
	public void Slip_over_5_smokes_and_only_front_left_at_normal_speed_pays(int wheel, float slip, float timeScale, int smokes)
	{
		WheelCollider[] w = Car(out WheelAlignment2 a);
		// Rows: slip exactly 5 gives no smoke, −6 smokes by magnitude, other wheels smoke without
		// paying, and time scale 0.5 stops even front-left from paying; CashText is never set, so
		// it stays at 0.
		w[wheel].groundHit = new WheelHit { sidewaysSlip = slip };
		Time.timeScale = timeScale;
		Host.Frame();
		Assert.Equal(smokes, Count("smoke(Clone)"));
		Assert.Equal(0, PlayerPrefs.GetInt("CashText"));
	}

	[Fact]
	public void Single_wheel_follows_its_collider_and_smokes_over_10()
	{
		Ground();
		WheelCollider c = Add<WheelCollider>("col");
		c.transform.position = new Vector3(0, 0.5f, 0);
		c.steerAngle = -20;
		// Slip of exactly 10 is not over this wheel's threshold, so no slip clone is expected in
		// the first frame.
		c.groundHit = new WheelHit { sidewaysSlip = 10 };
		WheelAlignment m = Add<WheelAlignment>("mesh");
		m.CorrespondingCollider = c;
		m.SlipPrefab = Asset("slip");
		Host.Frame();
		Assert.Equal(new Vector3(0, 0.5f, 0), m.transform.position);
		Same(Quaternion.Euler(0, -20, 0), m.transform.rotation);
		Assert.Equal(0, Count("slip(Clone)"));
		// Off the ground the mesh hangs 0.3 below the collider, at 4.7, and slip −11 counts by
		// magnitude, giving one clone.
		c.transform.position = new Vector3(0, 5, 0);
		c.groundHit = new WheelHit { sidewaysSlip = -11 };
		Host.Frame();
		Assert.Equal(new Vector3(0, 4.7f, 0), m.transform.position);
		Assert.Equal(1, Count("slip(Clone)"));
	}

	[Fact]
	public void Speedometer_shows_car_speed_times_max_velocity()
	{
		GameObject car = Make("car", typeof(Rigidbody));
		car.tag = "CAR_FOLLOW";
		car.rigidbody.velocity = new Vector3(0, 0, 4.57f);
		Make("mph", typeof(Text), typeof(Mph_val));
		Host.Frame();
		Assert.Equal("45", GameObject.Find("mph").GetComponent<Text>().text);
	}

	[Fact]
	public void Touch_buttons_steer_drive_and_brake_the_car_while_held()
	{
		WheelCollider[] w = Car(out WheelAlignment2 a);
		a.gameObject.AddComponent<Rigidbody>();
		a.gameObject.AddComponent<CarControl>();
		TouchInput t = Add<TouchInput>("touch");
		Click(t, "OnLeftDown");
		Same(Quaternion.Euler(0, -30, 0), a.Mesh_FL.rotation);
		Same(Quaternion.Euler(0, -30, 0), a.Mesh_FR.rotation);
		Click(t, "OnLeftUp");
		Same(Quaternion.identity, a.Mesh_FL.rotation);
		Click(t, "OnRightDown");
		Same(Quaternion.Euler(0, 30, 0), a.Mesh_FR.rotation);
		Same(Quaternion.identity, a.Mesh_RR.rotation);
		Click(t, "OnRightUp");
		Same(Quaternion.identity, a.Mesh_FR.rotation);
		// Each wheel (FL FR RL RR): m driven, b braked, - free.
		Func<string> wheels = () => string.Concat(w.Select(x => x.motorTorque > 0 ? "m" : x.brakeTorque > 0 ? "b" : "-"));
		// Each triple is press handler, release handler and the pattern while held: gas drives the
		// rear pair, brake holds all four, handbrake the rear pair; release is expected to free
		// every wheel.
		foreach (string[] b in new[] { new[] { "OnPointerDown", "OnPointerUp", "--mm" }, new[] { "OnBreakDown", "OnBreakUp", "bbbb" }, new[] { "OnHandbreakeHolded", "OnHandbreakeReleased", "--bb" } })
		{
			Click(t, b[0]);
			Assert.Equal(b[2], wheels());
			Click(t, b[1]);
			Assert.Equal("----", wheels());
		}
	}

	[Theory]
	[InlineData(typeof(Car_GAZ), "OnPointerDown", "OnPointerUp", "TouchGaz", true)]
	[InlineData(typeof(Car_BREAK), "OnBreakDown", "OnBreakUp", "TouchBreak", true)]
	[InlineData(typeof(Car_LEFT_DIR), "OnLeftDown", "OnLeftUp", "Left_Direction", -1f)]
	[InlineData(typeof(Car_RIGHT_DIR), "OnRightDown", "OnRightUp", "Right_Direction", 1f)]
	[InlineData(typeof(Car_HANDBREAKE), "OnHandbreakeHolded", "OnHandbreakeReleased", "HandBreake", true)]
	public void Touch_button_flags_while_held(Type button, string down, string up, string flag, object held)
	{
		Component b = Make("button", button).GetComponent(button);
		Click(b, down);
		Assert.Equal(held, button.GetField(flag).GetValue(b));
		Click(b, up);
		// The cast gives the conditional a common type, object, so the expected box holds false or
		// a float 0 like the field; a boxed int 0 would not equal a boxed float.
		Assert.Equal(held is bool ? (object)false : 0f, button.GetField(flag).GetValue(b));
	}

	[Fact]
	public void Escape_pauses_resume_hides_exit_resets_and_leaves()
	{
		Canvas menu = Add<Canvas>("pause");
		menu.enabled = false;
		Add<TouchInput>("touch").Pause_menu = menu;
		pause_screen p = Add<pause_screen>("screen");
		p.Pause_menu = menu;
		Host.Frame();
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.True(menu.enabled);
		Click(p, "OnResume");
		Assert.False(menu.enabled);
		Click(Add<exit_menu>("quit"), "Exit");
		Assert.True(Host.QuitRequested);
		// Values of 5 and time scale 0.5 make each reset by OnExit visible: Start_game to 1, the
		// other two keys to 0, time scale to 1.
		foreach (string k in new[] { "Start_game", "Slaloms", "Car_color" }) PlayerPrefs.SetInt(k, 5);
		Time.timeScale = 0.5f;
		Click(p, "OnExit");
		Assert.Equal(new[] { 1, 0, 0 }, new[] { "Start_game", "Slaloms", "Car_color" }.Select(k => PlayerPrefs.GetInt(k)));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(new[] { "6" }, Host.LoadedLevels);
	}

	[Fact]
	public void Action_gets_in_and_e_after_the_wait_gets_out()
	{
		VehicleCamera cam = Make("cam", typeof(VehicleCamera)).GetComponent<VehicleCamera>();
		Transform target = Make("target").transform, exit = Make("exit").transform, player = Make("player").transform;
		player.tag = "Player";
		exit.position = new Vector3(3, 0, 1);
		EnterExit door = Add<EnterExit>("car");
		door.vehicleCam = cam.gameObject;
		door.vehicleCameraTarget = target;
		door.GetOutPosition = exit;
		Host.Frame();
		door.StartCoroutine(door.Action());
		Host.Frame();
		Assert.Equal(target, cam.target);
		// Pressing e right after getting in is ignored: the camera keeps the car's target.
		Host.PressKey("e");
		Host.Frame();
		Assert.Equal(target, cam.target);
		// After a second the wait has passed; Action starts again and the player stays put until e
		// is pressed in the next frame.
		Host.Run(1);
		door.StartCoroutine(door.Action());
		Assert.Equal(Vector3.zero, player.position);
		Host.PressKey("e");
		Host.Frame();
		Assert.Equal(exit.position, player.position);
		Assert.Equal(player, cam.target);
		// Getting back in takes effect within StartCoroutine, before any frame runs.
		door.StartCoroutine(door.Action());
		Assert.Equal(target, cam.target);
	}

	[Theory]
	[InlineData(200, "welcome")]
	[InlineData(500, "Error downloading: 500 Internal Server Error")]
	public void Login_posts_to_the_server_and_logs_reply_or_error(int status, string logged)
	{
		// Binding to port 0 lets the system pick a free port; the listener is stopped so
		// HttpListener can take it.
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		using HttpListener server = new HttpListener();
		server.Prefixes.Add("http://127.0.0.1:" + port + "/");
		server.Start();
		string form = null;
		// Serves one request on a worker thread: GetContext blocks until it arrives, then the form
		// body is kept and the reply gets the row's status and body "welcome".
		Task.Run(() =>
		{
			HttpListenerContext c = server.GetContext();
			form = new StreamReader(c.Request.InputStream).ReadToEnd();
			c.Response.StatusCode = status;
			c.Response.OutputStream.Write(Encoding.UTF8.GetBytes("welcome"));
			c.Response.Close();
		});
		Add<servvv>("login").highscore_url = "http://127.0.0.1:" + port + "/users/login";
		// The reply arrives on another thread, so frames run with 10 ms pauses, up to 500 times,
		// until the expected log line shows.
		for (int i = 0; i < 500 && !Logged(logged); i++) { Host.Frame(); Thread.Sleep(10); }
		Assert.True(Logged(logged));
		// The form is URL-encoded, so the space in "Player 1" is sent as "+".
		Assert.Equal("userEmail=MyGameName&password=Player+1", form);
	}

	[Theory]
	[InlineData(600, "hills", 160f)]
	[InlineData(600, "Sky", -40f)]
	[InlineData(768, "hills", -40f)]
	public void Parallax_layer_follows_the_camera(int height, string layer, float x)
	{
		// Only height 600 with the hills layer gives 160; height 768 or the Sky layer give −40, so
		// both screen height and layer name matter.
		Screen.height = height;
		Host.StartScene("NELevel_2_3", 3);
		GameObject cam = Make("cam", typeof(Camera));
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(100, 0, 0);
		parallax_test p = Add<parallax_test>(layer);
		p.speedX = 0.5f;
		p.originX = 10;
		Host.Frame();
		Assert.Equal(x, p.transform.position.x, 3);
	}

	[Fact]
	public void Follower_takes_target_position_and_facing()
	{
		Transform t = Make("t").transform;
		t.position = new Vector3(1, 2, 3);
		t.rotation = Quaternion.Euler(0, 90, 0);
		FollowTransform f = Add<FollowTransform>("f");
		f.targetTransform = t;
		f.faceForward = true;
		Host.Frame();
		Assert.Equal(t.position, f.transform.position);
		Assert.Equal(new Vector3(1, 0, 0), f.transform.forward);
	}

	[Fact]
	public void Spinners_turn_per_second_per_frame_and_in_world_space()
	{
		ObjectSpin s = Add<ObjectSpin>("spin");
		s.transform.rotation = Quaternion.Euler(45, 0, 0);
		s.DegreesY = 90;
		wheel_rotate w = Add<wheel_rotate>("wheel");
		w.transform.rotation = Quaternion.Euler(0, 90, 0);
		// z is a step per frame applied in world space, matching the left-multiplied check; 50°
		// after one second means Host.Run(1) stepped 50 frames.
		w.z = 1;
		pointer_movement p = Add<pointer_movement>("pointer");
		p.y = 0.2f;
		Host.Run(1);
		Same(Quaternion.Euler(0, 90, 0), s.transform.rotation);
		Same(Quaternion.Euler(0, 0, 50) * Quaternion.Euler(0, 90, 0), w.transform.rotation);
		Same(Quaternion.Euler(0, 10, 0), p.transform.rotation);
		// the pointer stops once it has turned 20 degrees
		Host.Run(2);
		// Without the stop the pointer would reach 30°; the range allows the last 0.2° step taken
		// past 20.
		Assert.InRange(p.transform.eulerAngles.y, 20, 20.3f);
	}

	[Fact]
	public void Camera_fit_start_value()
	{
		Cam_fit c = Add<Cam_fit>("cam");
		c.transform.position = new Vector3(5, 6, 7);
		Host.Frame();
		Assert.Equal(new Vector3(5, 6, -1010), c.transform.position);
	}

	[Fact]
	public void Buttons_click_sound_body_colour_lookup_and_print()
	{
		enable_me e = Make("btn", typeof(AudioSource), typeof(enable_me)).GetComponent<enable_me>();
		e.click_sound = new AudioClip { name = "click" };
		Click(e, "Click_Sound");
		Assert.True(Logged("play one shot click on btn"));
		GameObject body = Make("body");
		body.tag = "bodycolor";
		// sc2 is expected to find its car by the bodycolor tag when Main is clicked.
		sc2 s = Add<sc2>("sc2");
		Click(s, "Main");
		Assert.Equal(body, s.car);
		Click(Add<print_screen>("shot"), "Onclicked");
		Assert.Contains("Clicked", Host.Log);
	}
}
