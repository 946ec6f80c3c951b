/*
 * Drives the on-screen car controls and end-of-level buttons, with one script placed on several UI
 * objects and its behaviour chosen by the object's name. On "Steer", touches are raycast through
 * GuiCam, turned into screen points and passed to makeSteering, which works out a wheel angle and
 * writes the steer value to the CarController on the "Car" object. LateUpdate eases the steering
 * back to zero whenever the wheel is not held. On "PanCam", touches are forwarded to the main
 * camera's CamPointFollow, and "NextCar" hands camera control back to it. Pedal presses reach the
 * car through OnPress, and menu buttons change GameManager state and load scenes through OnClick.
 */
using UnityEngine;

public class GUIHandler : MonoBehaviour
{
	
	private CarController carController;
	public Camera GuiCam;
	
	
	/// <summary>
	/// Touch bearing from the previous call, in degrees 0 to 360, used to find how far the finger
	/// turned since then.
	/// </summary>
	private float previous_angle;
	private bool isSteering;
	private Vector2 steerPoint;
	private bool firstTouch = true;
	
	/// <summary>
	/// Counts wraps past the 0/360 line made while the wheel sits at a stop. It is kept to -1, 0 or
	/// 1, and the wheel angle only moves while it is 0.
	/// </summary>
	private int wheelspins = 0;
	
	/// <summary>
	/// Wheel rotation in degrees, clamped to minAngle..maxAngle; the car steer value is this
	/// divided by 3.
	/// </summary>
	private float wheelAngle = 0;
	
	private float angle = 0;
	
	private Vector3 drivePosition;
	private Vector3 rearPosition;
	
	private bool drive = true;
	
	/// <summary>
	/// The wheel stops at ±270 degrees, which gives a car steer value of ±90.
	/// </summary>
	private float minAngle = -270;
	private float maxAngle = 270;
	
	private CamPointFollow camPointFollow;
	
	private float lastx = 0;
	private float lasty = 0;
	
	// Use this for initialization
	void Start ()
	{								
		// The car controller is looked up by object name, so the scene needs a "Car" object with a
		// CarController.
		carController = GameObject.Find("Car").GetComponent<CarController>();
		
		drivePosition = new Vector3(-106, 584, 0);
		rearPosition = new Vector3(-106, 487, 0);
		
		iTween.Init(gameObject);
		
		// Only these two objects use the camera follower; on every other object camPointFollow
		// stays null.
		if(gameObject.name.Equals("PanCam") || gameObject.name.Equals("NextCar") )
		{
			camPointFollow = GameObject.Find("02_MainCamera").GetComponent<CamPointFollow>();
		}
		
	}
	
	/// <summary>
	/// True until the first frame of a touch sequence on PanCam, so the camera gets firstTouch once
	/// per sequence. It is reset when no touch remains.
	/// </summary>
	private bool firstdown = true;
	
