using UnityEngine;

public class LevelButton : MonoBehaviour {

	private LevelIcon icon;

	// Use this for initialization
	void Start () {
		icon =gameObject.transform.parent.gameObject.GetComponent<LevelIcon>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Clicks on locked levels are ignored. The level number comes from the parent LevelIcon.
	/// </summary>
	void OnClick(){
		if(!icon.locked){
			
			GameManager.CurrentLevel=icon.levelNumber;
			GameManager.gamestate =  GameManager.GameState.LOADING;
			GameManager.LoadLevel(icon.levelNumber);
		}

	}
}
