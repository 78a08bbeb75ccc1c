using UnityEngine;

public class delay : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		// Starts the "viwe" clip at a random point of its length, so copies of this object do not
		// animate in step.
		animation["viwe"].time = UnityEngine.Random.Range(0.0f, 1.0f) * animation["viwe"].length;
		animation.Play ();
	}
	
	// Update is called once per frame
	void Update () {
	}
}
