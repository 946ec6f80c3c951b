/*
 * Drives a chase camera in two modes chosen by camEnabled. In follow mode it eases the camera
 * toward a point ahead of or behind the car and aims it at a look-at point. In free mode it orbits
 * that point from touch drags. Follow mode records the distance and rotation that free mode starts
 * from, and keeps a pan node matched to the camera. firstTouch must run before setPanInput so that
 * drag deltas start from the touch point.
 */
using UnityEngine;

public class CamPointFollow : MonoBehaviour {
	/// <summary>
	/// The distance in the x-z plane to the target
	/// </summary>
	public float distance = 10.0f;
	/// <summary>
	/// Start overwrites both ease factors with the level node's "Position" and "Rotation" values.
	/// </summary>
	public float easeFactorPosition;
	public float easeFactorRotation;

	private CarController carController;
	
	private Transform fromPointForeward;
	private Transform fromPointBackward;
	private Transform toPoint;
	
	private GameObject panCamNode;
	
	private Camera parkCamera;
	private Vector3 tempup;
	private float targetrotation;
	public int carNum;
	
	/// <summary>
	/// Orbit offsets in degrees, added to by setPanInput; every follow-mode step resets them to
	/// zero so free mode starts from the follow view.
	/// </summary>
	private float x = 0.0f;
	private float y = 0.0f;
	public  float xSpeed = 10.0f;
	public  float ySpeed = 5.0f;
	public  float yMinLimit = -20f;
	public  float yMaxLimit = 80f;
	public bool camEnabled= true;
	
	private float lastx;
	private float lasty;
	
	private EasyLevelNode xmlLevelNode;

	private Quaternion camRotation;

	private GameObject camIcon;
	private Vector3 scaleStart;
	private bool foreward = true;

	// Use this for initialization
	void Start () {
		carController = GameObject.Find("Car").GetComponent<CarController>();
		fromPointForeward = GameObject.Find("Camera Point Forward").GetComponent<Transform>();
		fromPointBackward = GameObject.Find("Camera Point Backward").GetComponent<Transform>();
	
		panCamNode = GameObject.Find("PanCamNode");
		
		toPoint = GameObject.Find("Camera LookAt").GetComponent<Transform>();
		
		camIcon = GameObject.Find("NextCar");
		scaleStart = camIcon.transform.localScale;
		
		xmlLevelNode = this.gameObject.GetComponent<EasyLevelNode>();
		
		easeFactorPosition = xmlLevelNode.getFloat("Position");
		easeFactorRotation = xmlLevelNode.getFloat("Rotation");

		iTween.Init(camIcon);

	}
	
	// Update is called once per frame
	void FixedUpdate () {

		if(camEnabled){
			if(camIcon.activeSelf){
				camIcon.SetActive(false);
			}
			
			x=0f;
			y=0f;

			// Speeds between -12 and 12 keep the previous side, so the camera does not flip while
			// the car is slow.
			if(carController.currentSpeed>12f){
				foreward=true;
			}
			if(carController.currentSpeed < -12f){
				foreward=false;
			}

			if(foreward){
				transform.position=Vector3.Slerp(transform.position,fromPointForeward.position,Time.deltaTime*easeFactorPosition);
			}else{
				transform.position=Vector3.Slerp(transform.position,fromPointBackward.position,Time.deltaTime*easeFactorPosition);
			}

			tempup=Vector3.Slerp(tempup,toPoint.up,Time.deltaTime*easeFactorRotation);
			transform.LookAt(toPoint.position, tempup);
			
			distance = Vector3.Distance(transform.position,toPoint.position);
			
			camRotation = transform.rotation;
			
			panCamNode.transform.position=transform.position;
		}else{
			// DeltaAngle turns the stored pitch into a signed angle (350 becomes -10) so that
			// total pitch stays within the limits; with a pitch of 20 and limits of -20 to 80, y
			// is held between -40 and 60.
			y = ClampAngle(y, yMinLimit-Mathf.DeltaAngle(0f,camRotation.eulerAngles.x), yMaxLimit-Mathf.DeltaAngle(0f,camRotation.eulerAngles.x));
			
	        Quaternion rotation = Quaternion.Euler(y + camRotation.eulerAngles.x, x+toPoint.gameObject.transform.eulerAngles.y, 0);
	        // Places the camera distance units back from the look-at point along the orbit
	        // rotation.
	        Vector3 position = rotation * new Vector3(0.0f, 0.0f, -distance) + toPoint.position;

			panCamNode.transform.position=position;
			
			transform.position=Vector3.Slerp(transform.position,panCamNode.transform.position,Time.deltaTime*easeFactorPosition);

			tempup=Vector3.Slerp(tempup,toPoint.up,Time.deltaTime*easeFactorRotation);
			transform.LookAt(toPoint.position, tempup);
		}
	
	}
	
    /// <summary>
    /// Wraps by at most one turn before clamping.
    /// </summary>
    private static float ClampAngle (float angle, float min, float max) {
        if (angle < -360F) {
            angle += 360F;
        }
      if (angle > 360F) {
            angle -= 360F;
        }
        return Mathf.Clamp(angle, min, max);
    }
	
	public void firstTouch(float px, float py){
		if(camEnabled){
			MessageManager.MakeMessage("FREE CAMERA",1);
			
			camIcon.SetActive(true);
			// Each of the four tweens lasts 0.25 s and they start 0.25 s apart, so the icon grows
			// to 1.2 times its size and back twice.
			iTween.ScaleTo(camIcon, iTween.Hash("scale", scaleStart*1.2f,"easeType", "easeOutExpo", "time", 0.25, "loopType","none"));
			iTween.ScaleTo(camIcon, iTween.Hash("scale", scaleStart,"easeType", "easeOutExpo", "time", 0.25, "loopType","none","delay",0.25f));
			iTween.ScaleTo(camIcon, iTween.Hash("scale", scaleStart*1.2f,"easeType", "easeOutExpo", "time", 0.25, "loopType","none","delay",0.50f));
			iTween.ScaleTo(camIcon, iTween.Hash("scale", scaleStart,"easeType", "easeOutExpo", "time", 0.25, "loopType","none","delay",0.75f));
		}
		
		lastx=px;
		lasty=py;
	}
	
	public void setPanInput(float px, float py){
		// Dragging 50 units to the right with xSpeed 10 adds 5 degrees to x.
		float xs = lastx - px;
		float ys = lasty - py;
		x-=xs*xSpeed * 0.01f;
	
		y+=ys*ySpeed * 0.01f;
		lastx=px;
		lasty=py;
	}
}
