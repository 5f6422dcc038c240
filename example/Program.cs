// The start: builds each scene as the editor would hold it and plays it, doing the engine's part,
// with one line after each step of what the game now shows or holds.
using System;
using System.Linq;
using UnityEngine;
using static Scenes;

static class Program
{
	// Prints a step and what the game now holds, given as pairs of names and values.
	static void Say(string step, params object[] pairs)
	{
		// Pairs are read two at a time, so an odd count leaves a last chunk of one and p[1]
		// throws. A step longer than 30 characters is not cut and pushes its values right.
		Console.WriteLine(step.PadRight(30) + string.Join(", ", pairs.Chunk(2).Select(p => p[0] + " " + p[1])));
	}

	/// <summary>
	/// Each Engine.Step clears and refills GUI.shown, so this is what the last frame's OnGUI drew.
	/// </summary>
	static string Shown() => "[" + string.Join(" | ", GUI.shown) + "]";
	/// <summary>
	/// Counts by exact name over every object, active or not, including ones given to Destroy whose
	/// frame has not ended yet.
	/// </summary>
	static int Count(string name) => Engine.objects.Count(o => o.name == name);
	static string Quoted(string label) => "\"" + Text(label) + "\"";

	static void Main()
	{
		// Each Play builds its own scene through Load, which empties Engine.objects and resets
		// timeScale and held buttons; PlayerPrefs, Time.time and the other statics carry over.
		PlayCourt();
		PlayLevel();
		PlayMenus();
	}

