using UnityEngine;

public class starter : MonoBehaviour {
	public GameObject pause;
	// Use this for initialization
	void Start () {
		// The game stays frozen until the starter is tapped.
		Time.timeScale=0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void hit (int state) {
		// Only a state 1 tap starts the run.
		if (state==1) {
		pause.SetActiveRecursively(true);
		Time.timeScale=1;
		Destroy(this.gameObject);
		}
	}
}
