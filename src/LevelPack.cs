/*
 * Works out whether a world button is locked. A locked button is tinted grey and shows a lock and
 * hint; an open one is plain white.
 */
using UnityEngine;

public class LevelPack : MonoBehaviour {
	
	public int worldNumber;
	public bool locked;
	private UISprite bgImage;
	private UISprite bgLock;
	private UILabel lpLabel;
	private GameObject lpLabelToDo;
	// Use this for initialization
	void Start () {
		lpLabel = gameObject.transform.Find("Label").GetComponent<UILabel>();
		
		bgImage = gameObject.transform.Find("bgimage").GetComponent<UISprite>();
		
		bgLock = gameObject.transform.Find("Lock").GetComponent<UISprite>();
		
		lpLabelToDo = gameObject.transform.Find("UnLockTodo").gameObject;
		
		locked = GameManager.IsWorldLocked(worldNumber);
		
		// World 1 is always open, and world 4 also opens once the saved flag that LevelMenu sets
		// is true.
		if(worldNumber==1){
			locked=false;
		}
		
	
		
		if(worldNumber==4&&GameManager.LikedFB){
			locked=false;
		}
		
		
		if(locked){			
			Color  c = new Color(0.5f,0.5f,0.5f,1f);
			lpLabel.color = c;
			bgImage.color = c;
			bgLock.alpha=1f;
			
			lpLabelToDo.SetActive(true);
		}else{
			Color  c = new Color(1f,1f,1f,1f);
			lpLabel.color = c;
			bgImage.color = c;
			bgLock.alpha=0f;
			
			lpLabelToDo.SetActive(false);
		}
	}
	
	/// <summary>
	/// Unlocks this button's own visuals whatever the argument, then saves the unlock for the given
	/// world.
	/// </summary>
	public void unLockWorld(int world){
		locked=false;
			Color  c = new Color(1f,1f,1f,1f);
			lpLabel.color = c;
			bgImage.color = c;
			bgLock.alpha=0f;
			lpLabelToDo.SetActive(false);
			GameManager.UnlockWorld(world,false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
