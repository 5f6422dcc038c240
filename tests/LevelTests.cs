/*
 * Checks the launcher level and the menu scene: launches, moving the launcher after a score, the
 * end after three launches, camera follow, the board wobble, the tutorial hand, labels, scene
 * buttons and the pause menu. Each level test starts through Started, which adds one frame after
 * Level before any check, and time advances only through Frames or Engine.Step.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class LevelTests
{
	static Transform Launcher => Find("Launcher").transform;
	static Transform Cam => Find("Main Camera").transform;

	static void Started()
	{
		Level();
		Engine.Step(Frame);
	}

	[Fact]
	public void LaunchPullsAtMostDragDistanceAndLocksInputFor2s()
	{
		Started();
		// A 3-unit drag gives a speed of 11.2, rounded to three places. It tags the ball Shot,
		// leaves the globe's red at 1 and removes HelpMe.
		var at = Launcher.position;
		Launch(at, new Vector3(-3, 0));
		var ball = Find("Bird(Clone)");
		var globe = Find("Globe").GetComponent<tk2dSprite>();
		Assert.Equal((11.2f, "Shot", 1f, false), ((float)System.Math.Round(ball.rigidbody.velocity.magnitude, 3), ball.tag, globe.color.r, Find("HelpMe") != null));
		// A launch inside the 2 second lock makes no second ball. After the lock the globe turns
		// (0, 1) with alpha 0.4.
		Launch(at, new Vector3(-1, 0));
		Assert.Single(Engine.objects, o => o.name == "Bird(Clone)");
		Frames(2);
		Assert.Equal((0f, 1f, 0.4f), (globe.color.r, globe.color.g, globe.color.a));
		// The next launch retags the earlier ball OldShot.
		Launch(at + new Vector3(0, 3), Vector3.zero);
		Assert.Equal("OldShot", ball.tag);
	}

	[Fact]
	public void HasScoredMovesTheLauncherAfterTheWaitAndNothingElseDoes()
	{
		Started();
		Launch(Launcher.position, new Vector3(-2, 0));
		Frames(2.1f);
		// With no HasScored message, the launcher stays at (3, 0, 0.33).
		Assert.Equal("(3.00, 0.00, 0.33)", Launcher.position.ToString());
		GameManager.sCurrentLevel = "level 1";
		Launch(Launcher.position, new Vector3(-2, 0));
		// For level 1, HasScored moves the launcher inside x 1.8 to 7.5 and y -2.5 to 2.5, keeping
		// z at 0.33. For level 2 its x ends below 2 or at 5 or more.
		Launcher.SendMessage("HasScored");
		Frames(2.1f);
		var p = Launcher.position;
		Assert.True(p.x >= 1.8f && p.x <= 7.5f && System.Math.Abs(p.y) <= 2.5f && p.z == 0.33f);
		GameManager.sCurrentLevel = "level 2";
		Launch(Launcher.position, new Vector3(-2, 0));
		Launcher.SendMessage("HasScored");
		Frames(2.1f);
		Assert.True(Launcher.position.x < 2 || Launcher.position.x >= 5);
	}

	[Fact]
	public void ThirdLaunchEndsTheGameWithTheEndScreenOnTheCamera()
	{
		Started();
		var manager = Find("GameManager").GetComponent<GameManager>();
		for (int i = 0; i < 3; i++)
		{
			Assert.False(manager.hasGameEnded);
			Launch(Launcher.position, new Vector3(-2, 0));
			Frames(2.1f);
		}
		// The frame after the third launch's wait ends the game. It disables the launcher, stores
		// 4 under isInPlay and parents the gui clone to the camera.
		Engine.Step(Frame);
		Assert.True(manager.hasGameEnded && !manager.launcher.enabled);
		Assert.Equal(4, PlayerPrefs.GetInt("isInPlay"));
		Assert.Equal(Cam, Find("gui(Clone)").transform.parent);
	}

	[Fact]
	public void CameraFollowsTheShotWithinItsRangeThenEasesBack()
	{
		Started();
		Assert.Equal(21, Cam.position.x);
		var shot = Make("Ball", "Shot");
		// Follow clamps the camera's x to -31 through 21. For example, 5 stays 5, 40 gives 21 and
		// -50 gives -31.
		foreach (var x in new[] { 5f, 40f, -50f })
		{
			shot.transform.position = new Vector3(x, 0);
			Engine.Step(Frame);
			Assert.Equal(Mathf.Max(-31, Mathf.Min(21, x)), Cam.position.x);
		}
		shot.transform.position = new Vector3(10, 0);
		Engine.Step(Frame);
		// Once the ball is tagged OldShot it is no longer followed, and within 3 seconds the
		// camera lies between -31 and 0.
		shot.tag = "OldShot";
		Frames(3);
		Assert.InRange(Cam.position.x, -31, 0);
	}

	[Fact]
	public void WobblePunchesTheBoardAndHoopAndBothComeBack()
	{
		Started();
		Find("Backboard").SendMessage("Wobble");
		Frames(0.3f);
		Assert.NotEqual(0, Find("Backboard").transform.position.y);
		Assert.NotEqual(0, Find("HOOP1").transform.position.z);
		// A punch offset returns 0 once its time has run out, so the per-frame displacements sum
		// back to about zero.
		Frames(2);
		Assert.True(Find("Backboard").transform.position.magnitude + Find("HOOP1").transform.position.magnitude < 1e-4f);
	}

	[Fact]
	public void TutorialHandMovesOnceForDragAndBackForFlickUntilDisabled()
	{
		Started();
		var hand = Find("Hand").transform;
		Frames(3.05f);
		Assert.InRange(hand.position.y, -1, -0.9f);
		Frames(2);
		Assert.InRange(hand.position.y, -0.1f, 0);
		// Deactivating HelpMe disables the hand's tween. A fresh level with drag set ends the hand
		// at (0.1, -1, 0) after five seconds.
		Find("HelpMe").SetActiveRecursively(false);
		Assert.False(hand.GetComponent<iTween>().enabled);
		Level();
		Find("HelpMe").GetComponent<Tutorial>().drag = true;
		Frames(5);
		Assert.Equal("(0.10, -1.00, 0.00)", Find("Hand").transform.position.ToString());
	}

	[Fact]
	public void LabelsShowScoreAndLivesAndInfoFadesIn()
	{
		Scores.score = 5;
		Started();
		// Building the level resets the score to 0, whatever value it held before.
		Assert.Equal(0, Scores.score);
		Assert.Equal("SCORE: 0 LIVES: 3", Text("ScoreLabel") + " " + Text("LivesLabel"));
		Find("BestLabel").SendMessage("ScoreUpdate", 7);
		Find("ScoreLabel").SendMessage("ChangeScore");
		Assert.Equal("SCORE: 7 Best : 7", Text("ScoreLabel") + " " + Text("BestLabel"));
		Find("InfoPopUp").SendMessage("ShowInfo", "Nice!");
		// Half a second after ShowInfo, the popup's alpha lies between 0.4 and 0.6.
		Frames(0.5f);
		Assert.Equal("Nice!", Text("InfoPopUp"));
		Assert.InRange(Find("InfoPopUp").GetComponent<tk2dTextMesh>().color.a, 0.4f, 0.6f);
	}

	[Fact]
	public void FadeTextMeshFadesInThenOut()
	{
		Started();
		var label = Find("InfoPopUp").GetComponent<tk2dTextMesh>();
		// The alpha passes 0.9 by one second and is exactly 0 by two seconds.
		Frames(1);
		Assert.True(label.color.a > 0.9f);
		Frames(1);
		Assert.Equal(0, label.color.a);
	}

	[Fact]
	public void LoadSceneLoadsItsSceneOrOpensItsUrl()
	{
		Menu();
		// The more-games button keeps Menu loaded and opens its link. The play button loads level
		// 2 and leaves no objects.
		Find("MoreGamesButton").SendMessage("OnSendMessage");
		Assert.Equal(("Menu", "https://example.com/more-games"), (Application.loadedLevelName, Application.url));
		Find("PlayButton").SendMessage("OnSendMessage");
		Assert.Equal("level 2", Application.loadedLevelName);
		Assert.Empty(Engine.objects);
	}

	[Fact]
	public void PauseMenuResumesOrGoesToTheMainMenu()
	{
		Started();
		var menu = Pause();
		Engine.Step(Frame);
		Assert.Equal(new[] { "Resume", "Main Menu" }, GUI.shown);
		// Button positions are given in a 480-wide layout, with Screen.width / 480 passed as the
		// scale. The first button resumes play, and the second loads Menu with timeScale back at
		// 1.
		Click(Screen.width / 2 - 150 + 100, 170, Screen.width / 480f);
		Assert.True(Time.timeScale == 1 && !menu.enabled);
		Pause();
		Click(Screen.width / 2 - 150 + 100, 220, Screen.width / 480f);
		Assert.Equal(("Menu", 1f), (Application.loadedLevelName, Time.timeScale));
	}
}
