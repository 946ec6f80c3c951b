// The five scenes and the JukeBox prefab, built in code where Unity would load them from its files:
// only the objects, children and field values that the scripts look up or the player touches.
using UnityEngine;
using System.Linq;

public static class Scenes
{
	/// <summary>
	/// Must run before the first Application.LoadLevel, since Host.Load looks scenes up by these
	/// names.
	/// </summary>
	public static void Register()
	{
		Host.RegisterScene("MainMenu", MainMenu);
		Host.RegisterScene("WorldMenu", WorldMenu);
		Host.RegisterScene("LevelMenu", LevelMenu);
		Host.RegisterScene("LoadingScene", LoadingScene);
		Host.RegisterScene("Game", Game);
		Host.RegisterPrefab("JukeBox", JukeBox);
	}

	/// <summary>
	/// The object at a path such as World4/Button, active or not; an active one comes first.
	/// </summary>
	public static GameObject Find(string path)
	{
		string[] parts = path.Split('/', 2);
		// Matches the first part by name over every live object, and OrderBy on !activeInHierarchy
		// puts active ones first because false sorts before true.
		// LevelEndMenu/WindowContainer/Repeat splits into LevelEndMenu and WindowContainer/Repeat,
		// and Transform.Find walks both remaining levels; a missing root or child gives null.
		GameObject go = Host.Objects.Where(g => g.name == parts[0]).OrderBy(g => !g.activeInHierarchy).FirstOrDefault();
		Transform child = parts.Length > 1 && go != null ? go.transform.Find(parts[1]) : null;
		return parts.Length > 1 ? (child == null ? null : child.gameObject) : go;
	}

	/// <summary>
	/// The GameObject constructor already adds the object to the world, so Make only places it; x,
	/// y and z are local to the parent.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent == null ? null : parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Width and height go into localScale, which Transform does not pass on to children.
	/// </summary>
	static GameObject Button(string name, Camera gui, GameObject parent, float x, float y, float width, float height)
	{
		GameObject go = Make(name, parent, x, y);
		go.transform.localScale = new Vector3(width, height, 1);
		go.AddComponent<GUIHandler>().GuiCam = gui;
		return go;
	}

	static GameObject JukeBox()
	{
		GameObject go = new GameObject("JukeBox");
		// The AudioSource sits on the same object as the JukeBox, so GetComponent<AudioSource>
		// from the JukeBox finds it.
		go.AddComponent<AudioSource>();
		go.AddComponent<JukeBox>().musicClips = new[] { new AudioClip("Track1", 5f), new AudioClip("Track2", 5f), new AudioClip("Track3", 5f) };
		return go;
	}

	/// <summary>
	/// Every scene builder runs inside Host.Build, so Awake is sent only after the whole scene
	/// exists and after the field values set here, such as info, worldNumber and levelNumber.
	/// </summary>
	static void MainMenu()
	{
		foreach(string name in new[] { "Play", "Exit", "Zocker", "UnLock", "Rate", "Sound", "Music", "Highscore", "Info" })
		{
			Make(name).AddComponent<MainMenuButton>();
		}
		// GameObject.Find sees only active objects; these lookups work because everything made so
		// far is active.
		GameObject.Find("Sound").AddComponent<UISprite>();
		GameObject.Find("Music").AddComponent<UISprite>();
		Make("Login", GameObject.Find("Highscore"));
		Make("Logout", GameObject.Find("Highscore"));
		GameObject info = Make("InfoBox");
		info.SetActive(false);
		// InfoBox is inactive, so it is handed over through this field rather than found by
		// GameObject.Find.
		GameObject.Find("Info").GetComponent<MainMenuButton>().info = info;
		Make("Background Camera").AddComponent<Camera>().gameObject.AddComponent<CameraMove>();
	}

	static void WorldMenu()
	{
		for(int world = 1; world <= 4; world++)
		{
			// World1 to World4 hold the same five children, so Find needs a path such as
			// World2/Lock.
			GameObject pack = Make("World" + world);
			pack.AddComponent<LevelPack>().worldNumber = world;
			Make("Label", pack).AddComponent<UILabel>();
			Make("bgimage", pack).AddComponent<UISprite>();
			Make("Lock", pack).AddComponent<UISprite>();
			Make("UnLockTodo", pack);
			Make("Button", pack).AddComponent<LevelMenu>();
		}
	}

