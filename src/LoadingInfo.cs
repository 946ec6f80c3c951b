using UnityEngine;

public class LoadingInfo : MonoBehaviour {

	public GameObject[] infos;

	// Use this for initialization
	void Start () {
		// The integer Random.Range excludes the upper bound, so exactly one tip is shown, or none
		// if the array is empty.
		int temp = Random.Range(0,infos.Length);
		for(int i=0;i<infos.Length;i++){
			if(i==temp){
				infos[i].SetActive(true);
			}else{
				infos[i].SetActive(false);
			}
		
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
