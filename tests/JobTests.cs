// One test a job of the game, through the example's scenes and input, then the rules they rest on.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test drives the game through text commands and then checks scenes, components, saved
/// settings and the console log. Much of this state is static, so the tests run one at a time.
/// </summary>
public class JobTests : IDisposable
{
	/// <summary>
	/// Collects everything written to the console. Service calls appear there as text lines, and
	/// the tests search this text for them.
	/// </summary>
	private readonly StringWriter output = new StringWriter();

	public JobTests()
	{
		// Redirects standard output into the writer so a test can assert on the log. Error output
		// is thrown away.
		Console.SetOut(output);
		Console.SetError(TextWriter.Null);
		// Clears the host before each test so saved settings, scenes and static game state from an
		// earlier test do not leak in.
		Host.Reset();
		Scenes.Register();
	}

	public void Dispose()
	{
		// Resets again after the test. A test that edits settings or statics then leaves nothing
		// behind for the next one.
		Host.Reset();
	}

	/// <summary>
	/// Runs each command in order through the program. Commands include click, press, release, key,
	/// touch, untouch and wait with a time in seconds.
	/// </summary>
	static void Play(params string[] lines)
	{
		foreach(string line in lines)
		{
			Program.Run(line);
		}
	}

	static void Load(string scene)
	{
		Application.LoadLevel(scene);
		// A short wait after loading lets the new scene's start-up code run before any assertion
		// reads its objects.
		Play("wait 0.1");
	}

	static T Get<T>(string path)
	{
		// Resolves a scene path to an object and returns one of its components.
		return Scenes.Find(path).GetComponent<T>();
	}

	static bool Active(string path)
	{
		// Uses activeInHierarchy, so an object counts as hidden when it or any parent is inactive.
		return Scenes.Find(path).activeInHierarchy;
	}

	static void AssertScene(string scene, GameManager.GameState state)
	{
		Assert.Equal(scene, Host.CurrentScene);
		Assert.Equal(state, GameManager.gamestate);
	}

	[Fact]
	public void PlayFadesToWorldMenu()
	{
		Load("MainMenu");
		Play("click Play", "wait 0.5");
		AssertScene("WorldMenu", GameManager.GameState.WORLDMENU);
	}

	[Fact]
	public void ExitShowsQuitDialogAndZockerOpensPortal()
	{
		Load("MainMenu");
		Play("click Exit", "click Zocker");
		// The dialog text and the opened address are checked only as lines in the console log.
		Assert.Contains("DialogKit.CreateMessageBox quit: Quit? Please take a minute to rate us, if you like the game. [Quit] [Quit and Rate] [Don't Quit]", output.ToString());
		Assert.Contains("OpenURL http://www.android-games-portal.example", output.ToString());
	}

	[Fact]
	public void SoundShowsAndFlipsTheSavedSetting()
	{
		PlayerPrefs.SetString("Sound", "False");
		Load("MainMenu");
		// A false saved flag shows the button dimmed to alpha 0.25. Clicking it turns the button
		// white and writes "True".
		Assert.Equal(0.25f, Get<UISprite>("Sound").alpha);
		Play("click Sound");
		Assert.Equal(Color.white, Get<UISprite>("Sound").color);
		Assert.Equal("True", PlayerPrefs.GetString("Sound"));
		Play("click Sound");
		Assert.Equal("False", PlayerPrefs.GetString("Sound"));
		Assert.Equal(0.25f, Get<UISprite>("Sound").alpha);
	}

	[Fact]
	public void MusicStopsAndStartsTheJukeBox()
	{
		Load("MainMenu");
		AudioSource audio = Get<AudioSource>("JukeBox");
		Assert.True(audio.isPlaying);
		Play("click Music", "wait 0.1");
		Assert.Equal("False", PlayerPrefs.GetString("Music"));
		Assert.Equal(0.25f, Get<UISprite>("Music").alpha);
		Assert.False(audio.isPlaying);
		Play("click Music", "wait 0.1");
		Assert.True(audio.isPlaying);
		// After being restarted, the music must still be playing 5.5 seconds later.
		Play("wait 5.5");
		Assert.True(audio.isPlaying);
	}

