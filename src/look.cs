using UnityEngine;

//Управление камерой.
public class look : MonoBehaviour {
	public float sensitivity = 5.0f;  //Чувствительность мыши.
	float x;
	float y;
	// Update is called once per frame
	void Update () {
		// Turns the view left and right with Mouse X, up and down with Mouse Y.
		x += Input.GetAxis ("Mouse X") * sensitivity;
		y += Input.GetAxis ("Mouse Y") * sensitivity;
		transform.localEulerAngles = new Vector3 (-y, x, 0);
	}
}
