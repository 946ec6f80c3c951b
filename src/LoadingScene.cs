/*
 * Fills a loading bar while the Game scene loads in the background, then hands the load to a fade
 * that activates the scene.
 */
using UnityEngine;
using System.Collections;

public class LoadingScene : MonoBehaviour {
	private UISprite s;
	private float width, targetWidth;
	public UILabel loading;
	
	private AsyncOperation async = null;
	private float prg=0.0f;
	
	IEnumerator LoadALevel(string levelName)
	{
	    yield return new WaitForSeconds(1f);
	 	async = Application.LoadLevelAsync(levelName);
		// With activation off, progress stops at 0.9 until the scene is allowed to activate.
		async.allowSceneActivation = false;
	    yield return async;
		

	}
	
	void Start () {
		s = GetComponent<UISprite>();
		width = transform.localScale.x;

		Vector3 v = transform.localScale;
		v.x=0f;
		transform.localScale = v;

		
		loading.text = "LOADING LEVEL: "+GameManager.CurrentLevel;
	}
	
	
	private bool loaded=false;
    private bool setted=false;
    
	// Update is called once per frame
	void Update () {
		if(!AutoFade.Fading&&!loaded){
			StartCoroutine(LoadALevel("Game"));
			loaded=true;
		}


		if(async!=null){
			prg+=Time.deltaTime;
			Vector3 v = transform.localScale;
			// Adding 0.1 makes the bar full at the 0.9 ceiling; at a progress of 0 the bar is a
			// tenth wide.
			v.x=width/1f * (async.progress+0.1f);
			transform.localScale = v;
			
		
			
			// The setted guard makes sure the handover happens only once.
			if(async.progress>= 0.9f && !setted){
				AutoFade.LoadLevelAsync("Game", GameManager.BlendTime, GameManager.BlendTime, Color.black,async);
				GameManager.gamestate = GameManager.GameState.GAME;
				setted=true;
			}
		}

	}
}