	[Fact]
	public void HighscoreSwitchesHeyzap()
	{
		Load("MainMenu");
		Assert.True(Active("Highscore/Login"));
		Play("click Highscore");
		Assert.True(Active("Highscore/Logout"));
		Assert.False(Active("Highscore/Login"));
		Assert.Contains("Heyzap.start 0\nHeyzap.showLeaderboards\n", output.ToString().Replace("\r", ""));
		Assert.Equal("True", PlayerPrefs.GetString("Heyzap"));
		// Records how long the log is now, so the next check looks only at text written after the
		// second click. Logging out must make no further leaderboard calls.
		int length = output.ToString().Length;
		Play("click Highscore");
		Assert.True(Active("Highscore/Login"));
		Assert.Equal("False", PlayerPrefs.GetString("Heyzap"));
		Assert.DoesNotContain("Heyzap", output.ToString().Substring(length));
	}

	[Fact]
	public void UnLockIsNotPaidAndUnlocksNothing()
	{
		Load("MainMenu");
		Play("click UnLock", "wait 0.1");
		Assert.Contains("SmartIAP.Purchase unlockall: not paid", output.ToString());
		Assert.True(GameManager.IsWorldLocked(2));
		Assert.False(PlayerPrefs.HasKey("AdFree"));
	}

	[Fact]
	public void InfoTogglesInfoBox()
	{
		Load("MainMenu");
		Play("click Info");
		Assert.True(Active("InfoBox"));
		Assert.Equal(GameManager.GameState.INFO, GameManager.gamestate);
		Play("click Info");
		Assert.False(Active("InfoBox"));
		Assert.Equal(GameManager.GameState.MAINMENU, GameManager.gamestate);
	}

	[Fact]
	public void RateOpensTheStoresPage()
	{
		Load("MainMenu");
		Play("click Rate");
		Assert.Contains("OpenURL market://details?id=de.alderen.kingsofparking3d", output.ToString());
		// The store is switched directly on the static field. The Samsung case must open no page
		// at all.
		GameManager.CurrStore = GameManager.STORE.AMAZON;
		Play("click Rate");
		Assert.Contains("OpenURL http://www.amazon.com/gp/mas/dl/android?p=de.alderen.kingsofparking3d", output.ToString());
		GameManager.CurrStore = GameManager.STORE.SAMSUNG;
		int length = output.ToString().Length;
		Play("click Rate");
		Assert.DoesNotContain("OpenURL", output.ToString().Substring(length));
	}

	[Fact]
	public void StartUpCreatesGameManagerAndJukeBox()
	{
		Load("MainMenu");
		Assert.NotNull(GameObject.Find("000_GameManager"));
		Assert.NotNull(GameObject.Find("JukeBox"));
		AssertScene("MainMenu", GameManager.GameState.MAINMENU);
		Assert.Equal(1, GameManager.CurrentLevel);
		Assert.Equal(CarController.ControllState.BUTTON, GameManager.CarControllstate);
		// Carriage returns are stripped so the expected newline sequence matches on any platform.
		// The leaderboard service is not started while its saved flag is absent.
		Assert.Contains("AdmobAd.LoadBannerAd Banner Center\nAdmobAd.SetTestMode False\nHeyzapAds.start 0\n", output.ToString().Replace("\r", ""));
		Assert.DoesNotContain("Heyzap.start", output.ToString());
	}

	[Fact]
	public void SavedSettingsDecideAdsAndHeyzap()
	{
		// An "AdFree" value of "False" stops the banner ad from loading. A saved "True"
		// leaderboard flag starts that service and shows the logout button.
		PlayerPrefs.SetString("AdFree", "False");
		PlayerPrefs.SetString("Heyzap", "True");
		Load("MainMenu");
		Assert.DoesNotContain("AdmobAd.LoadBannerAd", output.ToString());
		Assert.Contains("HeyzapAds.start 0\nHeyzap.start 0\n", output.ToString().Replace("\r", ""));
		Assert.True(Active("Highscore/Logout"));
	}

