/*
 * Sets up one level-select icon in Awake. It decides whether the level is locked, then shows
 * either the lock or the label. It also turns the saved best time into a star count using the
 * thresholds held by LevelTimes. Other scripts read locked and levelNumber from it.
 */
using UnityEngine;

public class LevelIcon : MonoBehaviour {
	public int levelNumber=1;
	public bool locked;
	public int stars;

	private UISprite bgLock;
	private UILabel label;
	private UILabel record;
	private GameObject Leaderb;
	private GameObject starsCont;
    private UISprite star1;
	private UISprite star2;
	private UISprite star3;
	private LevelTimes times;
	
	void Awake(){
		label = gameObject.transform.Find("Label").GetComponent<UILabel>();
		record = gameObject.transform.Find("Record").GetComponent<UILabel>();
		bgLock = gameObject.transform.Find("Lock").GetComponent<UISprite>();
		Leaderb= gameObject.transform.Find("Leaderboard").gameObject;
		starsCont = gameObject.transform.Find("Stars").gameObject;
		
		label.text = levelNumber.ToString();
		
		star1 = gameObject.transform.Find("Stars/Star1").GetComponent<UISprite>();
		star2 = gameObject.transform.Find("Stars/Star2").GetComponent<UISprite>();
		star3 = gameObject.transform.Find("Stars/Star3").GetComponent<UISprite>();
		
		times = GameObject.Find("LevelTimes").GetComponent<LevelTimes>();
		
		// The level unlocks when the check on the level before it succeeds; level 1 is unlocked
		// regardless.
		if(GameManager.CheckIfLevelExists(GameManager.CurrentWorld,levelNumber-1)){
			locked=false;
		}else{
			locked = true;
		}
		
		if(levelNumber==1){
			locked=false;
		}
		
		if(locked){
			label.alpha=0f;
			bgLock.alpha=1f;
			record.alpha =0f;
			starsCont.SetActive(false);
			Leaderb.SetActive(false);
		}else{
			label.alpha=1f;
			bgLock.alpha=0f;
			record.alpha=1f;
			starsCont.SetActive(true);
			// The leaderboard button is shown only when the leaderboard setting is on.
			if(GameManager.UseHeyZap){
				Leaderb.SetActive(true);
			}
			
			float rt = GameManager.LoadLevelTime(GameManager.CurrentWorld,levelNumber);
		
			// A negative stored time means there is no record.
			if(rt<0){
				stars=0;
				record.text = "No Record";
			}else{
				// Any record earns one star, two if it is under the two-star time and three if it
				// is under the three-star time. For world 1 level 1, a 35 s run beats 40 but not
				// 30, so it gets two stars. The comparisons are strict, and a missing key throws.
				stars =1;
				record.text = FormatTime(rt);
				if(rt<times.twostars["w"+GameManager.CurrentWorld+"l"+levelNumber]){
					stars=2;
				}
				if(rt<times.threestars["w"+GameManager.CurrentWorld+"l"+levelNumber]){
					stars=3;
				}
			}

			switch(stars)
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
	      	default:
				    star1.alpha = 0f;
				    star2.alpha = 0f;
				    star3.alpha = 0f;
	          break;
	        };	
			
		}
		

		
	}
	
	string FormatTime(float fTime)
	{
		System.TimeSpan t = System.TimeSpan.FromSeconds( fTime );
		return string.Format("{0:00}:{1:00}:{2:00}", 
	                     t.Minutes, 
	                     t.Seconds, 
	                     t.Milliseconds/10 );
	}
	
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
