using UnityEngine;

//Движение игрока.
public class joystick : MonoBehaviour {
	public bool youcan = true;  //Можно ли управлять игроком (пауза отнимает управление).
	public float speed = 6.0f;  //Скорость игрока.
	// Update is called once per frame
	void Update () {
		// Moves the player through its CharacterController along its own axes.
		if (youcan == true) {
			Vector3 dir = new Vector3 (Input.GetAxis ("Horizontal"), 0, Input.GetAxis ("Vertical"));
			GetComponent<CharacterController>().Move (transform.TransformDirection (dir) * speed * Time.deltaTime);
		}
	}
}