	[Fact]
	public void BackKeyStepsBackToTheQuitDialog()
	{
		Load("MainMenu");
		// The state is set by hand while the main menu is shown, so the first escape is decided by
		// the game state and not by the scene. Each escape steps back one menu. With the info box
		// open, escape closes only the box. The quit dialog appears only on the escape after that.
		GameManager.gamestate = GameManager.GameState.LEVELMENU;
		Play("key escape", "wait 0.5");
		AssertScene("WorldMenu", GameManager.GameState.WORLDMENU);
		Play("key escape", "wait 0.5");
		AssertScene("MainMenu", GameManager.GameState.MAINMENU);
		Play("click Info", "key escape");
		Assert.False(Active("InfoBox"));
		Assert.Equal(GameManager.GameState.MAINMENU, GameManager.gamestate);
		Assert.DoesNotContain("DialogKit", output.ToString());
		Play("key escape");
		Assert.Contains("DialogKit.CreateMessageBox quit: Quit?", output.ToString());
	}

	[Fact]
	public void BackKeyInALevelGoesToLevelMenu()
	{
		Load("MainMenu");
		// Goes through the menus into level 1. The wait of 4 seconds covers the loading scene.
		Play("click Play", "wait 0.5", "click World1/Button", "wait 0.5", "click Level1/Button", "wait 4");
		AssertScene("Game", GameManager.GameState.GAME);
		Play("key escape", "wait 0.5");
		AssertScene("LevelMenu", GameManager.GameState.LEVELMENU);
		Assert.Contains("AdmobAd.LoadInterstitialAd True", output.ToString());
	}

	static void AssertWorld(int world, bool locked)
	{
		Assert.Equal(locked, Get<LevelPack>("World" + world).locked);
		// A locked world shows its lock sprite, halves the red channel of its background and shows
		// its unlock hint.
		Assert.Equal(locked ? 1f : 0f, Get<UISprite>("World" + world + "/Lock").alpha);
		Assert.Equal(locked ? 0.5f : 1f, Get<UISprite>("World" + world + "/bgimage").color.r);
		Assert.Equal(locked, Active("World" + world + "/UnLockTodo"));
	}

	[Fact]
	public void WorldLocksFollowTheSavedFlags()
	{
		// Worlds 1 and 2 both count as unlocked whether their saved value is "True" or "False",
		// while worlds 3 and 4 have no key and stay locked.
		PlayerPrefs.SetString("World1", "True");
		PlayerPrefs.SetString("World2", "False");
		Load("WorldMenu");
		AssertWorld(1, false);
		AssertWorld(2, false);
		AssertWorld(3, true);
		AssertWorld(4, true);
		// Clears all state before setting the liked flag. The main menu is then loaded first,
		// since its start-up creates the game manager, and the flag alone unlocks world 4.
		Host.Reset();
		PlayerPrefs.SetString("LikedFB", "True");
		Load("MainMenu");
		Load("WorldMenu");
		AssertWorld(4, false);
	}

	[Fact]
	public void OpenWorldOpensLevelMenuLockedWorldDoesNothing()
	{
		GameManager.UnlockWorld(2, false);
		Load("WorldMenu");
		// Clicking the locked world 3 leaves the scene unchanged. The unlocked world 2 opens its
		// level menu and becomes the current world.
		Play("click World3/Button", "wait 0.5");
		Assert.Equal("WorldMenu", Host.CurrentScene);
		Play("click World2/Button", "wait 0.5");
		AssertScene("LevelMenu", GameManager.GameState.LEVELMENU);
		Assert.Equal(2, GameManager.CurrentWorld);
	}

	[Fact]
	public void LockedWorld4OpensSocialPageThenUnlocks()
	{
		Load("WorldMenu");
		// The page opens at once, but world 4 is still locked 0.5 seconds after the click. It is
		// unlocked by 1.1 seconds, and "World4" is then saved as "False".
		Play("click World4/Button", "wait 0.5");
		Assert.Contains("OpenURL https://www.facebook.com/pages/Alderen/556584697745493", output.ToString());
		AssertWorld(4, true);
		Play("wait 0.6");
		AssertWorld(4, false);
		Assert.Equal("True", PlayerPrefs.GetString("LikedFB"));
		Assert.Equal("False", PlayerPrefs.GetString("World4"));
	}

