/*
 * Plays random music clips while the music setting is on, from one object that persists across
 * scenes.
 */
using UnityEngine;

public class JukeBox : MonoBehaviour {

	public AudioClip[] musicClips;
	
	private static JukeBox _Instance;

	/// <summary>
	/// Loads the prefab only when no "JukeBox" object exists; otherwise returns the cached
	/// component.
	/// </summary>
	public static JukeBox Instance()
	{
		GameObject go = GameObject.Find("JukeBox");
		if(go == null)
		{
			go = Instantiate(Resources.Load("JukeBox")) as GameObject;
			go.name = "JukeBox";
			_Instance = go.GetComponent<JukeBox>();
			
			DontDestroyOnLoad(go);
		}
		return _Instance;
		
	}

	void Awake () 
	{
	
	}
	
	public void Init()
	{	
	
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		if(!audio.isPlaying && GameManager.UseMusic)
		{
			PlayRandomSong();
		}
		if(audio.isPlaying && !GameManager.UseMusic)
		{
			audio.Stop();
		}
	}
	
	void PlayRandomSong()
	{
		// The integer Range excludes its upper bound, so any clip index can be chosen.
		audio.clip = musicClips[Random.Range(0, musicClips.Length)];
		audio.Play();
	}
	
	
}
