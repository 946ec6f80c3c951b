using UnityEngine;

public class LevelLeaderBoard : MonoBehaviour {
	
	private LevelIcon icon;
	private LevelTimes lt;
	// Use this for initialization
	void Start () {
		icon =gameObject.transform.parent.gameObject.GetComponent<LevelIcon>();
		lt = GameObject.Find("LevelTimes").GetComponent<LevelTimes>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick(){
		
		// The key is built as "w<world>l<level>". A level without a mapping throws
		// KeyNotFoundException.
		Heyzap.showLeaderboards(lt.levelMapping["w"+GameManager.CurrentWorld+"l"+icon.levelNumber]);
		
	}
}