	static void AssertStars(int level, int stars)
	{
		for(int star = 1; star <= 3; star++)
		{
			// Star n is visible exactly when n is at most the star count. For example, 2 stars
			// shows Star1 and Star2 and hides Star3.
			Assert.Equal(star <= stars ? 1f : 0f, Get<UISprite>("Level" + level + "/Stars/Star" + star).alpha);
		}
	}

	[Fact]
	public void IconsShowLocksRecordsAndStrictStars()
	{
		// The same 30-second time earns 2 stars on level 1 but only 1 on level 3, so the star
		// limits differ per level. Levels 1 to 3 have times, level 4 is open without a record, and
		// level 5 is locked.
		GameManager.SaveLevelTime(1, 1, 30f);
		GameManager.SaveLevelTime(1, 2, 19f);
		GameManager.SaveLevelTime(1, 3, 30f);
		PlayerPrefs.SetString("Heyzap", "True");
		Load("MainMenu");
		Load("LevelMenu");
		Assert.Equal("00:30:00", Get<UILabel>("Level1/Record").text);
		AssertStars(1, 2);
		AssertStars(2, 3);
		AssertStars(3, 1);
		Assert.Equal("No Record", Get<UILabel>("Level4/Record").text);
		AssertStars(4, 0);
		Assert.True(Active("Level4/Leaderboard"));
		Assert.True(Get<LevelIcon>("Level5").locked);
		Assert.Equal(1f, Get<UISprite>("Level5/Lock").alpha);
		Assert.Equal(0f, Get<UILabel>("Level5/Label").alpha);
		Assert.Equal(0f, Get<UILabel>("Level5/Record").alpha);
		Assert.False(Active("Level5/Stars"));
		Assert.False(Active("Level5/Leaderboard"));
	}

	[Fact]
	public void OpenLevelLoadsLockedLevelDoesNothing()
	{
		Load("LevelMenu");
		// With no saved times, only level 1 is open. Clicking level 2 stays in the menu, while
		// level 1 goes to the loading scene.
		Play("click Level2/Button", "wait 0.5");
		Assert.Equal("LevelMenu", Host.CurrentScene);
		Play("click Level1/Button", "wait 0.5");
		AssertScene("LoadingScene", GameManager.GameState.LOADING);
		Assert.Equal(1, GameManager.CurrentLevel);
	}

	[Fact]
	public void LeaderboardShowsTheLevelsId()
	{
		PlayerPrefs.SetString("Heyzap", "True");
		Load("MainMenu");
		// Setting world 2 before the level menu loads makes its first level report the leaderboard
		// id checked below.
		GameManager.CurrentWorld = 2;
		Load("LevelMenu");
		Play("click Level1/Leaderboard");
		Assert.Contains("Heyzap.showLeaderboards LE8", output.ToString());
	}

	[Fact]
	public void LoadingShowsLevelTipAndBarThenGame()
	{
		Load("MainMenu");
		GameManager.CurrentLevel = 3;
		Load("LoadingScene");
		Assert.Equal("LOADING LEVEL: 3", Get<UILabel>("Loading").text);
		// Exactly one of the three tips must be active.
		Assert.Single(new[] { "Tip1", "Tip2", "Tip3" }, tip => Active("LoadingInfo/" + tip));
		Play("wait 1.3");
		// The bar has started growing by 1.3 seconds and keeps growing 0.3 seconds later. About
		// 2.7 seconds after loading, the game scene is running.
		float early = Scenes.Find("Bar").transform.localScale.x;
		Play("wait 0.3");
		Assert.True(Scenes.Find("Bar").transform.localScale.x > early && early > 0);
		Play("wait 1");
		AssertScene("Game", GameManager.GameState.GAME);
	}

