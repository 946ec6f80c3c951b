using UnityEngine;

public class LevelButton : MonoBehaviour {

	private LevelIcon lp;

	// Use this for initialization
	void Start () {
		lp =gameObject.transform.parent.gameObject.GetComponent<LevelIcon>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Clicks on locked levels are ignored. The level number comes from the parent LevelIcon.
	/// </summary>
	void OnClick(){
		if(!lp.locked){
			
			GameManager.CurrentLevel=lp.levelNumber;
			GameManager.gamestate =  GameManager.GameState.LOADING;
			GameManager.LoadLevel(lp.levelNumber);
		}

	}
}
