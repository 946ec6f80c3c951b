/*
 * Holds per-level tables keyed "w{world}l{level}", for example "w2l7", built once in Awake for
 * worlds 1 to 4 and levels 1 to 10. LevelIcon reads the two star-time tables to grade a saved best
 * time. LevelLeaderBoard reads levelMapping to pick the leaderboard for a level. The object is
 * kept across scene loads so later menus can still find the tables.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelTimes : MonoBehaviour {
    /// <summary>
    /// Best time in seconds that a run must strictly beat to earn the second star.
    /// </summary>
    public Dictionary<string, float> twostars; 
    /// <summary>
    /// Best time in seconds that a run must beat to earn the third star; for every key it is lower
    /// than the two-star time.
    /// </summary>
    public Dictionary<string, float> threestars; 
    /// <summary>
    /// Leaderboard identifier for each level, passed unchanged to the leaderboard call.
    /// </summary>
    public Dictionary<string, string> levelMapping; 
	// Use this for initialization
	void Awake () {
        // The tables are built from scratch here, and Add throws on a repeated key, so each key
        // may appear only once per table.
        twostars = new Dictionary<string, float>();
        threestars = new Dictionary<string, float>();
        // For world 1 level 1, a 29 s run earns three stars, 35 s earns two and 45 s earns one.
        twostars.Add("w1l1",40f);
        threestars.Add("w1l1",30f);
        twostars.Add("w1l2",30f);
        threestars.Add("w1l2",20f);
        twostars.Add("w1l3",30f);
        threestars.Add("w1l3",15f);
        twostars.Add("w1l4",40f);
        threestars.Add("w1l4",25f);
        twostars.Add("w1l5",60f);
        threestars.Add("w1l5",40f);
        twostars.Add("w1l6",60f);
        threestars.Add("w1l6",45f);
        twostars.Add("w1l7",60f);
        threestars.Add("w1l7",45f);
        twostars.Add("w1l8",75f);
        threestars.Add("w1l8",60f);
        twostars.Add("w1l9",90f);
        threestars.Add("w1l9",75f);
        twostars.Add("w1l10",75f);
        threestars.Add("w1l10",55f);
        
        // A new level's key must be added to both star tables and to levelMapping, because readers
        // index them without checking.
        twostars.Add("w2l1",30f);
        threestars.Add("w2l1",15f);
        twostars.Add("w2l2",35f);
        threestars.Add("w2l2",20f);
        twostars.Add("w2l3",55f);
        threestars.Add("w2l3",40f);
        twostars.Add("w2l4",65f);
        threestars.Add("w2l4",50f);
        twostars.Add("w2l5",70f);
        threestars.Add("w2l5",55f);
        twostars.Add("w2l6",70f);
        threestars.Add("w2l6",55f);
        twostars.Add("w2l7",70f);
        threestars.Add("w2l7",55f);
        twostars.Add("w2l8",65f);
        threestars.Add("w2l8",50f);
        twostars.Add("w2l9",80f);
        threestars.Add("w2l9",65f);
        twostars.Add("w2l10",70f);
        threestars.Add("w2l10",55f);
        
        twostars.Add("w3l1",55f);
        threestars.Add("w3l1",40f);
        twostars.Add("w3l2",65f);
        threestars.Add("w3l2",50f);
        twostars.Add("w3l3",65f);
        threestars.Add("w3l3",50f);
        twostars.Add("w3l4",70f);
        threestars.Add("w3l4",55f);
        twostars.Add("w3l5",65f);
        threestars.Add("w3l5",50f);
        twostars.Add("w3l6",65f);
        threestars.Add("w3l6",50f);
        twostars.Add("w3l7",70f);
        threestars.Add("w3l7",55f);
        twostars.Add("w3l8",80f);
        threestars.Add("w3l8",65f);
        twostars.Add("w3l9",90f);
        threestars.Add("w3l9",75f);
        twostars.Add("w3l10",90f);
        threestars.Add("w3l10",80f);
        
        // World 4 level 9 has only 5 s between its two thresholds, 55 and 50.
        twostars.Add("w4l1",25f);
        threestars.Add("w4l1",15f);
        twostars.Add("w4l2",25f);
        threestars.Add("w4l2",15f);
        twostars.Add("w4l3",35f);
        threestars.Add("w4l3",25f);
        twostars.Add("w4l4",40f);
        threestars.Add("w4l4",25f);
        twostars.Add("w4l5",40f);
        threestars.Add("w4l5",20f);
        twostars.Add("w4l6",60f);
        threestars.Add("w4l6",45f);
        twostars.Add("w4l7",45f);
        threestars.Add("w4l7",30f);
        twostars.Add("w4l8",50f);
        threestars.Add("w4l8",35f);
        twostars.Add("w4l9",55f);
        threestars.Add("w4l9",50f);
        twostars.Add("w4l10",75f);
        threestars.Add("w4l10",60f);
        // Built after the star tables, with the same 40 keys.
        levelMapping = new Dictionary<string, string>();
        
        levelMapping.Add("w1l1","L8D");
        levelMapping.Add("w1l2","L8G");
        levelMapping.Add("w1l3","L84");
        levelMapping.Add("w1l4","LE3");
        
        levelMapping.Add("w1l5","LEt");
        levelMapping.Add("w1l6","LER");
        levelMapping.Add("w1l7","LEf");
        levelMapping.Add("w1l8","LEN");
        
        levelMapping.Add("w1l9","LEi");
        levelMapping.Add("w1l10","LEg");
        
        levelMapping.Add("w2l1","LE8");
        levelMapping.Add("w2l2","LEd");
        levelMapping.Add("w2l3","LES");
        levelMapping.Add("w2l4","LEz");
        
        levelMapping.Add("w2l5","LEU");
        levelMapping.Add("w2l6","LE9");
        levelMapping.Add("w2l7","LEQ");
        levelMapping.Add("w2l8","LEp");
        
        levelMapping.Add("w2l9","LEu");
        levelMapping.Add("w2l10","LEr");
        
        levelMapping.Add("w3l1","LE7");
        levelMapping.Add("w3l2","LEc");
        levelMapping.Add("w3l3","LEK");
        levelMapping.Add("w3l4","LE2");
        
        levelMapping.Add("w3l5","LEM");
        levelMapping.Add("w3l6","LEV");
        levelMapping.Add("w3l7","LEm");
        levelMapping.Add("w3l8","LEo");
        
        levelMapping.Add("w3l9","LEk");
        levelMapping.Add("w3l10","LEe");
        
        levelMapping.Add("w4l1","LEC");
        levelMapping.Add("w4l2","LED");
        levelMapping.Add("w4l3","LEG");
        levelMapping.Add("w4l4","LE4");
        
        levelMapping.Add("w4l5","Ld3");
        levelMapping.Add("w4l6","Ldt");
        levelMapping.Add("w4l7","LdR");
        levelMapping.Add("w4l8","Ldf");
        
        levelMapping.Add("w4l9","LdN");
        levelMapping.Add("w4l10","Ldi");

		// Keeps this object alive across scene loads instead of destroying it with the scene.
		DontDestroyOnLoad(this);	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
