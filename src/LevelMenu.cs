/*
 * Handles a world button click. An unlocked world opens its level menu with a fade, while a locked
 * world 4 opens an external page and unlocks itself a second later.
 */
using UnityEngine;

public class LevelMenu : MonoBehaviour {
	private LevelPack lp;
	// Use this for initialization
	void Start () {
		lp = gameObject.transform.parent.gameObject.GetComponent<LevelPack>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void unlock(){
		GameManager.LikedFB=true;
		GameManager.SaveLikedFB(GameManager.LikedFB);
		lp.unLockWorld(4);
	}
	
	void OnClick(){
		if(lp.worldNumber==4){
			if(!lp.locked){
				GameManager.CurrentWorld=lp.worldNumber;
				GameManager.gamestate = GameManager.GameState.LEVELMENU;
				AutoFade.LoadLevel("LevelMenu", GameManager.BlendTime, GameManager.BlendTime, Color.black);
			}else{
				Application.OpenURL("https://www.facebook.com/pages/Alderen/556584697745493");
				// Invoke finds unlock by name, so renaming the method breaks this call.
				Invoke("unlock",1f);
			}
		}else{
			if(!lp.locked){
				GameManager.CurrentWorld=lp.worldNumber;
				GameManager.gamestate = GameManager.GameState.LEVELMENU;
				AutoFade.LoadLevel("LevelMenu", GameManager.BlendTime, GameManager.BlendTime, Color.black);
			}
		}
		
	}
}
