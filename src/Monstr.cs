//Скрипт для врагов, котоырй заставляет их идти на игрока.
using UnityEngine;

public class Monstr : MonoBehaviour {

	public Transform player;   //Содержит информацию о игроке.
	public Transform monstr;   //Содержит информацию о модели монстра.
	
	public float speed = 10.0f;   //Скорость монстра.
	public int k = 1;    //Зависит от растояния между зомби и игроком.
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		//Следит за игроком.
		transform.LookAt (player.position);

		//Поворачивает зомби в нужную сторону.
		monstr.localEulerAngles = new Vector3 (-transform.eulerAngles.x + 30, 0, - transform.eulerAngles.z);

		//Хранит позицию врага.
		Vector3 pos = transform.position;

		//Двигает врага в зависимости от растояния.
		if (Vector3.Distance (pos, player.position) > 90) {
			// Beyond 90 units the enemy also climbs 10 units per second along its local up axis.
			transform.Translate (Vector3.up * 10 * Time.deltaTime);
			pos = transform.position;
			// Beyond 40 units the enemy moves three times its base speed; within 40 it moves at
			// base speed.
			k = 3;
		}else if (Vector3.Distance(pos, player.position) > 40){
			k = 3;
		}else{
			k = 1;
		}

		//Двигает врага c учетом скорости и ограничивает уменьшения его позиции по y.
		pos += transform.TransformDirection (Vector3.forward) * speed * k * Time.deltaTime;
		// Keeps the enemy at least 18 units above the player's height, so it cannot sink below
		// that level.
		if (pos.y < player.position.y + 18) {
			pos.y = player.position.y + 18;
		}
		transform.position = pos;
	}
}
