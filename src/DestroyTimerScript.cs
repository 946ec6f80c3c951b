/*
 * Destroys its game object two seconds after the object awakes.
 */
using UnityEngine;

public class DestroyTimerScript : MonoBehaviour
{
	
	private float killTime = 2;
	
	void Start ()
	{
		
	}
		
	void Update () {
		
	}
	
	void Awake(){
		Destroy(gameObject, killTime);
	}
}
