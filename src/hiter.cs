using UnityEngine;

public class hiter : MonoBehaviour {
	public GameObject parent;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Any trigger contact reports a hit with state 1 to the parent.
	/// </summary>
	void OnTriggerEnter (Collider other) {
		parent.SendMessage("hit",1);
	}
}
