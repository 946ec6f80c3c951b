/*
 * Shows the end-of-level window with the run time, a record label and zero to three stars; from
 * Start the window stays hidden until makeStars is called.
 */
using UnityEngine;

public class LevelEndMenu : MonoBehaviour {
	private UISprite star1;
	private UISprite star2;
	private UISprite star3;
	
	private UILabel timel;
	private UILabel record;
	
	private GameObject container;
	// Use this for initialization
	void Start () {

		star1 = gameObject.transform.Find("WindowContainer/Star1").GetComponent<UISprite>();
		star2 = gameObject.transform.Find("WindowContainer/Star2").GetComponent<UISprite>();
		star3 = gameObject.transform.Find("WindowContainer/Star3").GetComponent<UISprite>();
		
		timel = gameObject.transform.Find("WindowContainer/LevelTimeNum").GetComponent<UILabel>();

		
		container = gameObject.transform.Find("WindowContainer").gameObject;
		
		record = gameObject.transform.Find("WindowContainer/Record").GetComponent<UILabel>();
		
		container.SetActive(false);
		
		// The record label starts hidden and appears only when makeStars is told the run is a
		// record.
		record.alpha=0f;
	}
	
	string FormatTime(float fTime)
	{
		// Prints minutes, seconds and hundredths, so 75.346 s gives "01:15:34"; whole hours are
		// dropped.
		System.TimeSpan t = System.TimeSpan.FromSeconds( fTime );
		return string.Format("{0:00}:{1:00}:{2:00}", 
	                     t.Minutes, 
	                     t.Seconds, 
	                     t.Milliseconds/10 );
	}
	
	public void makeStars(int starnumber, float time,bool isrecord){
		container.SetActive(true);
		
		timel.text = FormatTime(time);
		
		if(isrecord){
			record.alpha=1f;
		}
		
		switch(starnumber)
    	{
     	 case 0:
			    star1.alpha = 0f;
			    star2.alpha = 0f;
			    star3.alpha = 0f;
          break;
      	case 1:
			    star1.alpha = 1f;
			    star2.alpha = 0f;
			    star3.alpha = 0f;
          break;
      	case 2:
			    star1.alpha = 1f;
			    star2.alpha = 1f;
			    star3.alpha = 0f;

          break;
      	case 3:
			    star1.alpha = 1f;
			    star2.alpha = 1f;
			    star3.alpha = 1f;
          break;
      	// Star counts outside 0 to 3 leave the stars as they were.
      	default:
          break;
    	};
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
