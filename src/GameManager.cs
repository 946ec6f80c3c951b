/*
 * Holds game-wide settings and progress in one persistent object, reached through static
 * properties that each go through the Instance getter. The getter looks up the object named
 * "000_GameManager" on every access and creates it with defaults if none is found. Awake keeps the
 * object across scene loads and starts the JukeBox; Start then reads saved preferences and starts
 * the ad services. Static helpers store settings, level times and world locks in PlayerPrefs, show
 * ads, format times and load scenes through AutoFade. Update maps the Escape key to a step back
 * through the menus.
 */
using UnityEngine;
using System;

public class GameManager : MonoBehaviour
{
	private static GameManager m_Instance = null;

	/// <summary>
	/// Searches the scene by name on each access. If the named object exists but has no
	/// GameManager, a new object with the same name is created.
	/// </summary>
	private static GameManager Instance
	{
		get
		{
			GameObject go = GameObject.Find("000_GameManager");
			if(go != null)
			{
				m_Instance = go.GetComponent<GameManager>();	
			}
			
			if(m_Instance == null)
			{
				// A newly created manager starts on the main menu at level 1 with button controls.
				m_Instance = new GameObject("000_GameManager").AddComponent<GameManager>();	
				m_Instance.m_gamestate = GameState.MAINMENU;
				m_Instance.currentLevel = 1;
				m_Instance.controllstate = CarController.ControllState.BUTTON;
				
				
			}
			return m_Instance;
		} 	
	}
	
	public enum GameState 
	{
		GAME,
		LEVELMENU,
		DEAD,
		FINISHED,
		PAUSE,
		WORLDMENU,
		MAINMENU,
		LOADING,
		INFO,
	}
	
	public enum STORE
	{
		AMAZON,
		GOOGLE,
		SAMSUNG,
		SLIDEME, 			
		OPERA,
		YANEX,
	}
	
	public int currentLevel = 1;
	public int currentWorld = 1;
	public int currentScore = 0;
	private bool initialized = false;
	
	public bool likedFB;
	
	public int carNum = 0;
	
	public bool debug = false;
	
	public GameState m_gamestate;
	public CarController.ControllState controllstate = CarController.ControllState.BUTTON;
	
	public bool useSound =  true;
	public bool useMusic = true;
	public bool useAds = true;
	public bool useHeyZap = true;
	
	public float blendTime = 0.25f;
	
	public string aIDBanner = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
	public string aIDInterstitial = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
	
	/// <summary>
	/// Last level number of each world, indexed by world minus one; maxWorlds sets how far
	/// NextLevel can advance through the worlds.
	/// </summary>
	public int[] maxLevel = {10, 10, 10, 10};
	public int maxWorlds = 3;
	public STORE store = STORE.GOOGLE;
	
	public static GameState gamestate
	{
		get { return Instance.m_gamestate; }
		set { Instance.m_gamestate = value; }
	}
	public static bool DEBUG
	{
		get { return Instance.debug; }
		set { Instance.debug = value; }
	}
	
	public static CarController.ControllState CarControllstate
	{
		get { return Instance.controllstate; }
		set { Instance.controllstate = value; }
	}
	
	public static STORE CurrStore
	{
		get {return Instance.store;}
		set {Instance.store = value;}
	}
		
	public static bool UseSound
	{
		get {return Instance.useSound;}
		set {Instance.useSound = value;}
	}
	
	public static int[] MaxLevel
	{
		get {return Instance.maxLevel;}
		set {Instance.maxLevel = value;}	
	}
	
	public static int MaxWorld
	{
		get {return Instance.maxWorlds;}
		set {Instance.maxWorlds = value;}	
	}
	
	public static float BlendTime
	{
		get {return Instance.blendTime;}
		set {Instance.blendTime = value;}
	}
	
	public static bool LikedFB
	{
		get {return Instance.likedFB;}
		set {Instance.likedFB = value;}
	}
	
	public static bool UseMusic
	{
		get {return Instance.useMusic;}
		set {Instance.useMusic = value;}
	}
	
	public static bool UseAds
	{
		get {return Instance.useAds;}
		set {Instance.useAds = value;}
	}
	
	public static bool UseHeyZap
	{
		get {return Instance.useHeyZap;}
		set {Instance.useHeyZap = value;}
	}
	
