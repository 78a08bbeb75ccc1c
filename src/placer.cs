using UnityEngine;

public class placer : MonoBehaviour {
	public GameObject muz;
	// Use this for initialization
	void Start () {
		// Only spawns muz when nothing tagged Respawn exists yet, so it is not duplicated.
		GameObject existing = GameObject.FindWithTag ("Respawn");
		if (existing == null) {
						Instantiate (muz, this.transform.position, this.transform.rotation);
				}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
