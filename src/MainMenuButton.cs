/*
 * One script serves every main-menu button and chooses its behaviour from the GameObject's name.
 * Start loads the saved music, sound and leaderboard settings for the matching buttons and sets
 * their look. OnClick then toggles and saves those settings, changes scene or game state, or opens
 * dialogs, store pages and purchases.
 */
using UnityEngine;
using NativeToolbox;

public class MainMenuButton : MonoBehaviour {

	private UISprite music;
	private UISprite sound;
	private GameObject login;
	private GameObject logout;

	/// <summary>
	/// Colour of a switched-off toggle: white at a quarter opacity.
	/// </summary>
	private Color off = new Color(1f,1f,1f,0.25f);
	
	public GameObject info;
	
	// Use this for initialization
	void Start () {
		switch(gameObject.name)
      	{
	      case "Music":
				PlayerPrefs.Save();
				GameManager.UseMusic = GameManager.LoadUseMusic();
	
				// The music and sound sprites are fetched only for buttons with those names, and
				// those are the only buttons whose clicks use them.
				music = GameObject.Find("Music").GetComponent<UISprite>();
				if(GameManager.UseMusic){
					music.color = Color.white;
				}else{
					music.color=off;
				}
	        break;
	      	case "Sound":
				GameManager.UseSound = GameManager.LoadUseSound();
	
				sound = GameObject.Find("Sound").GetComponent<UISprite>();
				if(GameManager.UseSound){
					sound.color = Color.white;
				}else{
					sound.color=off;
				}
	        break;
			
			
			case "Highscore":
				
				GameManager.UseHeyZap = GameManager.LoadUseHeyZap();
	
	
				// Login and Logout are children of this button; the one shown matches the saved
				// setting.
				login = gameObject.transform.Find("Login").gameObject;
				logout = gameObject.transform.Find("Logout").gameObject;
				if(GameManager.UseHeyZap){
					login.SetActive(false);
					logout.SetActive(true);
				}else{
					login.SetActive(true);
					logout.SetActive(false);
				}
	        break;
			
			default:
	        break;
    	};
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick(){

		switch(gameObject.name)
    	{
     	 case "Play":
			GameManager.gamestate =  GameManager.GameState.WORLDMENU;
			AutoFade.LoadLevel("WorldMenu", GameManager.BlendTime, GameManager.BlendTime, Color.black);
          break;
      	case "Exit":
			// Creates a dialog identified as "quit" with three buttons; this method does not act
			// on the answer.
			DialogKit.CreateMessageBox("quit", "Quit?", "Please take a minute to rate us, if you like the game.", DialogKit.DialogIconType.DIALOG_ICON_NONE, "Quit","Quit and Rate", "Don't Quit");
          break;
      	case "Zocker":
          	Application.OpenURL("http://www.android-games-portal.example");
          break;
      	case "Sound":
			if(GameManager.UseSound){
				 sound.color = off;
				 GameManager.UseSound = false;
			}else{
				sound.color = Color.white;
				GameManager.UseSound = true;
			}
			GameManager.SaveUseSound(GameManager.UseSound);
          break;
      	case "Music":
			if(GameManager.UseMusic){
				 music.color = off;
				 GameManager.UseMusic = false;
			}else{
				music.color = Color.white;
				GameManager.UseMusic = true;
			}
			GameManager.SaveUseMusic(GameManager.UseMusic);
          break;
		  
		case "Highscore":
			if(GameManager.UseHeyZap){
				 GameManager.UseHeyZap = false;
				 login.SetActive(true);
				 logout.SetActive(false);
			}else{
				GameManager.UseHeyZap = true;
				login.SetActive(false);
				logout.SetActive(true);
				// Turning the leaderboard setting on also starts the service and shows its
				// leaderboards; turning it off only swaps the login and logout children.
				Heyzap.start(Heyzap.FLAG_NO_OPTIONS);
				Heyzap.showLeaderboards();
			}
			GameManager.SaveUseHeyZap(GameManager.UseHeyZap);
          break;
		case "UnLock":
			SmartIAP.Instance().Purchase("unlockall");
		break;
		case "Info":
			// Info shows or hides its panel and switches the game state between INFO and MAINMENU
			// to match.
			if(!info.activeSelf){
				info.SetActive(true);
				GameManager.gamestate =  GameManager.GameState.INFO;
			}else{
				info.SetActive(false);
				GameManager.gamestate =  GameManager.GameState.MAINMENU;
			}
		break;
		case "Rate":
			// Opens the rating page for the current store; any other store value does nothing.
			switch(GameManager.CurrStore)
		    {
		     case GameManager.STORE.GOOGLE:
		      	Application.OpenURL("market://details?id=de.alderen.kingsofparking3d");
				  break;
		  	case GameManager.STORE.AMAZON:
		      	Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p=de.alderen.kingsofparking3d");
				  break;
		  	case GameManager.STORE.YANEX:
				  Application.OpenURL("http://store.yandex.com/");
				  break;
		  	default:
		      break;
			};
			break;
      	default:
          break;
    	};
	}
}
