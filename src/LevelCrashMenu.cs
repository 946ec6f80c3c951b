using UnityEngine;

public class LevelCrashMenu : MonoBehaviour {

	private GameObject container;

	// Use this for initialization
	void Start () {
		// The window is hidden at start. makeCrash only shows it and never hides it again.
		container = gameObject.transform.Find("WindowContainer").gameObject;
		container.SetActive(false);
	}
	
	public void makeCrash(){
		container.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
