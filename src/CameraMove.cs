using UnityEngine;

public class CameraMove : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// This is a slow, constant spin about the up axis, scaled by frame time so the speed does
		// not depend on frame rate.
		transform.RotateAround(Vector3.up,.1f*Time.deltaTime);
	}
}