	static void LevelMenu()
	{
		Make("LevelTimes").AddComponent<LevelTimes>();
		// Level1 to Level10 repeat the same children; each Leaderboard starts inactive but is
		// still reached through its parent, as in Level3/Leaderboard.
		for(int level = 1; level <= 10; level++)
		{
			GameObject icon = Make("Level" + level);
			Make("Label", icon).AddComponent<UILabel>();
			Make("Record", icon).AddComponent<UILabel>();
			Make("Lock", icon).AddComponent<UISprite>();
			GameObject leaderboard = Make("Leaderboard", icon);
			leaderboard.AddComponent<LevelLeaderBoard>();
			leaderboard.SetActive(false);
			GameObject stars = Make("Stars", icon);
			for(int star = 1; star <= 3; star++)
			{
				Make("Star" + star, stars).AddComponent<UISprite>();
			}
			Make("Button", icon).AddComponent<LevelButton>();
			icon.AddComponent<LevelIcon>().levelNumber = level;
		}
	}

	static void LoadingScene()
	{
		GameObject bar = Make("Bar");
		bar.transform.localScale = new Vector3(600, 20, 1);
		bar.AddComponent<UISprite>();
		// The LoadingScene component goes on Bar and gets the UILabel of a separate Loading
		// object.
		bar.AddComponent<LoadingScene>().loading = Make("Loading").AddComponent<UILabel>();
		GameObject info = Make("LoadingInfo");
		info.AddComponent<LoadingInfo>().infos = new[] { Make("Tip1", info), Make("Tip2", info), Make("Tip3", info) };
	}

	static void Game()
	{
		GameObject car = Make("Car");
		car.AddComponent<CarController>();
		// Local to the car: this point is 8 behind it along z and the next 8 ahead, both 3 up; the
		// LookAt point is 1 above its centre.
		Make("Camera Point Forward", car, 0, 3, -8);
		Make("Camera Point Backward", car, 0, 3, 8);
		Make("Camera LookAt", car, 0, 1, 0);
		GameObject cam = Make("02_MainCamera", null, 0, 3, -8);
		cam.AddComponent<Camera>();
		EasyLevelNode node = cam.AddComponent<EasyLevelNode>();
		node.values["Position"] = "5";
		node.values["Rotation"] = "5";
		cam.AddComponent<CamPointFollow>();
		Make("PanCamNode");

		Camera gui = Make("GUICamera").AddComponent<Camera>();
		// Set while building, so scripts reading UICamera.currentCamera in Awake or Start get this
		// camera.
		UICamera.currentCamera = gui;
		Button("Steer", gui, null, 200, 200, 300, 300).AddComponent<BoxCollider>();
		// Only Steer and PanCam get a BoxCollider; PanCam covers 1280 by 720 and is then moved to
		// z 10, while the other buttons stay at z 0.
		Button("PanCam", gui, null, 640, 360, 1280, 720).AddComponent<BoxCollider>().transform.localPosition = new Vector3(640, 360, 10);
		Button("Gas", gui, null, 1150, 150, 268, 207);
		Button("Break", gui, null, 880, 150, 268, 207);
		Button("Handbreak", gui, null, 1150, 400, 267, 242);
		Button("NextCar", gui, null, 1200, 650, 100, 100);

		GameObject endMenu = Make("LevelEndMenu");
		endMenu.AddComponent<LevelEndMenu>();
		// Both menus hold a child named WindowContainer with Repeat and BackToMenu, so a path must
		// start at the menu, as in LevelCrashMenu/WindowContainer/Repeat.
		GameObject window = Make("WindowContainer", endMenu);
		for(int star = 1; star <= 3; star++)
		{
			Make("Star" + star, window).AddComponent<UISprite>();
		}
		Make("LevelTimeNum", window).AddComponent<UILabel>();
		Make("Record", window).AddComponent<UILabel>();
		Button("Repeat", gui, window, 500, 300, 200, 80);
		Button("NextLevel", gui, window, 700, 300, 200, 80);
		Button("BackToMenu", gui, window, 900, 300, 200, 80);
		GameObject crashMenu = Make("LevelCrashMenu");
		crashMenu.AddComponent<LevelCrashMenu>();
		GameObject crashWindow = Make("WindowContainer", crashMenu);
		Button("Repeat", gui, crashWindow, 500, 300, 200, 80);
		Button("BackToMenu", gui, crashWindow, 900, 300, 200, 80);

		// Sits 30 along z from the car, which starts at the origin.
		GameObject checkpoint = Make("Checkpoint", null, 0, 0, 30);
		checkpoint.AddComponent<EasyLevelNode>().values["checkpoint"] = "1";
		checkpoint.AddComponent<Checkpoint>();
		checkpoint.AddComponent<CheckpointHelper>();
		Make("MessageManager").AddComponent<UILabel>().gameObject.AddComponent<MessageManager>();
		Make("Smoke").AddComponent<DestroyTimerScript>();
	}
}