	[Fact]
	public void PedalsScaleAndDriveTheCar()
	{
		Load("Game");
		CarController car = Get<CarController>("Car");
		Play("press Gas", "wait 1.5");
		// A pressed pedal is scaled to 0.9 of its rest size. For example, 268 × 0.9 = 241.2, 207 ×
		// 0.9 = 186.3, and for the handbrake 267 × 0.9 = 240.3 and 242 × 0.9 = 217.8.
		Assert.Equal(new Vector3(241.2f, 186.3f, 1), Scenes.Find("Gas").transform.localScale);
		Assert.True(car.currentSpeed > 12 && car.transform.position.z > 0);
		Play("release Gas", "press Break", "wait 0.5");
		Assert.Equal(new Vector3(268, 207, 1), Scenes.Find("Gas").transform.localScale);
		Assert.Equal(new Vector3(241.2f, 186.3f, 1), Scenes.Find("Break").transform.localScale);
		Play("wait 2");
		// After holding the brake for 2.5 seconds, the speed is below -12, so the car is
		// reversing. The handbrake then brings it to exactly 0 within one second.
		Assert.True(car.currentSpeed < -12);
		Play("release Break", "press Handbreak", "wait 1");
		Assert.Equal(new Vector3(240.3f, 217.8f, 1), Scenes.Find("Handbreak").transform.localScale);
		Assert.Equal(0, car.currentSpeed);
		Play("release Handbreak", "wait 0.5");
		Assert.Equal(new Vector3(267, 242, 1), Scenes.Find("Handbreak").transform.localScale);
	}

	/// <summary>
	/// Touches the wheel at each angle, clockwise from up, and returns the car's steer.
	/// </summary>
	static float Steer(params float[] angles)
	{
		Play("press Steer");
		foreach(float angle in angles)
		{
			// Turns degrees clockwise from up into a point on a circle of radius 100 around (200,
			// 200). For example, 0 gives (200, 300) and 90 gives (300, 200). Invariant formatting
			// with three decimals keeps a dot as the separator in any culture.
			double a = angle * Math.PI / 180;
			Play(FormattableString.Invariant($"touch {200 + 100 * Math.Sin(a):F3} {200 + 100 * Math.Cos(a):F3}"));
		}
		return Get<CarController>("Car").currentsteer;
	}

	[Fact]
	public void SteeringWheelTurnsTheCarAndEasesBack()
	{
		Load("Game");
		// Turning the wheel 90 degrees clockwise gives a steer of 30. The wheel's z angle then
		// reads 270, because clockwise is negative z and the angle is wrapped.
		Assert.Equal(30f, Steer(0, 90), 3);
		Assert.Equal(270f, Scenes.Find("Steer").transform.eulerAngles.z, 2);
		Play("press Gas", "wait 1");
		float heading = Scenes.Find("Car").transform.eulerAngles.y;
		Assert.True(heading > 5 && heading < 90);
		Play("untouch", "release Steer", "wait 2");
		// After letting go, the steer eases back to zero within 2 seconds. It is checked to whole
		// units.
		Assert.Equal(0f, Get<CarController>("Car").currentsteer, 0);
	}

	[Fact]
	public void SteeringWheelCrossesTheSeamAndStopsAt270()
	{
		Load("Game");
		Assert.Equal(15f, Steer(270, 315, 0, 45), 3);
		Play("untouch");
		// Eleven clockwise points turn the wheel 450 degrees, but the steer stops at 90. Nine
		// counter-clockwise points turn it 360 degrees the other way and stop at -90.
		Assert.Equal(90f, Steer(0, 45, 90, 135, 180, 225, 270, 315, 0, 45, 90), 3);
		Play("untouch");
		Assert.Equal(-90f, Steer(0, 315, 270, 225, 180, 135, 90, 45, 0), 3);
	}

	static void AssertCameraAt(string point)
	{
		Transform cam = Scenes.Find("02_MainCamera").transform;
		Vector3 lookAt = Scenes.Find("Car/Camera LookAt").transform.position;
		// The camera must sit within 1.5 units of the named point. Moving forward from it by its
		// distance to the look-at point must land within 0.1 of that point, so it is facing the
		// point.
		Assert.True(Vector3.Distance(cam.position, Scenes.Find("Car/" + point).transform.position) < 1.5f);
		Assert.True(Vector3.Distance(cam.position + cam.forward * Vector3.Distance(cam.position, lookAt), lookAt) < 0.1f);
	}

