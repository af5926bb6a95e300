/*
 * Exercises scene scripts one at a time: the cat's jump, run and idle cycle, bird launches, cannon
 * bursts, fire, the coffin, idle and walk animations, and stage and sky placement for the screen.
 * It also covers the wide-screen marker and push payloads across a reload. Each test builds only
 * the objects its script needs and runs frames or seconds through Host. It then checks positions,
 * states, animations or the native calls recorded in Host.Log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlaySceneTests : PlayTest
{
	/// <summary>
	/// An animation with only its length set, so a test can time when a script moves on from it.
	/// </summary>
	static OTAnimation Anim(float seconds)
	{
		OTAnimation a = Make("anim", typeof(OTAnimation)).GetComponent<OTAnimation>();
		a.duration = seconds;
		return a;
	}

	[Fact]
	public void CatJumpsThenRunsLeftAtHalfScaleThenIdlesAtFullScale()
	{
		GameObject c = Make("cat", typeof(OTAnimatingSprite), typeof(catManager));
		catManager cm = c.GetComponent<catManager>();
		cm.jump = Anim(1);
		cm.runA = Anim(0.5f);
		cm.stay = Anim(1);
		c.transform.localScale = new Vector3(100, 80, 1);
		c.transform.position = new Vector3(200, 0, 0);
		OTAnimatingSprite s = c.GetComponent<OTAnimatingSprite>();
		// The first frame hides the cat until it gets the Jump message.
		Host.Frame();
		Assert.False(s.visible);
		c.SendMessage("Jump");
		Assert.True(s.visible && s.animation == cm.jump);
		// After the 1 s jump the cat runs in a loop, with its x scale halved from 100 to 50.
		Host.Run(1.1f);
		Assert.True(s.animation == cm.runA && s.looping);
		Assert.Equal(50, c.transform.localScale.x);
		// Four more seconds bring it to (-300, -160), idling in a loop at its original scale.
		Host.Run(4);
		Assert.Equal(new Vector2(-300, -160), s.position);
		Assert.True(s.animation == cm.stay && s.looping);
		Assert.Equal(new Vector3(100, 80, 1), c.transform.localScale);
	}

	[Fact]
	public void RaisingBirdsFlyingLaunchesOnlyTheIncrease()
	{
		BirdManager m = Make("birds", typeof(BirdManager)).GetComponent<BirdManager>();
		bird_script[] b = new bird_script[3];
		// Each bird carries the bird tag before the manager's first frame.
		for (int i = 0; i < 3; i++) { b[i] = Make("bird", typeof(bird_script)).GetComponent<bird_script>(); b[i].tag = "bird"; }
		Host.Frame();
		// With two flying, after 1 s the first two are in state 1 and past x 100, and the third is
		// still at the origin.
		m.numBirdsFlying = 2;
		Host.Run(1);
		Assert.Equal(new[] { 1, 1, 0 }, b.Select(x => x.state));
		Assert.True(b[0].transform.position.x > 100 && b[2].transform.position == Vector3.zero);
		// Raising the count to 3 launches only the third bird, within one frame.
		m.numBirdsFlying = 3;
		Host.Frame();
		Assert.Equal(new[] { 1, 1, 1 }, b.Select(x => x.state));
	}

	/// <summary>
	/// Bullets are counted by their ConstantForce component.
	/// </summary>
	static int Bullets() { return Object.FindObjectsOfType(typeof(ConstantForce)).Length; }

	[Theory]
	[InlineData("")]
	[InlineData("tilt")]
	[InlineData("hit")]
	[InlineData("end")]
	public void CannonFiresBurstsUntilItsBaseTiltsOrIsHitOrTheLevelEnds(string stop)
	{
		Manager_CS m = Level();
		GameObject b = Make("base", typeof(assetScript), typeof(OTSprite));
		b.transform.position = new Vector3(100, 50, 0);
		cannonSC c = Make("cannon", typeof(cannonSC)).GetComponent<cannonSC>();
		c.transform.parent = b.transform;
		GameObject bullet = Make("bullet", typeof(OTSprite), typeof(ConstantForce), typeof(AudioSource));
		Host.Register("bullet", bullet);
		c.bullet = bullet.transform;
		// Nothing is fired in the first 2.9 s; by 3.4 s the first burst of three is out.
		Host.Run(2.9f);
		Assert.Equal(0, Bullets());
		Host.Run(0.5f);
		Assert.Equal(3, Bullets());
		OTSprite shot = GameObject.Find("bullet(Clone)").GetComponent<OTSprite>();
		// A shot starts at (145, 20), 45 right of and 30 below the base at (100, 50), and is
		// pushed by a relative force of 300 along y.
		Assert.Equal(new Vector2(145, 20), shot.position);
		Assert.Equal(new Vector3(0, 300, 0), shot.constantForce.relativeForce);
		// Each stop case is set before the next burst: a 30 degree tilt of the base, a hit of
		// force 60, or the level's end.
		if (stop == "tilt") b.transform.rotation = Quaternion.Euler(0, 0, 30);
		if (stop == "hit") b.SendMessage("OnCollisionEnter", new Collision { impactForceSum = new Vector3(60, 0, 0) });
		m.isEnd = stop == "end";
		// At 5.9 s there are still three bullets; by 6.5 s an unstopped cannon has fired a second
		// burst, making six.
		Host.Run(2.5f);
		Assert.Equal(3, Bullets());
		Host.Run(0.6f);
		Assert.Equal(stop == "" ? 6 : 3, Bullets());
	}

	[Theory]
	[InlineData(12)]
	[InlineData(0)]
	public void FireLightsAnUnburntAssetOnceAndCutsRopesOnLayer12(int layer)
	{
		GameObject fire = Make("fire", typeof(setFire));
		GameObject box = Make("box", typeof(assetScript), typeof(Rigidbody), typeof(BoxCollider));
		GameObject top = Make("bridge"), rope = Make("rope", typeof(BoxCollider));
		Make("segment").transform.parent = top.transform;
		rope.transform.parent = top.transform.GetChild(0);
		rope.tag = "rope";
		// Box and rope share the layer under test, and only layer 12 burns.
		box.layer = rope.layer = layer;
		Host.Frame();
		// The box enters the fire twice, yet its torque reads 0.1 after both.
		for (int i = 0; i < 2; i++) { fire.SendMessage("OnTriggerEnter", box.collider); Host.Frame(); }
		// The rope's contact removes the bridge, the rope's grandparent, and Unity's bool test
		// then reports it as destroyed.
		fire.SendMessage("OnTriggerEnter", rope.collider);
		Host.Frame();
		assetScript a = box.GetComponent<assetScript>();
		Assert.Equal(layer == 12, a.didBurn);
		Assert.Equal(layer == 12 ? assetScript.State.Hit : assetScript.State.Normal, a.curState);
		Assert.Equal(layer == 12 ? 0.1f : 0, box.rigidbody.relativeTorque.x);
		Assert.Equal(layer != 12, (bool)top);
	}

	[Theory]
	[InlineData(60f, true)]
	[InlineData(60f, false)]
	[InlineData(40f, true)]
	public void CoffinBreaksOnAHardImpactAndIsBackAfter3Point5Seconds(float force, bool signedIn)
	{
		GameCenterSingleton.Instance.authenticated = signedIn;
		GameObject gg = Make("gg", typeof(AudioSource));
		gg.SetActive(false);
		GameObject c = Make("coffin", typeof(Renderer), typeof(coffin));
		c.GetComponent<coffin>().gg = gg;
		Host.Frame();
		// Only a force above 50 breaks the coffin: 60 breaks it and 40 does not.
		c.SendMessage("OnCollisionEnter", new Collision { impactForceSum = new Vector3(0, force, 0) });
		bool broke = force > 50;
		Assert.Equal(broke, gg.activeSelf && Logged("Audio: play (no clip) on gg volume 0.53"));
		Assert.Equal(broke, !c.renderer.enabled);
		// The achievement is reported only when the player is signed in.
		Assert.Equal(broke && signedIn, Logged("GameCenter.ReportAchievementProgress(coffin, 100)"));
		// A broken coffin is still hidden at 3.4 s and is back by 3.6 s.
		Host.Run(3.4f);
		Assert.Equal(broke, !c.renderer.enabled);
		Host.Run(0.2f);
		Assert.True(c.renderer.enabled);
	}

	[Fact]
	public void IdleAnimationsRestartEveryFourSecondsAreLoggedAndWalkFramesOneToNine()
	{
		OTAnimatingSprite couple = Make("couple", typeof(OTAnimatingSprite), typeof(couplesc)).GetComponent<OTAnimatingSprite>();
		couple.animation = Anim(1);
		couple.looping = false;
		// Stopped and not looping, so ends counts only the plays that couplesc starts.
		couple.Stop();
		int ends = 0;
		couple.onAnimationFinish = o => ends++;
		Make("ins", typeof(alienIns));
		UISprite walk = Make("walker", typeof(UISprite), typeof(AnimateWalk)).GetComponent<UISprite>();
		// Walk frames run from 1 to 9: from 8, the first frame gives 9, then every 0.1 s the frame
		// wraps to 1 and goes on to 2.
		walk.spriteName = "8";
		Host.Frame();
		Assert.Contains("couple", Host.Log);
		Assert.Equal("9", walk.spriteName);
		Host.Run(0.1f);
		Assert.Equal("1", walk.spriteName);
		Host.Run(0.1f);
		Assert.Equal("2", walk.spriteName);
		// At about 3.9 s nothing has finished. By 5 s one play has, so a restart came near 4 s and
		// ran its 1 s length, with random start frames on. Four seconds later a second play has
		// finished.
		Host.Run(3.7f);
		Assert.Equal(0, ends);
		Host.Run(1.1f);
		Assert.True(ends == 1 && couple._startAtRandomFrame);
		Host.Run(4);
		Assert.Equal(2, ends);
	}

	[Fact]
	public void StagesAreLoweredSkyScalesToScreenAndZoomCameraIsOrtho384()
	{
		// On a 1136x640 screen stages are lowered by name: Jordan to -37 and UAE to -35, while any
		// other stage stays at 0.
		Screen.width = 1136;
		Screen.height = 640;
		GameObject jordan = Make("Stage_Jordan"), uae = Make("Stage_UAE"), other = Make("Stage_Other");
		foreach (GameObject g in new[] { jordan, uae, other }) g.AddComponent<LevelStagePositonCorrection>();
		GameObject front = Make("Front", typeof(OTSprite)), sky = Make("Sky", typeof(OTSprite), typeof(Sky_Scale));
		front.transform.localScale = new Vector3(2048, 768, 1);
		sky.transform.parent = uae.transform;
		Camera cam = Make("Main Camera", typeof(Camera)).GetComponent<Camera>();
		cam.gameObject.AddComponent<camFun>();
		Host.Frame();
		Assert.Equal(new[] { -37f, -35f, 0f }, new[] { jordan, uae, other }.Select(g => g.transform.position.y));
		// The sky, a child of Stage_UAE, is placed at (-292, 20); Front keeps its scale but gets a
		// bottom-right pivot.
		Assert.Equal(new Vector2(-292, 20), sky.GetComponent<OTSprite>().position);
		Assert.Equal(new Vector3(2048, 768, 1), front.transform.localScale);
		Assert.Equal(OTObject.Pivot.BottomRight, front.GetComponent<OTSprite>().pivot);
		// The sky's scale follows the view zoom: x is 1832.9 at zoom 0 and 2355.1 at zoom -0.5.
		Assert.Equal(1832.9f, sky.transform.localScale.x, 1);
		OT.view.zoom = -0.5f;
		Host.Frame();
		Assert.Equal(2355.1f, sky.transform.localScale.x, 1);
		Assert.Equal(1167.36f, sky.transform.localScale.y, 2);
		Assert.Equal(384, cam.orthographicSize);
	}

	[Theory]
	[InlineData(1136, 640, RuntimePlatform.Android, 500.5f)]
	[InlineData(1136, 640, RuntimePlatform.IPhonePlayer, 600.5f)]
	[InlineData(1024, 680, RuntimePlatform.Android, 457.5f)]
	[InlineData(1024, 768, RuntimePlatform.Android, 0f)]
	public void WideScreensPlaceTheMarkerByPlatform(int w, int h, RuntimePlatform pf, float x)
	{
		// The marker's x depends on platform and size. On 1136x640, Android gives 500.5 and iPhone
		// 600.5. On 1024x680, Android gives 457.5. A 1024x768 screen leaves the marker at 0.
		Screen.width = w;
		Screen.height = h;
		Application.platform = pf;
		GameObject shibi = Make("shibi");
		Make("scaler", typeof(scaledsc));
		Host.Frame();
		Assert.Equal(x, shibi.transform.position.x);
	}

	[Fact]
	public void APushPayloadReachesTheParseHelperWithTheCurrentActivityOnceAfterTheSceneReloads()
	{
		// Every scene build creates a new receiver.
		Host.BuildScene = (name, index) => Make("push", typeof(RecievePushes));
		Make("push", typeof(RecievePushes));
		Host.Frame();
		Application.LoadLevel(0);
		// 0.06 s lets the load of scene 0 complete.
		Host.Run(0.06f);
		Assert.Equal(new[] { "0" }, Host.LoadedLevels);
		Parse.ParsePush.Deliver("{\"alert\":\"hi\"}");
		// Exactly one native call means that only one receiver handles the payload after the
		// reload.
		Assert.Single(Host.Log, l => l.Contains("Android: com.parse.ParseUnityHelper.handleParsePushNotificationReceived(com.unity3d.player.UnityPlayer.currentActivity, {\"alert\":\"hi\"}) [CallStatic]"));
	}
}
