// The start: builds each scene as the editor would hold it and plays it, doing the engine's part,
// with one line after each step of what the game now shows or holds.
using System;
using System.Linq;
using UnityEngine;
using static Scenes;

static class Program
{
	static void Say(string step, string what) => Console.WriteLine(step.PadRight(30) + what);
	static string Shown() => "GUI [" + string.Join(" | ", GUI.shown) + "]";
	static GameObject Find(string name) => GameObject.Find(name);
	static int Count(string name) => Engine.objects.Count(o => o.name == name);
	static string Text(string name) => "\"" + Find(name).GetComponent<tk2dTextMesh>().text + "\"";

	static void Main()
	{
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
		Frames(1);
		Say("start, 1 s in", Shown() + ", GameStarted " + hud.GameStarted);
		Press(KeyCode.O);
		Say("O during the countdown", "options open " + options.inOpciones);
		Frames(2);
		Say("countdown over", Shown() + ", GameStarted " + hud.GameStarted);

		Find("LooseBall").SendMessage("OnTriggerEnter", player.collider);
		Engine.Step(Frame);
		Say("player touches the ball", "in hand " + shoot.inHand + ", loose balls " + Count("LooseBall"));
		PickUp();
		Say("another, hand full", "loose balls " + Count("LooseBall"));
		UnityEngine.Object.Destroy(Find("LooseBall"));

		var ball = Throw(0.6f);
		Say("Fire1 held 0.6 s", Tier(shoot) + ", power " + shoot.power + ", ball velocity " + ball.rigidbody.velocity);
		Basket(ball);
		Basket(ball);
		var sound = cam.GetComponent<AudioSource>();
		Say("basket beyond the line", "points " + score.points + ", baskets " + score.baskets + ", sound " + Array.IndexOf(shoot.sounds, sound.clip) + " at " + sound.volume);
		Hit(ball, "Wall");
		Say("then it hits the wall", "balls " + score.balls + ", bounce sound " + ball.GetComponent<AudioSource>().isPlaying + ", streak " + score.counterx2);

		Find("ThreePointArea").SendMessage("OnTriggerStay", player.collider);
		Say("player inside the line", "doble " + score.limitation.doble + ", triple " + score.limitation.triple);
		PickUp();
		Basket(Throw(0.1f));
		Say("a basket from inside", Tier(shoot) + ", points " + score.points);
		Find("ThreePointArea").SendMessage("OnTriggerExit", player.collider);
		Say("player leaves the line", "triple " + score.limitation.triple);
		for (int i = 3; i <= 7; i++)
		{
			PickUp();
			ball = Throw(1.1f);
			Frames(0.3f);
			Basket(ball);
			Say("basket " + i + " in a row", Tier(shoot) + ", points " + score.points + ", x2 " + score.boolx2x3 + ", x3 " + hud.pasodex2ax3 + ", fire ball " + score.fireBall + ", flames " + Flames(ball));
		}
		Engine.Step(Frame);
		Say("HUD", Shown());

		PickUp();
		ball = Throw(1.4f);
		Say("a ball on fire", Tier(shoot) + ", flames " + Flames(ball));
		Frames(0.3f);
		Say("0.3 s later", "flames " + Flames(ball) + ", fire sound looping " + ball.GetComponents<AudioSource>()[1].loop);
		Hit(ball, "Wall");
		Say("it hits the wall: a miss", "balls " + score.balls + ", x2 " + score.boolx2x3 + ", counters " + score.counterx2 + "/" + score.counterx3 + ", fire ball " + score.fireBall + ", x3 " + hud.pasodex2ax3);
		for (int i = 0; i < 5; i++) Hit(ball, "Wall");
		Say("it bounces on", "balls " + score.balls);
		var shadow = Engine.objects.Last(o => o.name == "Shadow(Clone)").transform;
		Say("its shadow", "at " + shadow.position + ", size " + shadow.localScale.x.ToString("0.00") + ", ball at " + ball.transform.position);
		Frames(5);
		Say("5 s after the throw", "balls " + Count("Ball(Clone)") + ", shadows " + Count("Shadow(Clone)"));

		Press(KeyCode.O);
		Engine.Step(Frame);
		float left = hud.gameTime;
		Frames(1);
		Say("O opens the options", Shown() + ", time " + Time.timeScale + ", sound paused " + AudioListener.pause + ", Shoot " + shoot.enabled + ", cursor " + Screen.showCursor + ", clock stopped " + (hud.gameTime == left));
		Click(640, 227);
		Say("sensitivity +", "X " + player.GetComponent<MouseLook>().sensitivityX + ", Y " + cam.GetComponent<MouseLook>().sensitivityY);
		for (int i = 0; i < 8; i++) Click(640, 227);
		Say("+ 8 times more", "X " + player.GetComponent<MouseLook>().sensitivityX + ", Y " + cam.GetComponent<MouseLook>().sensitivityY);
		for (int i = 0; i < 12; i++) Click(585, 227);
		Say("- 12 times", "X " + player.GetComponent<MouseLook>().sensitivityX + ", Y " + cam.GetComponent<MouseLook>().sensitivityY);
		Click(585, 280);
		Engine.Step(Frame);
		Say("sound switched", Shown());
		Click(600, 350);
		Engine.Step(Frame);
		Say("Back To Game(o)", Shown() + ", time " + Time.timeScale + ", volume " + AudioListener.volume + ", Shoot " + shoot.enabled);

		Frames(hud.gameTime + 0.1f);
		Say("the game time runs out", Shown() + ", gameOver " + hud.gameOver);
		Press(KeyCode.O);
		Say("O after game over", "options open " + options.inOpciones);
	}

