// The engine's part: the scenes that the Unity editor would hold, built as objects (no scene files
// are written), with blank placeholders for textures, skins and clips; and what the engine does for
// the player: frames, input and the physics events that it sends.
using System.Linq;
using UnityEngine;

public static class Scenes
{
	public const float Frame = 0.05f;

	public static GameObject Make(string name, string tag = "Untagged", int layer = 0)
	{
		return new GameObject(name) { tag = tag, layer = layer };
	}

	public static GameObject Find(string name) => GameObject.Find(name);
	public static string Text(string label) => Find(label).GetComponent<tk2dTextMesh>().text;

	static GameObject Prefab(string name)
	{
		var go = Make(name);
		go.active = false;
		return go;
	}

	static void Load(string name)
	{
		Application.LoadLevel(name);
		Time.timeScale = 1;
		Input.buttons.Clear();
	}

	// The first-person court, with one loose ball.
	public static void Court()
	{
		Load("court");
		Make("Hud", "Hud").AddComponent<HUD>().skin = new GUISkin();
		var area = Make("ThreePointArea");
		area.AddComponent<Collider>();
		Make("Score", "Score").AddComponent<Score>().limitation = area.AddComponent<Limitation>();

		var bola = Prefab("Ball");
		var ball = bola.AddComponent<Ball>();
		ball.channelCount = 2;
		ball.fuegoBola = Prefab("FuegoBola");
		ball.rebote = new AudioClip();
		ball.fire = new AudioClip();
		bola.AddComponent<Rigidbody>();
		bola.AddComponent<Collider>();
		bola.AddComponent<FollowShadow>().shadowPrefab = Prefab("Shadow");

		var player = Make("Player", "Player", 10);
		player.AddComponent<Collider>();
		player.AddComponent<MouseLook>().sensitivityX = 5;

		var cam = Make("Main Camera", "MainCamera");
		cam.AddComponent<Camera>();
		var shoot = cam.AddComponent<Shoot>();
		shoot.bola = bola;
		shoot.sounds = Enumerable.Range(0, 6).Select(i => new AudioClip()).ToArray();
		var options = cam.AddComponent<Options>();
		options.player = player;
		options.opcionesFondo = new Texture2D();
		options.skin = options.skinRed = options.skinArial = options.InvisibleBoton = new GUISkin();
		cam.AddComponent<MouseLook>().sensitivityY = 5;

		Make("Wall", "Untagged", 12).AddComponent<Collider>();
		Make("Basket", "Untagged", 11).AddComponent<Collider>();
		LooseBall();
	}

	// A loose ball on the court, which PickUpBall hands to the player.
	public static GameObject LooseBall()
	{
		var go = Make("LooseBall");
		go.AddComponent<Collider>();
		var pickUp = go.AddComponent<PickUpBall>();
		pickUp.hud = Find("Hud");
		pickUp.Bola = go;
		return go;
	}

	// The slingshot level, loaded as "level 2".
	public static void Level()
	{
		Load("level 2");
		var cam = Make("Main Camera", "MainCamera");
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>();
		cam.AddComponent<camera>();
		Make("Globe").AddComponent<tk2dSprite>();

		var bird = Prefab("Bird");
		bird.AddComponent<Rigidbody>();
		bird.AddComponent<Collider>();
		var help = Make("HelpMe");
		var tutorial = help.AddComponent<Tutorial>();
		tutorial.hand = Make("Hand");
		tutorial.hand.transform.parent = help.transform;

		var launcher = Make("Launcher");
		launcher.transform.position = new Vector3(3, 0, 0.33f);
		launcher.AddComponent<Collider>();
		var slingshot = launcher.AddComponent<fire>();
		slingshot.Bird = bird;
		slingshot.HelpMe = help;
		var manager = Make("GameManager").AddComponent<GameManager>();
		manager.gui = Prefab("gui");
		manager.launcher = slingshot;

		Make("Backboard").AddComponent<WobbleBackBoard>();
		Make("HOOP1");
		Label("BestLabel").AddComponent<Scores>().Name = "Best";
		Label("ScoreLabel").AddComponent<HUDTxt>().labelName = HUDTxt.LabelName.score;
		Label("LivesLabel").AddComponent<HUDTxt>().labelName = HUDTxt.LabelName.lives;
		var info = Label("InfoPopUp");
		info.AddComponent<HUDTxt>().labelName = HUDTxt.LabelName.infoPopUp;
		info.AddComponent<FadeTextMesh>();
	}

	static GameObject Label(string name)
	{
		var go = Make(name);
		go.AddComponent<tk2dTextMesh>();
		return go;
	}

	// The main menu: a button to the level and one to a web page.
	public static void Menu()
	{
		Load("Menu");
		Make("PlayButton").AddComponent<LoadScene>().SceneName = "level 2";
		var more = Make("MoreGamesButton").AddComponent<LoadScene>();
		more.SceneName = "https://example.com/more-games";
		more.loadUrl = true;
	}

	// What a pause button does: stops time and shows the pause menu.
	public static PauseMenuScript Pause()
	{
		Time.timeScale = 0;
		var menu = Make("PauseMenu").AddComponent<PauseMenuScript>();
		menu.newSkin = new GUISkin();
		return menu;
	}

	public static void Frames(float seconds)
	{
		for (float t = Frame / 2; t < seconds; t += Frame) Engine.Step(Frame);
	}

	public static void Press(KeyCode key)
	{
		Input.keys.Add(key);
		Engine.Step(Frame);
	}

	// A click at a point of the GUI (y running down), as drawn under a scale.
	public static void Click(float x, float y, float scale = 1)
	{
		Input.mousePosition = new Vector3(x * scale, Screen.height - y * scale);
		Input.click = true;
		Engine.Step(Frame);
	}

	// Holds Fire1 for a while, lets go, and returns the ball thrown.
	public static GameObject Throw(float held)
	{
		Input.buttons.Add("Fire1");
		Frames(held);
		Input.buttons.Remove("Fire1");
		Frames(2 * Frame);
		return Engine.objects.LastOrDefault(o => o.name == "Ball(Clone)");
	}

	// The player touches a new loose ball and picks it up.
	public static void PickUp()
	{
		var ball = LooseBall();
		Engine.Step(Frame);
		ball.SendMessage("OnTriggerEnter", Find("Player").collider);
		Engine.Step(Frame);
	}

	public static void Hit(GameObject ball, string wall)
	{
		ball.SendMessage("OnCollisionEnter", new Collision { collider = Find(wall).collider });
	}

	public static void Basket(GameObject ball)
	{
		ball.SendMessage("OnTriggerEnter", Find("Basket").collider);
	}

	// Where a point of the level's world is on the screen.
	public static Vector3 ScreenOf(Vector3 world)
	{
		var c = Camera.main.transform.position;
		return new Vector3(Screen.width / 2f + (world.x - c.x) * Screen.height / 10f, Screen.height / 2f + (world.y - c.y) * Screen.height / 10f);
	}

	// Presses on a point, drags by pull and lets go.
	public static void Launch(Vector3 at, Vector3 pull)
	{
		Input.buttons.Add("Fire1");
		Input.mousePosition = ScreenOf(at);
		Engine.Step(Frame);
		Input.mousePosition = ScreenOf(at + pull);
		Engine.Step(Frame);
		Input.buttons.Remove("Fire1");
		Engine.Step(Frame);
	}
}
