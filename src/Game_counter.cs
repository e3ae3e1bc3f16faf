using UnityEngine;

public class Game_counter : MonoBehaviour {
	public static   int counter;
	public bool Game_over;
	// Use this for initialization
	void Start () {
		counter = 0;
	
	}
	
	// Update is called once per frame
	void Update () {
		// Uses >= so the flag holds if the counter passes two.
		if (counter >= 2) {
			Game_over = true;	
				
		}
	
	}
	 void OnGUI(){
	
	}

}
