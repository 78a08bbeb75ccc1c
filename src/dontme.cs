using UnityEngine;

public class dontme : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Keeps this object alive when scenes change; each load of its scene adds another copy.
		DontDestroyOnLoad (gameObject);  //Этот объект не будет уничтожается при смене сцен.
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