	[Fact]
	public void ChaseCameraFollowsTheDrivingSideWithADeadBand()
	{
		Load("Game");
		Play("press Gas", "wait 2", "release Gas", "press Handbreak", "wait 1");
		AssertCameraAt("Camera Point Forward");
		Play("release Handbreak", "press Break", "wait 2");
		Play("release Break", "press Handbreak", "wait 1");
		AssertCameraAt("Camera Point Backward");
		// A short forward drive after reversing leaves the camera at the backward point. This
		// shows the switch has a dead band and does not follow every change of direction.
		Play("release Handbreak", "press Gas", "wait 1", "release Gas", "press Handbreak", "wait 1");
		AssertCameraAt("Camera Point Backward");
	}

	[Fact]
	public void PanCamFreesTheCameraAndNextCarReturns()
	{
		Load("Game");
		Vector3 chase = Scenes.Find("02_MainCamera").transform.position;
		// A touch away from the controls shows the free-camera message and enlarges the next-car
		// button. Dragging and waiting a second frees the camera and moves it, fades the message,
		// and returns the button to 100 × 100.
		Play("touch 800 600", "wait 0.2");
		Assert.Equal("FREE CAMERA", Get<UILabel>("MessageManager").text);
		Assert.Equal(1f, Get<UILabel>("MessageManager").alpha);
		Assert.True(Scenes.Find("NextCar").transform.localScale.x > 100);
		Play("touch 1000 600", "wait 1");
		Assert.False(Get<CamPointFollow>("02_MainCamera").camEnabled);
		Assert.True(Vector3.Distance(chase, Scenes.Find("02_MainCamera").transform.position) > 1);
		Assert.Equal(0f, Get<UILabel>("MessageManager").alpha);
		Assert.Equal(new Vector3(100, 100, 1), Scenes.Find("NextCar").transform.localScale);
		// Clicking the button hands the camera back to the chase view and hides the button.
		Play("untouch", "click NextCar", "wait 0.1");
		Assert.True(Get<CamPointFollow>("02_MainCamera").camEnabled);
		Assert.False(Active("NextCar"));

		// A chase camera that looks slightly up keeps its pitch when the free camera starts.
		Scenes.Find("Car/Camera LookAt").transform.localPosition = new Vector3(0, 4, 0);
		Play("wait 2");
		chase = Scenes.Find("02_MainCamera").transform.position;
		Play("touch 800 600", "wait 1");
		Assert.True(Vector3.Distance(chase, Scenes.Find("02_MainCamera").transform.position) < 0.5f);
	}

	[Fact]
	public void CheckpointFollowsItsNodeAndTimerDestroys()
	{
		Load("Game");
		Assert.Equal(1, Get<Checkpoint>("Checkpoint").CheckPointNumber);
		Get<EasyLevelNode>("Checkpoint").values["checkpoint"] = "4";
		// The checkpoint rereads its node's value and shows 4 within about 1.95 seconds of
		// loading. The smoke object still exists at that point and is destroyed by about 2.05
		// seconds.
		Play("wait 1.85");
		Assert.Equal(4, Get<Checkpoint>("Checkpoint").CheckPointNumber);
		Assert.NotNull(Scenes.Find("Smoke"));
		Play("wait 0.1");
		Assert.Null(Scenes.Find("Smoke"));
	}

	[Fact]
	public void CameraMoveTurnsAboutUp()
	{
		Load("MainMenu");
		Play("wait 1");
		// 0.11 radians is about 6.3 degrees of turn about world up, checked to one decimal.
		Assert.Equal(0.11f * Mathf.Rad2Deg, Scenes.Find("Background Camera").transform.eulerAngles.y, 1);
	}

	[Fact]
	public void EndAndCrashWindows()
	{
		Load("Game");
		Assert.False(Active("LevelEndMenu/WindowContainer"));
		Assert.False(Active("LevelCrashMenu/WindowContainer"));
		// The record flag makes the record label visible. Two stars shows Star2 and hides Star3.
		Get<LevelEndMenu>("LevelEndMenu").makeStars(2, 75.456f, true);
		Get<LevelCrashMenu>("LevelCrashMenu").makeCrash();
		Assert.True(Active("LevelEndMenu/WindowContainer"));
		// 75.456 seconds is shown as minutes, seconds and hundredths: 01:15:45.
		Assert.Equal("01:15:45", Get<UILabel>("LevelEndMenu/WindowContainer/LevelTimeNum").text);
		Assert.Equal(1f, Get<UILabel>("LevelEndMenu/WindowContainer/Record").alpha);
		Assert.Equal(1f, Get<UISprite>("LevelEndMenu/WindowContainer/Star2").alpha);
		Assert.Equal(0f, Get<UISprite>("LevelEndMenu/WindowContainer/Star3").alpha);
		Assert.True(Active("LevelCrashMenu/WindowContainer"));
	}