	public static bool Initialized
	{
		get {return Instance.initialized;}
	}
	
	public static int CurrentLevel
	{
		get {return Instance.currentLevel;}
		set {Instance.currentLevel = value;}
	}
	
	public static int CurrentWorld
	{
		get {return Instance.currentWorld;}
		set {Instance.currentWorld = value;}
	}
	
	public static int CurrentScore
	{
		get {return Instance.currentScore;}
		set {Instance.currentScore = value;}
	}
	
	public static int CurrentCar
	{
		get { return Instance.carNum; }
		set { Instance.carNum = value; }
	}
	
	void Awake () {
		

		DontDestroyOnLoad(this);
		m_Instance = this;	
		// JukeBox.Instance creates the persistent music object if the scene has none.
		JukeBox.Instance().Init();
	}
	

	// Use this for initialization
	void Start ()
	{
		m_Instance = this;
		
		// Settings hold the field defaults until Start restores them from PlayerPrefs; the current
		// level is not restored.
		Instance.useAds = LoadUseAds();
		Instance.useSound = LoadUseSound();
		Instance.useMusic = LoadUseMusic();
		Instance.useHeyZap = LoadUseHeyZap();				
		Instance.likedFB = LoadLikedFB();
		Instance.currentWorld = LoadCurrentWorld();
		
		if(Instance.useAds)
		{
			makeBannerAd();
		}
		
		
		// The first ad service always starts; the second starts only when its saved flag is true.
		HeyzapAds.start(HeyzapAds.FLAG_NO_OPTIONS);
		if(Instance.useHeyZap)
		{				
			Heyzap.start(Heyzap.FLAG_NO_OPTIONS);
		}
		
	}
	
	public static void LoadLevel(int levelNumber)
	{
		
		AutoFade.LoadLevel("LoadingScene", BlendTime, BlendTime, Color.black);
		Instance.currentLevel = levelNumber;
		
	}
	

	
	/// <summary>
	/// Unlocks worlds 2 to 4, turns ads off both for this session and in saved preferences, and
	/// hides the banner.
	/// </summary>
	public static void UnlockAll()
	{
		
		UnlockWorld(2, false);
		UnlockWorld(3, false);
		UnlockWorld(4, false);
		SaveUseAds(false);
		UseAds = false;
		
		AdmobAd.Instance().HideBannerAd();
	}
	
	public static float LoadLevelTime(int world, int level)
	{
		// The key combines world and level; for example, world 2 level 5 uses "World2Level5". The
		// value -1 means no time is saved, and CheckIfLevelExists tests the same key.
		return PlayerPrefs.GetFloat("World" + world + "Level" + level, -1);
	}
	
	public static int LoadCurrentWorld()
	{		
		return PlayerPrefs.GetInt("CurrentWorld", 1);
	}
	
	public static void SaveCurrentWorld(int pWorld)
	{
		PlayerPrefs.SetInt("CurrentWorld", pWorld);	
	}
	
	public static bool LoadUseAds()
	{
		// Flags are stored as "True"/"False" strings and read back with Boolean.Parse, which
		// ignores case. The "AdFree" key holds the useAds value itself, so true means ads are
		// shown.
		return Boolean.Parse(PlayerPrefs.GetString("AdFree", "true"));
	}
	
	public static void SaveUseAds(bool useads)
	{
		PlayerPrefs.SetString("AdFree", "" + useads);
	}
	
	public static bool LoadUseHeyZap()
	{
		return Boolean.Parse(PlayerPrefs.GetString("Heyzap", "false"));
	}
	
	public static void SaveUseHeyZap(bool useHeyzap)
	{
		PlayerPrefs.SetString("Heyzap", "" + useHeyzap);
	}
	
	public static bool LoadLikedFB()
	{
		return Boolean.Parse(PlayerPrefs.GetString("LikedFB", "false"));
	}
	
	public static void SaveLikedFB(bool plikedFB)
	{
		PlayerPrefs.SetString("LikedFB", "" + plikedFB);
	}
	
	public static bool LoadUseMusic()
	{
		return Boolean.Parse(PlayerPrefs.GetString("Music", "true"));
	}
	
	public static void SaveUseMusic(bool useMusic)
	{
		PlayerPrefs.SetString("Music", "" + useMusic);
	}
	
