/*
 * Tests that drive the game's widgets through a simulated host: each test builds a scene from bare
 * GameObjects, calls Host.Step after building it and before sending input, then feeds touches,
 * mouse presses or play time and checks scales, sprites, active flags, GUI rectangles recorded by
 * the host and reported side effects. The static helpers build cameras and child widgets, look up
 * recorded GUI draws and click their centres.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

// The HUD camera is orthographic at z -10: 48 pixels a unit, the origin at the screen centre.
public class WidgetTests : HostTest
{
	/// <summary>
	/// RateUsDialog is created with new rather than added as a component, so this owner forwards
	/// its own OnGUI calls to it; creating it in Awake lets the test read dialog right after
	/// AddComponent.
	/// </summary>
	public class RateOwner : MonoBehaviour
	{
		public RateUsDialog dialog;
		void Awake() { dialog = new RateUsDialog(); }
		void OnGUI() { dialog.OnGUI(); }
	}

	/// <summary>
	/// Placed at z -10 to match the HUD camera described above; the tag picks the role, HUDCamera
	/// for dialog buttons and MainCamera for sprite buttons and the scroller.
	/// </summary>
	static Camera Cam(string tag)
	{
		var cam = Put("Camera " + tag, 0, 0, -10);
		cam.tag = tag;
		var c = cam.AddComponent<Camera>();
		c.orthographic = true;
		return c;
	}

	static T Child<T>(GameObject parent, string name) where T : Component
	{
		var go = Make(name, parent.transform);
		// DialogButton children get a SpriteRenderer before the button, as the button in the first
		// test has one.
		if (typeof(T) == typeof(DialogButton)) go.AddComponent<SpriteRenderer>();
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Returns the first recorded draw with this kind and text; First throws when nothing matched,
	/// which fails the test.
	/// </summary>
	static Rect Drawn(string kind, string text) { return Host.Gui.First(i => i.kind == kind && i.text == text).rect; }

	static void Click(Rect r)
	{
		// Recorded GUI rects count y from the top and mouse positions from the bottom, so y is
		// flipped: the 400x250 rect at (200,115) on a 480-high screen has its centre at (400,
		// 240).
		var at = new Vector2(r.x + r.width / 2, Screen.height - r.y - r.height / 2);
		// Press and release each get their own frame.
		foreach (var down in new[] { true, false })
		{
			Host.Mouse(0, down, at);
			Host.Step();
		}
	}

	[Fact]
	public void DialogButtonShrinksAndSwapsWhileTouchedAndClicksOnRelease()
	{
		Cam("HUDCamera");
		Sprite up = Host.Sprite("up"), down = Host.Sprite("down");
		var go = Put("PlayButton", 0, 0, 0, 1);
		go.AddComponent<SpriteRenderer>().sprite = up;
		var b = go.AddComponent<DialogButton>();
		b.hasTexture = true;
		b.texture1 = up;
		b.texture2 = down;
		int begun = 0, clicked = 0;
		b.TouchBegin_Click_Event += g => begun++;
		b.TouchDown_Click_Event += g => clicked++;
		Host.Step();
		// Screen centre, which is the world origin where the button sits.
		Host.Touch(Finger(TouchPhase.Began, 400, 240));
		Host.Step();
		Assert.Equal(1, begun);
		Assert.Same(down, b.GetComponent<SpriteRenderer>().sprite);
		Host.Run(0.5f);
		Near(new Vector3(0.5f, 0.5f, 1), b.transform.localScale, 0.01f);
		// Five pixels off but still on the button, so releasing here counts as a click.
		Host.Touch(Finger(TouchPhase.Ended, 405, 245));
		Host.Step();
		Assert.Equal(1, clicked);
		Assert.Same(up, b.GetComponent<SpriteRenderer>().sprite);
		Host.Run(0.5f);
		Near(Vector3.one, b.transform.localScale, 0.01f);
	}

	[Fact]
	public void SpriteButtonGrowsUnderTheMouseAndClicksOnRelease()
	{
		Cam("MainCamera");
		var go = Put("Sprite", 3, 0, 0);
		go.AddComponent<SpriteRenderer>().sprite = Host.Sprite("idle", 100, 50);
		var button = go.AddComponent<Button>();
		int clicks = 0;
		button.TouchDown_Click_Event += () => clicks++;
		Host.Step();
		// 640/960 * 800/480 = 10/9 ≈ 1.111, so the pointer is at x 400 + 144 * 1.111 = 560; the
		// resting x scale is this factor, not 1.
		float px = 640f / 960 * 800 / 480;
		var at = new Vector2(400 + 48 * 3 * px, 240);
		Host.Mouse(0, true, at);
		Host.Run(0.5f);
		// Hovering adds 0.05 to x and y.
		Near(new Vector3(px + 0.05f, 1.05f, 1), go.transform.localScale, 0.01f);
		Host.Mouse(0, false, at);
		Host.Step();
		Assert.Equal(1, clicks);
		Host.Run(0.5f);
		Near(new Vector3(px, 1, 1), go.transform.localScale, 0.01f);
	}

	[Fact]
	public void DialogsShowTheirBackgroundTextsAndTimeScale()
	{
		Cam("HUDCamera");
		var over = Make("GameOverDialog");
		var fail = Make("gameover_failed_bg", over.transform);
		var done = Make("gameover_complete_bg", over.transform);
		Child<DialogButton>(over, "gameover_button_next");
		var restart = Child<DialogButton>(over, "gameover_button_restart").gameObject;
		restart.SetActive(false);
		var texts = new[] { "text_headshot_value", "text_reward_value", "text_target_objective", "text_total_points_value" }.Select(n => Child<TextMesh>(over, n)).ToArray();
		var result = over.AddComponent<GameOverDialog>();
		var pause = Make("PauseDialog");
		foreach (var n in new[] { "pause_resume_button", "pause_quit_button", "pause_restart_button" }) Child<DialogButton>(pause, n);
		Child<TextMesh>(pause, "pause_objective_text");
		var paused = pause.AddComponent<GamePauseDialog>();
		Host.Step();

		// The failed variant shows the failed background and re-activates the restart button that
		// was switched off above.
		result.Show(false);
		Assert.Equal(new[] { true, false, true }, new[] { fail.activeSelf, done.activeSelf, restart.activeSelf });
		result.SetHeadshotText(7);
		Assert.Equal(7, result.GetHeadshots());
		result.SetTotalPoints("120");
		// Reward and objective texts are never set, so they stay empty.
		Assert.Equal(new[] { "7", "", "", "120" }, texts.Select(t => t.text));
		result.Show(true);
		Assert.Equal(new[] { false, true }, new[] { fail.activeSelf, done.activeSelf });
		result.Hide();
		Assert.False(over.activeSelf);
		paused.Show();
		Assert.Equal(0f, Time.timeScale);
		paused.Hide();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(pause.activeSelf);
	}

	[Fact]
	public void RateUsButtons_TimeBarShrinksAndPauses_InfoOpensItsLink()
	{
		var rate = Make("Rate").AddComponent<RateOwner>().dialog;
		int sure = 0, later = 0;
		rate.RateUs_Button_Sure_OnClick += () => sure++;
		rate.RateUs_Button_Later_OnClick += () => later++;
		var timer = Make("TimeBar").AddComponent<GameTimer>();
		timer.SetTimeDuration(10);
		Host.Step();
		rate.Show();
		Host.Step();
		// A 400x250 dialog centred on an 800x480 screen: x = (800-400)/2, y = (480-250)/2.
		Assert.Equal("(x:200.00, y:115.00, width:400.00, height:250.00)", Drawn("texture", "Dialog_Rateus").ToString());
		Click(Drawn("button", "Button_Sure"));
		Assert.Equal(new[] { 1, 0 }, new[] { sure, later });
		Click(Drawn("button", "Button_NotNow"));
		Assert.Equal(new[] { 1, 1 }, new[] { sure, later });
		rate.Hide();

		timer.StartTime();
		Host.Run(5f);
		// Half of 10 s gone leaves width 100, so the bar shrinks linearly from 200.
		Assert.Equal(100, Drawn("texture", "timebar").width, 0.5);
		timer.Pause();
		Host.Run(2f);
		Assert.False(timer.Toggle());
		timer.Resume();
		Host.Run(2.5f);
		// Only 7.5 s counted (5 + 2.5), a quarter left gives 50, so the 2 paused seconds don't
		// count.
		Assert.Equal(50, Drawn("texture", "timebar").width, 0.5);
		Assert.False(timer.Toggle());
		Host.Run(2.6f);
		// Past 10 s, Toggle is true on the first call only.
		Assert.True(timer.Toggle());
		Assert.False(timer.Toggle());

		Make("Info").AddComponent<SampleInfo>();
		Host.Step();
		Click(Drawn("button", "http://itween.pixelplacement.com"));
		Assert.Equal(new[] { "http://itween.pixelplacement.com" }, Host.Reported("url"));
	}

	[Fact]
	public void ScrollerClamps_ShotsAreNumbered_SampleTweens_SizesScale()
	{
		// Twice 800x480, so the badge inset doubles from (10,20,100,50).
		Host.SetScreen(1600, 960);
		var badge = Make("Badge");
		badge.AddComponent<GUITexture>().pixelInset = new Rect(10, 20, 100, 50);
		badge.AddComponent<MultiresolutionObject>();
		var cam = Cam("MainCamera");
		cam.transform.position = new Vector3(27, 0, -10);
		var strip = Put("Strip", 27, 0, 0, 1);
		strip.AddComponent<Scroller>().cam = cam;
		Make("Shots").AddComponent<ScreenShotScript>();
		var mover = Make("Mover").AddComponent<MoveSample>().transform;
		Host.Step();
		Assert.Equal("(x:20.00, y:40.00, width:200.00, height:100.00)", badge.GetComponent<GUITexture>().pixelInset.ToString());

		// The held pointer drags the strip 1 unit per 96 px; 1376 and 0 would go past the limits
		// and are clamped to 29.4 and 25.5.
		foreach (var (x, expected) in new[] { (800f, 27f), (896f, 28f), (1376f, 29.4f), (0f, 25.5f) })
		{
			Host.Mouse(0, true, new Vector2(x, 480));
			Host.Step();
			Assert.Equal(expected, strip.transform.position.x, 0.001);
		}
		Host.Mouse(0, false, Vector2.zero);
		// Each right-button press and release saves one screenshot, numbered from the stored
		// counter.
		for (int i = 0; i < 2; i++)
		{
			Host.Mouse(1, true, Vector2.zero);
			Host.Step();
			Host.Mouse(1, false, Vector2.zero);
			Host.Step();
		}
		Assert.Equal(new[] { Application.dataPath + "/1.png", Application.dataPath + "/2.png" }, Host.Reported("screenshot"));
		Assert.Equal(2, PlayerPrefs.GetInt("ScreenShot"));

		// back starts above any expected x; once the mover has passed 1.9 it records the lowest x,
		// showing a trip out to 2 and back to 0.
		float far = 0, back = 9;
		for (int i = 0; i < 130; i++)
		{
			Host.Step();
			far = Mathf.Max(far, mover.position.x);
			if (far > 1.9f) back = Mathf.Min(back, mover.position.x);
		}
		Assert.Equal(2, far, 0.01);
		Assert.InRange(back, 0f, 0.01f);
	}
}