	static void PlayCourt()
	{
		Console.WriteLine("== Court ==");
		Court();
		var hud = Find("Hud").GetComponent<HUD>();
		var score = Find("Score").GetComponent<Score>();
		var player = Find("Player");
		var cam = Find("Main Camera");
		var shoot = cam.GetComponent<Shoot>();
		var options = cam.GetComponent<Options>();
		// Court only builds objects, and this Press runs the first frame, so every Awake and Start
		// runs in it before the Updates that see O.
		Press(KeyCode.O);
		Say("start; O in the countdown", "GUI", Shown(), "options open", options.inOpciones);
		// Frames(3) runs 60 frames of 0.05 s; with the Press frame that makes 3.05 s, past
		// timerToStart's 3 when timeScale is 1.
		Frames(3);
		Say("countdown over", "GUI", Shown(), "GameStarted", hud.GameStarted);

		// Engine.Step detects no collisions, so the touch is sent as a trigger message with the
		// player's collider, and the next Step lets the scripts act on it.
		Find("LooseBall").SendMessage("OnTriggerEnter", player.collider);
		Engine.Step(Frame);
		Say("player touches the ball", "in hand", shoot.inHand, "loose balls", Count("LooseBall"));
		PickUp();
		Say("another, hand full", "loose balls", Count("LooseBall"));
		UnityEngine.Object.Destroy(Find("LooseBall"));

		// From a power of 0, Throw's 12 frames of 0.05 s give 0.6, the medium tier (0.5 to under
		// 0.75). The two frames after release let Shoot spawn the ball and let the clone run
		// Start.
		var ball = Throw(0.6f);
		Say("Fire1 held 0.6 s", "tier", Tier(shoot), "power", shoot.power, "ball velocity", ball.rigidbody.velocity);
		Basket(ball);
		Basket(ball);
		var sound = cam.GetComponent<AudioSource>();
		Say("basket beyond the line", "points", score.points, "baskets", score.baskets, "sound", Array.IndexOf(shoot.sounds, sound.clip) + " at " + sound.volume);
		Hit(ball, "Wall");
		Say("then it hits the wall", "balls", score.balls, "bounce sound", ball.GetComponent<AudioSource>().isPlaying, "streak", score.counterx2);

		Find("ThreePointArea").SendMessage("OnTriggerStay", player.collider);
		PickUp();
		Basket(Throw(0.1f));
		Say("a basket from inside the line", "tier", Tier(shoot), "doble", score.limitation.doble, "points", score.points);
		Find("ThreePointArea").SendMessage("OnTriggerExit", player.collider);
		Say("player leaves the line", "triple", score.limitation.triple);
		// Each throw here holds 1.1 s, which is 22 frames and the high tier (1 to under 1.25),
		// then flies 6 frames before entering the basket.
		for (int i = 3; i <= 7; i++)
		{
			PickUp();
			ball = Throw(1.1f);
			Frames(0.3f);
			Basket(ball);
			Say("basket " + i + " in a row", "tier", Tier(shoot), "points", score.points, "x2", score.boolx2x3, "x3", hud.pasodex2ax3, "fire ball", score.fireBall, "flames", Flames(ball));
		}
		Engine.Step(Frame);
		Say("HUD", "GUI", Shown());

		PickUp();
		// 1.4 s is 28 frames, power 1.4, the high2 tier (1.25 and up).
		ball = Throw(1.4f);
		Say("a ball on fire", "tier", Tier(shoot), "flames", Flames(ball));
		Frames(0.3f);
		Say("0.3 s later", "flames", Flames(ball), "fire sound looping", ball.GetComponents<AudioSource>()[1].loop);
		for (int i = 0; i < 6; i++) Hit(ball, "Wall");
		Say("6 wall hits: a miss", "balls", score.balls, "x2", score.boolx2x3, "counters", score.counterx2 + "/" + score.counterx3, "fire ball", score.fireBall, "x3", hud.pasodex2ax3);
		var shadow = Engine.objects.Last(o => o.name == "Shadow(Clone)").transform;
		Say("its shadow", "at", shadow.position, "size", shadow.localScale.x, "ball at", ball.transform.position);
		Frames(5);
		Say("5 s after the throw", "balls", Count("Ball(Clone)"), "shadows", Count("Shadow(Clone)"));

		Press(KeyCode.O);
		Frames(1);
		Say("O opens the options, 1 s", "GUI", Shown(), "time", Time.timeScale, "sound paused", AudioListener.pause, "Shoot", shoot.enabled, "cursor", Screen.showCursor);
		// Each pair clicks times times at (x, 227); Click turns y into 600 - 227 = 373 from the
		// bottom, and GUI.Button turns it back.
		foreach (var (times, x) in new[] { (1, 640), (8, 640), (12, 585) })
		{
			for (int i = 0; i < times; i++) Click(x, 227);
			Say((x == 640 ? "+ " : "- ") + times + " times", "X", player.GetComponent<MouseLook>().sensitivityX, "Y", cam.GetComponent<MouseLook>().sensitivityY);
		}
		Click(585, 280);
		Engine.Step(Frame);
		Say("sound switched", "GUI", Shown());
		Click(600, 350);
		Engine.Step(Frame);
		Say("Back To Game(o)", "GUI", Shown(), "time", Time.timeScale, "volume", AudioListener.volume, "Shoot", shoot.enabled);

		Frames(hud.gameTime + 0.1f);
		Say("the game time runs out", "GUI", Shown(), "gameOver", hud.gameOver);
		Press(KeyCode.O);
		Say("O after game over", "options open", options.inOpciones);
	}

	/// <summary>
	/// Tests the flags in tier order and returns the first one set; with none set it also returns
	/// high2.
	/// </summary>
	static string Tier(Shoot s) => s.low ? "low" : s.low2 ? "low2" : s.medium ? "medium" : s.medium2 ? "medium2" : s.high ? "high" : "high2";
	static int Flames(GameObject ball) => Engine.objects.Count(o => o.name == "FuegoBola(Clone)" && o.transform.parent == ball.transform);