	public static bool LoadUseSound()
	{
		return Boolean.Parse(PlayerPrefs.GetString("Sound", "true"));
	}
	
	public static void SaveUseSound(bool useSound)
	{
		PlayerPrefs.SetString("Sound", "" + useSound);
	}
	
	public static void SaveLevelTime(int world, int level, float time)
	{
		PlayerPrefs.SetFloat("World" + world + "Level" + level, time);
	}
	
	public static bool CheckIfLevelExists(int world, int level)
	{
		return PlayerPrefs.HasKey("World" + world +  "Level" + level);
	}
	
	public static void UnlockWorld(int world, bool locked)
	{
		// A world that was never written reads as locked in IsWorldLocked, whose default is
		// "true".
		PlayerPrefs.SetString("World" + world, "" + locked);
	}
	
	public static bool IsWorldLocked(int world)
	{
		return Boolean.Parse(PlayerPrefs.GetString("World" + world, "true"));
	}
	
	public static string FormatTime(float fTime)
	{
		// Hours are not shown. For example, 75.346 s gives 1 minute, 15 seconds and 346 ms, which
		// formats as "01:15:34".
		TimeSpan t = TimeSpan.FromSeconds(fTime);
		
		return string.Format("{0:00}:{1:00}:{2:00}", t.Minutes, t.Seconds, t.Milliseconds/10);
	}
	
	public static void makeInterstitial()
	{
		if(Instance.useAds)
		{
			AdmobAd.Instance().LoadInterstitialAd(true);	
		}
		
	}
	
	public static void makeInterstitialGame()
	{
		if(Instance.useAds)
		{
			// Shows an interstitial on about one call in three, when the value in 0..3 is above 2.
			if(UnityEngine.Random.Range(0f, 3f) > 2)
			{
				AdmobAd.Instance().LoadInterstitialAd(true);
			}			
		}
		
	}
	
	public static void makeBannerAd()
	{
		AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.Banner, AdmobAd.AdLayout.Center);
		
		// Test mode follows the debug flag and is set after the banner request.
		if(Instance.debug)
		{
			AdmobAd.Instance().SetTestMode(true);
		}
		else
		{
			AdmobAd.Instance().SetTestMode(false);
		}
	}
	

	// Update is called once per frame
	void Update ()
	{		
		// Escape leaves a game or result screen for the level menu with an interstitial, and goes
		// back from the level menu to the world menu and from the world menu to the main menu.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			switch(gamestate)
			{
				case GameState.DEAD:
				makeInterstitial();
					gamestate = GameState.LEVELMENU;
					AutoFade.LoadLevel("LevelMenu", Instance.blendTime, Instance.blendTime, Color.black);
					break;
				case GameState.FINISHED:
				makeInterstitial();
					gamestate = GameState.LEVELMENU;
					AutoFade.LoadLevel("LevelMenu", Instance.blendTime, Instance.blendTime, Color.black);
					break;
				case GameState.GAME:
					makeInterstitial();
					gamestate = GameState.LEVELMENU;
					AutoFade.LoadLevel("LevelMenu", Instance.blendTime, Instance.blendTime, Color.black);
					break;
				case GameState.LEVELMENU:
					gamestate = GameState.WORLDMENU;
					AutoFade.LoadLevel("WorldMenu", Instance.blendTime, Instance.blendTime, Color.black);
					break;
				case GameState.WORLDMENU:
				gamestate = GameState.MAINMENU;
					AutoFade.LoadLevel("MainMenu", Instance.blendTime, Instance.blendTime, Color.black);
					break;
				case GameState.MAINMENU:
					// On the main menu, Escape opens a dialog identified as "quit" instead of
					// changing state.
					NativeToolbox.DialogKit.CreateMessageBox("quit", "Quit?", "Please take a minute to rate us, if you like the game.", NativeToolbox.DialogKit.DialogIconType.DIALOG_ICON_NONE, "Quit", "Quit and Rate", "Don't Quit");
					break;
				case GameState.INFO:
					// GameObject.Find only returns active objects, so nothing changes if the info
					// box is already hidden.
					GameObject go = GameObject.Find("InfoBox");
					if(go != null)
					{
						go.SetActive(false);
						gamestate = GameState.MAINMENU;
					}
					break;
			}
		}
	}
}
