using UnityEngine;

// The match state on the "Main Camera": the score, and the result it makes.
public class InGameState_Script : MonoBehaviour {
	public static int score_local;
	public static int score_visiting;
	public bool won;
	public bool lose;
	public bool equal;
	// Use this for initialization
	void Start () {
		// Static fields survive a scene reload, so the score is reset for each match.
		score_local = 0;
		score_visiting = 0;
	}
	
	// Update is called once per frame
	void Update () {
		won = score_local > score_visiting;
		lose = score_local < score_visiting;
		equal = score_local == score_visiting;
	}
}
