/*
 * Drives the court scene frame by frame and checks shooting, scoring, the three-point line,
 * pickup, the HUD, the options menu and shadows by the state they leave behind. Each test begins
 * with Court, and time moves only through Frames or Engine.Step, so every assertion reads a known
 * moment. Parallel runs are turned off for the whole assembly because these tests share static
 * state such as Time.timeScale, GUI.shown and the Score and HUD objects.
 */
using UnityEngine;
using Xunit;
using static Scenes;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CourtTests
{
	/// <summary>
	/// Expression-bodied, so each accessor looks its object up by name again at every read and
	/// follows the scene the latest Court call built.
	/// </summary>
	static Score Score => Find("Score").GetComponent<Score>();
	static HUD Hud => Find("Hud").GetComponent<HUD>();
	static GameObject Cam => Find("Main Camera");
	static Shoot Shoot => Cam.GetComponent<Shoot>();
	static Collider Player => Find("Player").collider;

	/// <summary>
	/// Waits 3.1 seconds so the HUD's countdown has finished, then picks up and throws after a 0.6
	/// second hold.
	/// </summary>
	static GameObject Started()
	{
		Court();
		Frames(3.1f);
		PickUp();
		return Throw(0.6f);
	}

	[Fact]
	public void ThrowSetsOneTierByTimeHeldLaunchesAndIsGone5sLaterWithItsShadow()
	{
		var ball = Started();
		Assert.True(Shoot.medium && !Shoot.low && !Shoot.high2 && Shoot.power == 0);
		Assert.Equal("(0.00, 18.00, 22.00)", ball.rigidbody.velocity.ToString());
		// At 4.9 seconds after the throw the shadow still exists. By 5.05 seconds the ball and its
		// shadow are both gone, which one null check covers through ??.
		Frames(4.9f);
		Assert.NotNull(Find("Shadow(Clone)"));
		Frames(0.15f);
		Assert.Null(Find("Ball(Clone)") ?? Find("Shadow(Clone)"));
		// A 0.1 second hold gives only the low tier. A 1.3 second hold gives high2 rather than
		// high.
		PickUp();
		Throw(0.1f);
		Assert.True(Shoot.low && !Shoot.medium);
		PickUp();
		Throw(1.3f);
		Assert.True(Shoot.high2 && !Shoot.high && !Shoot.low);
	}

	[Fact]
	public void WallHitCountsTheBallOnceSoundsFourBouncesAndAMissResetsTheStreak()
	{
		var ball = Started();
		// The streak is set by hand so the miss below has something to reset.
		Score.boolx2x3 = Score.fireBall = true;
		Score.counterx2 = Score.counterx3 = Hud.pasodex2ax3 = 1;
		for (int i = 0; i < 4; i++) Hit(ball, "Wall");
		var bounce = ball.GetComponent<AudioSource>();
		Assert.True(bounce.isPlaying);
		// Marking the bounce as stopped lets the fifth wall hit show that no further bounce sound
		// starts.
		bounce.isPlaying = false;
		Hit(ball, "Wall");
		Assert.False(bounce.isPlaying);
		Assert.Equal(1, Score.balls);
		Assert.True(!Score.boolx2x3 && !Score.fireBall && Score.counterx2 + Score.counterx3 + Hud.pasodex2ax3 == 0);
	}

	[Fact]
	public void BasketCountsOncePlaysSound5ScoresAndStepsTheStreakToX2ThenX3AndTheFireBall()
	{
		var ball = Started();
		Basket(ball);
		Basket(ball);
		Hit(ball, "Wall");
		var source = Cam.GetComponent<AudioSource>();
		Assert.True(source.clip == Shoot.sounds[5] && source.volume == 0.6f && Score.baskets == 1);
		// Worked trace: the opening basket, thrown before this message, gave 3. From here each
		// basket adds 2. Once the x2 streak is on it adds 4, and with x3 and the fire ball it adds
		// 6, giving the totals 3, 5, 7, 11, 15, 19 and 25.
		Find("ThreePointArea").SendMessage("OnTriggerStay", Player);
		var points = new[] { 3, 5, 7, 11, 15, 19, 25 };
		for (int i = 1; i <= 7; i++)
		{
			Assert.Equal((points[i - 1], i >= 3, i >= 6), (Score.points, Score.boolx2x3, Score.fireBall && Hud.pasodex2ax3 == 1));
			PickUp();
			Basket(Throw(0.1f));
		}
	}

	[Fact]
	public void FireBallCarriesOneFlameAndLoopsTheFireSound()
	{
		// Started already threw one ball, so the fire ball is switched on before the second throw
		// and is checked one second later.
		Started();
		Score.fireBall = true;
		PickUp();
		var ball = Throw(0.1f);
		Frames(1);
		Assert.Single(Engine.objects, o => o.name == "FuegoBola(Clone)" && o.transform.parent == ball.transform);
		Assert.True(ball.GetComponents<AudioSource>()[1].loop);
	}

	[Fact]
	public void ThreePointLineIsTripleUntilThePlayerStaysInside()
	{
		Court();
		// One frame runs before the line is read, and the line starts triple.
		Engine.Step(Frame);
		var line = Find("ThreePointArea").GetComponent<Limitation>();
		Assert.True(line.triple);
		line.SendMessage("OnTriggerStay", Player);
		Assert.True(line.doble && !line.triple);
		line.SendMessage("OnTriggerExit", Player);
		Assert.True(line.triple && !line.doble);
	}

	[Fact]
	public void PickUpOnlyOnceStartedAndWithAnEmptyHand()
	{
		Court();
		Engine.Step(Frame);
		// A pickup during the countdown leaves the hand empty even after the countdown ends. After
		// the countdown the same message takes the ball.
		Find("LooseBall").SendMessage("OnTriggerEnter", Player);
		Frames(3.1f);
		Assert.False(Shoot.inHand);
		Find("LooseBall").SendMessage("OnTriggerEnter", Player);
		Engine.Step(Frame);
		Assert.True(Shoot.inHand && Find("LooseBall") == null);
		PickUp();
		Assert.NotNull(Find("LooseBall"));
	}

	[Fact]
	public void HudCountsDownThenShowsTheGameThenGameOver()
	{
		Court();
		Engine.Step(Frame);
		Assert.Equal(new[] { "3" }, GUI.shown);
		Frames(3.1f);
		Assert.True(Hud.GameStarted && !Hud.showTimerToStart);
		Assert.Equal(new[] { "Time: 60", "Points: 0", "Balls: 0" }, GUI.shown);
		Frames(60);
		Assert.True(Hud.gameOver);
		Assert.Equal("Game Over", GUI.shown[0]);
	}

	[Fact]
	public void OptionsOpenOutsideTheCountdownAndGameOverPauseStepSensitivityWithin1To10AndSwitchSound()
	{
		Court();
		var options = Cam.GetComponent<Options>();
		// Pressing O during the countdown does nothing. After the countdown it pauses time and
		// audio, disables shooting and the camera look, and shows the cursor.
		Press(KeyCode.O);
		Assert.False(options.inOpciones);
		Frames(3.1f);
		Press(KeyCode.O);
		Engine.Step(Frame);
		Assert.True(Time.timeScale == 0 && AudioListener.pause && !Shoot.enabled && !Cam.GetComponent<MouseLook>().enabled && Screen.showCursor);
		// The x coordinate chooses the direction. Twelve clicks at 640 leave both sensitivities at
		// 10, and twelve at 585 leave them at 1.
		foreach (var (x, limit) in new[] { (640, 10f), (585, 1f) })
		{
			for (int i = 0; i < 12; i++) Click(x, 227);
			Assert.Equal((limit, limit), (Find("Player").GetComponent<MouseLook>().sensitivityX, Cam.GetComponent<MouseLook>().sensitivityY));
		}
		Click(640, 280);
		Engine.Step(Frame);
		Assert.Contains("no", GUI.shown);
		Click(600, 350);
		Engine.Step(Frame);
		Assert.True(Time.timeScale == 1 && AudioListener.volume == 0 && Shoot.enabled);
		// With gameOver set, O no longer opens the options.
		Hud.gameOver = true;
		Press(KeyCode.O);
		Assert.False(options.inOpciones);
	}

	[Fact]
	public void ShadowSitsOnTheFloorSizedByHeightAndGoesWithItsObject()
	{
		Court();
		var ball = (GameObject)Object.Instantiate(Shoot.bola);
		Engine.Step(Frame);
		var shadow = Find("Shadow(Clone)").transform;
		// The shadow sits at y -38 with scale 1.69. After the ball is raised to y 80, both values
		// are unchanged.
		Assert.Equal("(0.00, -38.00, 0.00) 1.69", shadow.position + " " + shadow.localScale.x.ToString("0.00"));
		ball.transform.position = new Vector3(0, 80);
		Engine.Step(Frame);
		Assert.Equal("-38 1.69", shadow.position.y + " " + shadow.localScale.x.ToString("0.00"));
		Object.Destroy(ball);
		Engine.Step(Frame);
		Assert.Null(Find("Shadow(Clone)"));
	}
}