	void LateUpdate()
	{
		if(!isSteering && gameObject.name.Equals("Steer") && GameManager.CarControllstate == CarController.ControllState.BUTTON)
		{
			// Each frame the wheel is released, the steer value moves 3·deltaTime of the way to
			// zero. At 60 fps that is 5%, so a value of 40 becomes 38.
			float a = Mathf.Lerp(carController.currentsteer, 0, Time.deltaTime * 3);
			makeSteering(true, a);
		}
		
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(GameManager.CarControllstate == CarController.ControllState.BUTTON && gameObject.name.Equals("Steer") && Input.touchCount > 0)
		{
			for(int i = 0; i < Input.touchCount; i++)
			{
				Vector2 touchPos = Input.GetTouch(i).position;
				
				Ray ray = GuiCam.ScreenPointToRay(touchPos);
				RaycastHit hit;
				if(Physics.Raycast(ray, out hit))
				{
					if(hit.transform.gameObject.name.Equals("Steer"))
					{
						// A touch that has just begun resets the wheel tracking in makeSteering;
						// later phases carry on from the previous bearing.
						if(Input.GetTouch(i).phase == TouchPhase.Began)
						{
							firstTouch = true;
						}
						else
						{
							firstTouch = false;
						}
						
						// The hit point is mapped back to screen space so that it can be compared
						// with the wheel centre in makeSteering.
						Vector3 pos = UICamera.currentCamera.WorldToScreenPoint(hit.point);
						
						steerPoint = new Vector2(pos.x, pos.y);
						makeSteering(false, 0);
					}
				}
				
			}
		}
		
		if(GameManager.CarControllstate == CarController.ControllState.BUTTON)
		{			
			Debug.Log("dkfjdsfj");
			if(gameObject.name.Equals("Steer"))
			{
				Vector3 angles = gameObject.transform.eulerAngles;
				// Keeps the wheel graphic in step with the car steer, at three wheel degrees per
				// steer unit, including while LateUpdate eases it back.
				angles.z = -(carController.currentsteer * 3);
				
				gameObject.transform.eulerAngles = angles;
			}
						
		}
		
		if(gameObject.name.Equals("PanCam"))
		{
						
			if(Input.touchCount > 0)
			{
				for(int i = 0; i < Input.touchCount; i++)
				{
					Vector2 touchPos = Input.GetTouch(i).position;
					
					Ray ray = GuiCam.ScreenPointToRay(touchPos);
					RaycastHit hit;
					if(Physics.Raycast(ray, out hit))
					{
						if(hit.transform.gameObject.name.Equals("PanCam"))
						{
							
							Vector3 pos = UICamera.currentCamera.WorldToScreenPoint(hit.point);
							
							steerPoint = new Vector2(pos.x, pos.y);
							// The camera gets the starting point once, then only pan updates until
							// all touches lift.
							if(firstdown)
							{
								camPointFollow.firstTouch(pos.x, pos.y);
								firstdown = false;
							}
							// Panning stops the camera's own following until NextCar is clicked.
							camPointFollow.camEnabled = false;
							
							camPointFollow.setPanInput(pos.x, pos.y);
						}
					}
					
				}
			}
			else
			{
				firstdown = true;
			}
			
		}
	}
	
