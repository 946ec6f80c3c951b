using UnityEngine;

/// <summary>
/// ExecuteInEditMode makes Update run in the editor too, so the checkpoint number follows the level
/// data while a level is being edited.
/// </summary>
[ExecuteInEditMode]
public class CheckpointHelper : MonoBehaviour {

	private EasyLevelNode xmlLevelNode;	
	private Checkpoint checkpoint;

	// Use this for initialization
	void Start () {
		xmlLevelNode = gameObject.GetComponent<EasyLevelNode>();
		checkpoint = gameObject.GetComponent<Checkpoint>();
	}
	
	// Update is called once per frame
	void Update () {
		// This runs every frame, so any value set directly on CheckPointNumber is overwritten from
		// the "checkpoint" entry.
		checkpoint.CheckPointNumber=xmlLevelNode.getInt("checkpoint");
	}
}