	static string Tier(Shoot s) => "tier " + (s.low ? "low" : s.low2 ? "low2" : s.medium ? "medium" : s.medium2 ? "medium2" : s.high ? "high" : "high2");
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
		Engine.Step(Frame);
		Say("start", "camera x " + cam.position.x + ", labels " + Text("ScoreLabel") + " " + Text("LivesLabel"));
		Frames(2);
		Say("tutorial, 2 s in", "hand at " + hand.position);
		Frames(1);
		Say("3 s in", "hand at " + hand.position);
		Frames(1);
		Say("4 s in (flick: back)", "hand at " + hand.position);

		Find("Backboard").SendMessage("Wobble");
		Frames(0.3f);
		Say("Wobble", "board at " + Find("Backboard").transform.position + ", HOOP1 at " + Find("HOOP1").transform.position);
		Frames(2);
		Say("2 s later", "board at " + Find("Backboard").transform.position + ", HOOP1 at " + Find("HOOP1").transform.position);

		var at = launcher.position;
		Input.buttons.Add("Fire1");
		Input.mousePosition = ScreenOf(at);
		Engine.Step(Frame);
		var ball = Find("Bird(Clone)");
		Say("press on the launcher", "ball at " + ball.transform.position + ", HelpMe shown " + (Find("HelpMe") != null) + ", hand tween on " + hand.GetComponent<iTween>().enabled);
		Input.mousePosition = ScreenOf(at + new Vector3(-3, 0.5f));
		Engine.Step(Frame);
		Say("drag 3 away", "ball at " + ball.transform.position + ", pulled " + Vector3.Distance(ball.transform.position, at).ToString("0.00"));
		Input.buttons.Remove("Fire1");
		Engine.Step(Frame);
		Say("release", "speed " + ball.rigidbody.velocity.magnitude.ToString("0.00") + ", tag " + ball.tag + ", globe red " + globe.color.r);
		Frames(0.5f);
		Say("0.5 s later", "ball x " + ball.transform.position.x.ToString("0.00") + ", camera x " + cam.position.x.ToString("0.00"));
		Launch(at, new Vector3(-1, 0));
		Say("a press during the wait", "balls " + Count("Bird(Clone)"));
		launcher.SendMessage("HasScored");
		Frames(1.6f);
		Say("HasScored, wait over", "launcher at " + launcher.position + ", globe green " + globe.color.g + " alpha " + globe.color.a);

		Find("BestLabel").SendMessage("ScoreUpdate", 7);
		Find("ScoreLabel").SendMessage("ChangeScore");
		Find("InfoPopUp").SendMessage("ShowInfo", "Nice shot!");
		var info = Find("InfoPopUp").GetComponent<tk2dTextMesh>();
		Say("ScoreUpdate, ShowInfo", Text("BestLabel") + " " + Text("ScoreLabel") + " " + Text("InfoPopUp") + ", alpha " + info.color.a.ToString("0.00"));
		Frames(1);
		Say("1 s later (faded in)", "alpha " + info.color.a.ToString("0.00"));
		Frames(1);
		Say("2 s later (faded out)", "alpha " + info.color.a.ToString("0.00"));

		Launch(launcher.position + new Vector3(0, 3), Vector3.zero);
		Say("a press off the launcher", "last ball's tag " + ball.tag);
		Frames(2);
		Say("no ball flying, 2 s on", "camera x " + cam.position.x.ToString("0.00"));
		for (int i = 2; i <= 3; i++)
		{
			Launch(launcher.position, new Vector3(-2, 0));
			Frames(2);
			Say("launch " + i, "isInPlay " + PlayerPrefs.GetInt("isInPlay") + ", game ended " + manager.hasGameEnded);
		}
		Frames(0.2f);
		Say("game over", "game ended " + manager.hasGameEnded + ", launcher on " + manager.launcher.enabled + ", isInPlay " + PlayerPrefs.GetInt("isInPlay") + ", gui(Clone) the camera's child " + (Find("gui(Clone)").transform.parent == cam));
		Launch(launcher.position, new Vector3(-2, 0));
		Say("a press after the end", "balls " + Count("Bird(Clone)"));
	}

	static void PlayMenus()
	{
		Console.WriteLine("== Menus ==");
		Menu();
		Find("MoreGamesButton").SendMessage("OnSendMessage");
		Say("More games button", "opens " + Application.url + ", level " + Application.loadedLevelName);
		Find("PlayButton").SendMessage("OnSendMessage");
		Say("Play button", "level " + Application.loadedLevelName + ", objects " + Engine.objects.Count);
		Level();
		Pause();
		Engine.Step(Frame);
		float scale = Screen.width / 480f, x = Screen.width / 2 - 150 + 145;
		Say("pause", Shown() + ", time " + Time.timeScale);
		Click(x, 50 + 120, scale);
		Engine.Step(Frame);
		Say("Resume", Shown() + ", time " + Time.timeScale);
		Pause();
		Click(x, 50 + 170, scale);
		Say("Main Menu", "level " + Application.loadedLevelName);
	}
}