	void OnPress(bool isDown)
	{
		switch(gameObject.name)
		{
		
		case "Break":
			if(isDown)
			{
				// Pressed buttons shrink to 90% of their resting size over 0.2 s (268×207 becomes
				// 241.2×186.3) and grow back on release.
				iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(241.2f, 186.3f, 1), "easeType", "easeOutSine", "loopType", "none", "time", 0.2));
			}							
			else
			{
				iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(268, 207, 1), "easeType", "easeOutSine", "loopType", "none", "time", 0.2));
			}
			carController.makeBreak(isDown);
			break;
		case "Gas":
			if(isDown)
			{
				iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(241.2f, 186.3f, 1), "easeType", "easeOutSine", "loopType", "none", "time", 0.2));
			}							
			else
			{
				iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(268, 207, 1), "easeType", "easeOutSine", "loopType", "none", "time", 0.2));
			}
			carController.makeGas(isDown);
			break;
		case "Steer":
			// Only records whether the wheel is held; the angle itself comes from the touch
			// handling in Update.
			isSteering = isDown;
						
			break;
		case "Handbreak":
			if(isDown)
			{
				iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(240.3f, 217.8f, 1), "easeType", "easeOutSine", "loopType", "none", "time", 0.2));
			}							
			else
			{
				iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(267, 242, 1), "easeType", "easeOutSine", "loopType", "none", "time", 0.2));
			}
			carController.makeHandBreak(isDown);
			break;
		case "PanCam":
			break;
		default:
			break;
		}
	}
	
	void OnClick()
	{		
		switch(gameObject.name)
		{
		case "NextCar":
			camPointFollow.camEnabled = true;
			break;
		case "Repeat":
			GameManager.gamestate = GameManager.GameState.LOADING;
			GameManager.LoadLevel(GameManager.CurrentLevel);		
			GameManager.makeInterstitialGame();
			break;
		case "NextLevel":
			// MaxLevel is indexed by world minus one. For example, world 2 at level 10 with
			// MaxLevel[1] = 10 fails this test, and with MaxWorld 3 it unlocks world 3.
			if(GameManager.CurrentLevel < GameManager.MaxLevel[GameManager.CurrentWorld-1])
			{
				GameManager.makeInterstitialGame();	
				GameManager.CurrentLevel++;
				GameManager.gamestate = GameManager.GameState.LOADING;
				GameManager.LoadLevel(GameManager.CurrentLevel);
			}
			else
			{
				if(GameManager.CurrentWorld < GameManager.MaxWorld)
				{
					// The second argument is the locked flag, so false unlocks the world.
					GameManager.UnlockWorld(GameManager.CurrentWorld + 1, false);
					GameManager.makeInterstitial();
					GameManager.CurrentWorld ++;
				
					GameManager.gamestate = GameManager.GameState.WORLDMENU;
					AutoFade.LoadLevel("WorldMenu" , GameManager.BlendTime, GameManager.BlendTime, Color.black); 
				}
				else
				{
					GameManager.makeInterstitial();
					GameManager.gamestate = GameManager.GameState.WORLDMENU;
					AutoFade.LoadLevel("WorldMenu" , GameManager.BlendTime, GameManager.BlendTime, Color.black);
				}
			}
			break;
		case "BackToMenu":
			GameManager.makeInterstitial();
			GameManager.gamestate = GameManager.GameState.LEVELMENU;
			AutoFade.LoadLevel("LevelMenu" , GameManager.BlendTime, GameManager.BlendTime, Color.black);
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// With setDirect false, turns the stored touch point into a wheel angle and steer value. With
	/// setDirect true, sets the steer value to directAngle and the wheel graphic to three times
	/// that value.
	/// </summary>
	private void makeSteering(bool setDirect, float directAngle)
	{
		if(!setDirect)
		{
			Vector2 pos = steerPoint;
		
			Vector2 ownpos = UICamera.currentCamera.WorldToScreenPoint(transform.position);
			
			float diffx = pos.x - ownpos.x;
			float diffy = pos.y - ownpos.y;
			
			// Bearing of the touch around the wheel centre, measured from straight up. The
			// quadrant fixes below map it to 0..360; for example, diffx -10 and diffy 10 give atan
			// -45, plus 360 = 315.
			angle = Mathf.Atan(diffx / diffy);
			angle = Mathf.Rad2Deg * angle;
		
			if(diffx > 0 && diffy < 0)
			{
				angle+=180;
			}
			if(diffx < 0 && diffy < 0)
			{
				angle+=180;
			}
			if(diffx < 0 && diffy > 0)
			{
				angle+=360;
			}
			
			// On a new touch the wheel jumps to the touch bearing mapped to -180..180 (315 becomes
			// -45), and the wrap count restarts.
			if(firstTouch)
			{
				previous_angle = angle;
				wheelAngle = angle;
				wheelspins = 0;
				if(wheelAngle > 180)
				{
					wheelAngle -= 360;	
				}				
			}
			
			// A jump of more than 300 degrees means the finger crossed the 0/360 line. For
			// example, 350 then 10 gives 340, corrected to -20, so the wheel turns 20 degrees
			// onward.
			float di = previous_angle - angle;
			
			if(di < -300)
			{
				di+=360;
				if(wheelAngle == minAngle || wheelspins > 0)
				{
					wheelspins--;
				}
			}
			if(di > 300)
			{
				di-=360;
				if(wheelAngle == maxAngle || wheelspins < 0)
				{
					wheelspins++;
				}
			}
			// At a stop, finger movement beyond it is ignored, so the wheel does not jump across
			// the stop.
			if(wheelAngle == maxAngle && angle > 270)
			{
				di = 0;
			}
			if(wheelAngle == minAngle && angle < 90)
			{
				di = 0;			
			}
						
			if(wheelspins == 0)
			{
				wheelAngle-= di;
			}
			if(wheelspins > 1)
			{
				wheelspins = 1;
			}
			if(wheelspins < -1)
			{
				wheelspins = -1;
			}
			
			if(wheelAngle > maxAngle)
			{
				wheelAngle = maxAngle;
			}
			if(wheelAngle < minAngle)
			{	
				wheelAngle = minAngle;
			}
		
			Vector3 angles = gameObject.transform.eulerAngles;
			angles.z = -wheelAngle;
			
			gameObject.transform.eulerAngles = angles;
			
			// ±270 wheel degrees map to ±90 steer units.
			carController.currentsteer = wheelAngle / 3;
			previous_angle = angle;
		}
		else
		{
			Vector3 angles = gameObject.transform.eulerAngles;
			angles.z = -directAngle * 3;
			
			gameObject.transform.eulerAngles = angles;
			
			carController.currentsteer = directAngle;
			previous_angle = directAngle;
		}
	}
}