	[Fact]
	public void RepeatReloadsTheLevel()
	{
		Load("MainMenu");
		GameManager.CurrentLevel = 3;
		Load("Game");
		Play("click Repeat", "wait 0.5");
		AssertScene("LoadingScene", GameManager.GameState.LOADING);
		Assert.Equal(3, GameManager.CurrentLevel);
		Play("wait 3");
		AssertScene("Game", GameManager.GameState.GAME);
	}

	[Fact]
	public void NextLevelThenNextWorldThenWorldMenu()
	{
		Load("MainMenu");
		GameManager.CurrentLevel = 4;
		Load("Game");
		Play("click NextLevel", "wait 0.5");
		AssertScene("LoadingScene", GameManager.GameState.LOADING);
		// Level 4 leads on to level 5. Level 10, as the last one, goes to the world menu with the
		// next world current and unlocked.
		Assert.Equal(5, GameManager.CurrentLevel);
		GameManager.CurrentLevel = 10;
		Load("Game");
		Play("click NextLevel", "wait 0.5");
		AssertScene("WorldMenu", GameManager.GameState.WORLDMENU);
		Assert.Equal(2, GameManager.CurrentWorld);
		Assert.False(GameManager.IsWorldLocked(2));
		GameManager.CurrentWorld = 3;
		Load("Game");
		Play("click NextLevel", "wait 0.5");
		AssertScene("WorldMenu", GameManager.GameState.WORLDMENU);
		Assert.Equal(3, GameManager.CurrentWorld);
		// Finishing world 3 keeps world 3 current and leaves world 4 locked.
		Assert.True(GameManager.IsWorldLocked(4));
	}

	[Fact]
	public void BackToMenuGoesToLevelMenu()
	{
		Load("Game");
		Play("click BackToMenu", "wait 0.5");
		AssertScene("LevelMenu", GameManager.GameState.LEVELMENU);
		Assert.Contains("AdmobAd.LoadInterstitialAd True", output.ToString());
	}

	[Fact]
	public void LevelTimesAreSavedAndLoaded()
	{
		// A missing time reads as -1, and the level counts as not existing until a time is saved.
		Assert.Equal(-1f, GameManager.LoadLevelTime(2, 3));
		Assert.False(GameManager.CheckIfLevelExists(2, 3));
		GameManager.SaveLevelTime(2, 3, 42.5f);
		Assert.Equal(42.5f, GameManager.LoadLevelTime(2, 3));
		Assert.True(GameManager.CheckIfLevelExists(2, 3));
	}

	[Fact]
	public void WorldLocksAndUnlockAll()
	{
		Load("MainMenu");
		Assert.True(GameManager.IsWorldLocked(2));
		GameManager.UnlockWorld(2, false);
		Assert.False(GameManager.IsWorldLocked(2));
		// Unlocking everything also turns ads off, saves "AdFree" as "False" and hides the banner.
		GameManager.UnlockAll();
		Assert.False(GameManager.IsWorldLocked(3) || GameManager.IsWorldLocked(4));
		Assert.False(GameManager.UseAds);
		Assert.Equal("False", PlayerPrefs.GetString("AdFree"));
		Assert.Contains("AdmobAd.HideBannerAd", output.ToString());
	}

	[Fact]
	public void FormatTimeDropsHours()
	{
		Assert.Equal("01:15:45", GameManager.FormatTime(75.456f));
		// Hours are dropped. For example, 3700 seconds is 61:40, which is shown as 01:40:00.
		Assert.Equal("01:40:00", GameManager.FormatTime(3700f));
	}
}
