using UnityEngine;

public class offset : MonoBehaviour {
	public float prop;
	// Use this for initialization
	void Start () {
		// Puts the object at the left edge of a view ten units tall.
		prop = (float)Screen.width / Screen.height;
		transform.position = new Vector3(-prop*5,0,0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