	static void PlayLevel()
	{
		Console.WriteLine("== Slingshot level ==");
		Level();
		var cam = Find("Main Camera").transform;
		var launcher = Find("Launcher").transform;
		var globe = Find("Globe").GetComponent<tk2dSprite>();
		var manager = Find("GameManager").GetComponent<GameManager>();
		var hand = Find("Hand").transform;
		var board = Find("Backboard");
		Engine.Step(Frame);
		Say("start", "camera x", cam.position.x, "labels", Quoted("ScoreLabel") + " " + Quoted("LivesLabel"));
		Frames(3);
		Say("tutorial, 3 s in", "hand at", hand.position);
		Frames(2);
		Say("5 s in (flick: back)", "hand at", hand.position);

		board.SendMessage("Wobble");
		foreach (var wait in new[] { 0.3f, 2 })
		{
			Frames(wait);
			Say("Wobble, " + wait + " s on", "board at", board.transform.position, "HOOP1 at", Find("HOOP1").transform.position);
		}

		var at = launcher.position;
		// With the camera at (0, 0), ScreenOf gives 60 pixels a unit, so the launcher at (3, 0) is
		// pressed at (660, 300) and dragged to (480, 330). Press, drag and release each take their
		// own frame.
		Launch(at, new Vector3(-3, 0.5f));
		var ball = Find("Bird(Clone)");
		// Find returns only active objects, so HelpMe shown is false once it is deactivated.
		Say("press, drag 3 away, release", "HelpMe shown", Find("HelpMe") != null, "hand tween on", hand.GetComponent<iTween>().enabled, "speed (8 x 1.4)", ball.rigidbody.velocity.magnitude, "tag", ball.tag, "globe red", globe.color.r);
		Frames(0.5f);
		Say("0.5 s later", "ball at", ball.transform.position, "camera at", cam.position);
		Launch(at, new Vector3(-1, 0));
		Say("a press during the wait", "balls", Count("Bird(Clone)"));
		launcher.SendMessage("HasScored");
		Frames(1.6f);
		Say("HasScored, wait over", "launcher at", launcher.position, "globe green", globe.color.g, "alpha", globe.color.a);

		Find("BestLabel").SendMessage("ScoreUpdate", 7);
		Find("ScoreLabel").SendMessage("ChangeScore");
		Find("InfoPopUp").SendMessage("ShowInfo", "Nice shot!");
		for (int i = 0; i <= 2; i++)
		{
			Say(i + " s after ShowInfo", "labels", Quoted("BestLabel") + " " + Quoted("ScoreLabel") + " " + Quoted("InfoPopUp"), "alpha", Find("InfoPopUp").GetComponent<tk2dTextMesh>().color.a);
			Frames(1);
		}

		Launch(launcher.position + new Vector3(0, 3), Vector3.zero);
		Say("a press off the launcher", "last ball's tag", ball.tag);
		Frames(2);
		Say("no ball flying, 2 s on", "camera at", cam.position);
		for (int i = 2; i <= 3; i++)
		{
			Launch(launcher.position, new Vector3(-2, 0));
			Frames(2);
			Say("launch " + i, "isInPlay", PlayerPrefs.GetInt("isInPlay"), "game ended", manager.hasGameEnded);
		}
		Frames(0.2f);
		Say("game over", "game ended", manager.hasGameEnded, "launcher on", manager.launcher.enabled, "isInPlay", PlayerPrefs.GetInt("isInPlay"), "gui(Clone) the camera's child", Find("gui(Clone)").transform.parent == cam);
	}

	static void PlayMenus()
	{
		Console.WriteLine("== Menus ==");
		Menu();
		Find("MoreGamesButton").SendMessage("OnSendMessage");
		Say("More games button", "opens", Application.url, "level", Application.loadedLevelName);
		Find("PlayButton").SendMessage("OnSendMessage");
		Say("Play button", "level", Application.loadedLevelName, "objects", Engine.objects.Count);
		Level();
		Pause();
		// With timeScale 0 this frame's deltaTime is 0, but Awake, Start and OnGUI still run, so
		// the menu is drawn.
		Engine.Step(Frame);
		// scale = 960 / 480 = 2, and x = 480 - 150 + 145 = 475 (Screen.width / 2 is integer
		// division). Click(x, 170, 2) puts the pointer at (950, 260); GUI.Button divides by
		// GUI.matrix, so a menu drawn under a scale of 2 sees (475, 170).
		float scale = Screen.width / 480f, x = Screen.width / 2 - 150 + 145;
		Say("pause", "GUI", Shown(), "time", Time.timeScale);
		Click(x, 50 + 120, scale);
		Engine.Step(Frame);
		Say("Resume", "GUI", Shown(), "time", Time.timeScale);
		Pause();
		Click(x, 50 + 170, scale);
		Say("Main Menu", "level", Application.loadedLevelName, "time", Time.timeScale);
	}
}
